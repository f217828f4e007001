/*
 * Checks every row of the nhist table in a SQL Server company database and reports each problem
 * through HealthCheckerFeedback as an error or a warning. ValidateTable_nhist reads the table's
 * column names once and then runs up to three stages in order. The first is a single pass over all
 * rows that checks integer readability, very old dates, empty required values and numeric ranges.
 * The second is a grouped query for duplicate id values, and the third is a set of left-join
 * queries for rows whose keys match no row in nacnt, njob, nsubt or nproj. Each stage runs only
 * when DoCheckRule enables its rule type and the columns it needs exist, so a missing column just
 * skips the related checks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This Class will Health Check the Company Version of the Opera 3 SE database using T-SQL.
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
        /// Health Check the Nominal History (Company) table
        /// </summary>
		private void ValidateTable_nhist()
        {
            // The phase is opened before the existence test so that the LogPhaseEnd call at the
            // end of the method closes it whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table nhist", "nhist", "Nominal History");

            // When nhist does not exist, nothing below runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("nhist"))
            {

                // The order of these names matters. Positions found here with GetArrayIndex are
                // later passed straight to the reader as column ordinals, so they must match the
                // column order that SELECT * returns for the same table. Contains on this array is
                // also the only test of whether a column exists, and every check below depends on
                // it.
                string[] fieldNames = Database.GetAllFieldNames("nhist", "");

                // Holds the columns whose raw value is read once per row, only to see whether the
                // reader can fetch it. A column is listed only when the BadIntValue rule is
                // enabled and the column exists in nhist. The order of the list is the order of
                // the reads for each row.
                List<string> badValueIntegerFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("id")) badValueIntegerFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_rectype")) badValueIntegerFieldNames.Add("nh_rectype");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_year")) badValueIntegerFieldNames.Add("nh_year");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_period")) badValueIntegerFieldNames.Add("nh_period");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_bal")) badValueIntegerFieldNames.Add("nh_bal");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_budg")) badValueIntegerFieldNames.Add("nh_budg");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_rbudg")) badValueIntegerFieldNames.Add("nh_rbudg");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_ptddr")) badValueIntegerFieldNames.Add("nh_ptddr");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_ptdcr")) badValueIntegerFieldNames.Add("nh_ptdcr");
                if (DoCheckRule(HealthCheckerRuleTypes.BadIntValue) && fieldNames.Contains("nh_fbal")) badValueIntegerFieldNames.Add("nh_fbal");

                // Each entry pairs the column's position in fieldNames with its name. The row loop
                // uses the position with IsDBNull and GetDateTime and uses the name in messages.
                // Only datecreated and datemodified are checked this way.
                List<KeyValuePair<int, string>> badValueDateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.BadDateValue) && fieldNames.Contains("datecreated")) badValueDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDateValue) && fieldNames.Contains("datemodified")) badValueDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Holds the columns given per-row value rules in the switch below. Entries are
                // added whenever the column exists, whatever the rule settings, because each rule
                // is tested with DoCheckRule inside its case. Some entries (nh_bal, nh_budg,
                // nh_rbudg, nh_ptddr, nh_ptdcr, nh_fbal) only get range checks and are never
                // tested for an empty value. For each row the switch visits entries in this list
                // order, which sets the order of their messages.
                List<KeyValuePair<int, string>> requiredFieldNames = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("nh_rectype")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_rectype"), "nh_rectype"));
                if (fieldNames.Contains("nh_ntype")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ntype"), "nh_ntype"));
                if (fieldNames.Contains("nh_nsubt")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_nsubt"), "nh_nsubt"));
                if (fieldNames.Contains("nh_nacnt")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_nacnt"), "nh_nacnt"));
                if (fieldNames.Contains("nh_year")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_year"), "nh_year"));
                if (fieldNames.Contains("nh_period")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_period"), "nh_period"));
                if (fieldNames.Contains("nh_bal")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_bal"), "nh_bal"));
                if (fieldNames.Contains("nh_budg")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_budg"), "nh_budg"));
                if (fieldNames.Contains("nh_rbudg")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_rbudg"), "nh_rbudg"));
                if (fieldNames.Contains("nh_ptddr")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ptddr"), "nh_ptddr"));
                if (fieldNames.Contains("nh_ptdcr")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ptdcr"), "nh_ptdcr"));
                if (fieldNames.Contains("nh_fbal")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_fbal"), "nh_fbal"));

                // The scan runs if any list has entries. requiredFieldNames does not depend on
                // rule settings, so the full table is read whenever any of its columns exists,
                // even if every value rule is switched off.
                if (badValueIntegerFieldNames.Count > 0 || badValueDateFieldNames.Count > 0 || requiredFieldNames.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,Summary,Invalid values");
                    // A single SELECT * pass feeds all three groups of per-row checks, so the
                    // table is read once rather than once per rule. If the reader comes back null,
                    // the scan is skipped but the end time below is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [nhist]", "nhist", "");
                    if (reader != null)
                    {
                        // counter and batch only drive progress messages. isFirstError starts
                        // true, is passed to each integer, required-value and range log call, and
                        // is cleared after the first of those issues is logged. fieldValue keeps
                        // the read value only so that the read actually happens.
                        int counter = 0;
                        bool isFirstError = true;
                        int batch = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is tested before each row, so a cancel takes effect after
                        // the current row finishes. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every row. It holds the integer columns whose read
                            // failed with InvalidOperationException on this row, so the switch
                            // below does not read those columns again for this row. Other rows are
                            // unaffected.
                            List<string> fieldNamesToIgnoreValidate = new List<string>();
                            #region Validate badValueIntegerFieldNames
                            foreach (string badValueIntegerFieldName in badValueIntegerFieldNames)
                            {
                                try
                                {
                                    // The value is turned into text only to make the reader fetch
                                    // it. A value the provider cannot convert throws here and is
                                    // reported instead of ending the scan.
                                    fieldValue = reader[badValueIntegerFieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // When the provider's message starts with this prefix, its
                                    // wording is replaced with an explanation that the stored
                                    // value is probably too large for the field. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Cannot read value from 'nhist." + badValueIntegerFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Cannot read value from 'nhist." + badValueIntegerFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique Id", isFirstError);

                                    // Adding the column here makes the required-value and range
                                    // checks skip it for this row, so they do not try to read the
                                    // same value again.
                                    fieldNamesToIgnoreValidate.Add(badValueIntegerFieldName);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are reported the same way. The column
                                    // is not added to the ignore list, so the switch still reads
                                    // it for this row.
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Cannot read value from 'nhist." + badValueIntegerFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique Id", isFirstError);
                                    isFirstError = false;
                                }

                                // counter goes up once per integer column read, not once per row.
                                // With all ten integer columns present, a batch message appears
                                // every 10,000 rows (10 × 10,000 = 100,000 reads); with one column
                                // present it appears every 100,000 rows.
                                counter++;
                                if (counter == 100000)
                                {
                                    // batch is a running count of completed 100,000-read blocks
                                    // and appears in the progress message. counter restarts at
                                    // zero for the next block.
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    counter = 0;
                                }
                            }
                            #endregion

                            #region Validate badValueDateFieldNames
                            foreach (KeyValuePair<int, string> badValueDateFieldName in badValueDateFieldNames)
                            {
                                // Only non-null dates earlier than 1899 are looked at; nulls and
                                // later dates produce nothing here. For example, 15/06/1800 logs a
                                // warning, 01/01/1700 logs an error, and 01/01/1950 is passed
                                // over.
                                if (!reader.IsDBNull(badValueDateFieldName.Key) && reader.GetDateTime(badValueDateFieldName.Key).Year < 1899)
                                {
                                    DateTime date = reader.GetDateTime(badValueDateFieldName.Key);
                                    // 1753 is the earliest year the SQL Server datetime type
                                    // accepts, so earlier years are errors, while years 1753 to
                                    // 1898 are only flagged as suspect. These date messages always
                                    // pass true as the first-error flag and never clear
                                    // isFirstError.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + badValueDateFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + badValueDateFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region Validate requiredFieldNames
                            // A state of "2", compared as text, turns every empty-value finding
                            // for this row from an error into a warning. Range findings are not
                            // affected. When nhist has no state column, every empty-value finding
                            // stays an error.
                            bool ntranStatusIsComplete = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> requiredFieldName in requiredFieldNames)
                            {
                                // Integer columns that failed to read earlier in this row are
                                // skipped here entirely, including their range checks.
                                if (!fieldNamesToIgnoreValidate.Contains(requiredFieldName.Value))
                                {
                                    switch (requiredFieldName.Value)
                                    {
                                        // Cases match the exact names added to requiredFieldNames,
                                        // so adding a column there without a matching case means
                                        // it is silently ignored.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // By operator precedence this reads as null OR (zero
                                                // AND not pre-migration). A null id is reported in
                                                // every mode, but a zero id is reported only when
                                                // this is not a pre-migration check.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetInt32Safe(requiredFieldName.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Every empty-value check below uses the same
                                                    // branch: a warning when the row's state is 2,
                                                    // otherwise an error.
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.id' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.id' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // exactly like NULL.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetDateTime(requiredFieldName.Key) == VariantBlankDate)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.datecreated' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.datecreated' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Same rule as datecreated: NULL or a date equal to
                                                // VariantBlankDate is empty.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetDateTime(requiredFieldName.Key) == VariantBlankDate)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.datemodified' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.datemodified' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // state is read as a 16-bit integer, and zero counts
                                                // as empty. A row whose state is zero is reported as
                                                // an error here, because ntranStatusIsComplete is
                                                // false for it.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetInt16Safe(requiredFieldName.Key) == 0)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.state' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.state' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nh_rectype":
                                            // The range checks skip both NULL and zero. Zero is
                                            // left to the required-value check at the end of the
                                            // case, so a zero nh_rectype gets only the "empty"
                                            // message, never a range message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = decimal.Zero;
                                                    // With a minimum of 0 and zero already excluded,
                                                    // this fires only for negative values: -1 logs an
                                                    // error, while 0 and 3 log nothing here.
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_rectype' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    // The upper bound is 9, so a value such as 12 logs a
                                                    // "greater than" error, while 0 is left to the empty
                                                    // check.
                                                    decimal rangeValue = 9;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_rectype' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            // The required-value check comes last in the case. It
                                            // treats NULL and zero alike, and its severity depends
                                            // on the row's state.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetDecimalSafe(requiredFieldName.Key) == decimal.Zero)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_rectype' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_rectype' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nh_ntype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // For text columns, an empty string counts as empty,
                                                // just like NULL.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetStringSafe(requiredFieldName.Key) == string.Empty)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_ntype' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_ntype' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nh_nsubt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Same empty-text rule as nh_ntype. The state of the
                                                // row decides warning or error.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetStringSafe(requiredFieldName.Key) == string.Empty)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_nsubt' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_nsubt' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nh_nacnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Same empty-text rule, applied to nh_nacnt.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetStringSafe(requiredFieldName.Key) == string.Empty)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_nacnt' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_nacnt' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nh_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    // nh_year accepts -999 to 9999 with errors on both
                                                    // sides. For example, 10000 logs a "greater than"
                                                    // error and -1000 logs a "less than" error.
                                                    decimal rangeValue = -999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 9999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // A zero or NULL year is reported as empty. This is
                                                // the only message a zero year can produce, because
                                                // the range checks above skip zero.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetDecimalSafe(requiredFieldName.Key) == decimal.Zero)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_year' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_year' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // nh_period has two tiers on each side. Outside 1 to 24
                                        // gives a warning, and outside -9 to 99 also gives an
                                        // error. Traced: -5 gives a warning only, -12 gives a
                                        // warning and an error, 30 gives a warning only, 120 gives
                                        // a warning and an error, and 0 gives only the empty-value
                                        // message.
                                        case "nh_period":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 1;
                                                    // The warning tier. Any nonzero value below 1 is
                                                    // logged as a warning, and the check below may add
                                                    // an error for the same value.
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_period' value '{0}' is less than the expected minimum value '1' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = -9;
                                                    // The error tier. It fires only for values below -9,
                                                    // so such a value also triggers the warning above.
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 24;
                                                    // The warning tier for large periods. Values above
                                                    // 24 are logged as warnings.
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_period' value '{0}' is greater than the expected maximum value '24' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 99;
                                                    // The error tier for large periods. Values above 99
                                                    // also get this error on top of the warning above.
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // A NULL or zero period is reported as empty, and
                                                // the row's state decides the severity.
                                                if (reader.IsDBNull(requiredFieldName.Key) || reader.GetDecimalSafe(requiredFieldName.Key) == decimal.Zero)
                                                {
                                                    if (ntranStatusIsComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_period' value is empty but should have a value", "id", "Unique Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_period' value is empty but should have a value", "id", "Unique Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // nh_bal has only range warnings and no empty-value check,
                                        // so zero or NULL balances pass without a message. Its
                                        // bounds are -9999999999999 and 99999999999999.
                                        case "nh_bal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    // The integer literal is widened to decimal, so the
                                                    // comparison keeps full precision for values of this
                                                    // size.
                                                    decimal rangeValue = -9999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_bal' value '{0}' is less than the expected minimum value '-9999999999999' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 99999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_bal' value '{0}' is greater than the expected maximum value '99999999999999' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nh_budg is checked against -999999999 and 9999999999,
                                        // with errors on both sides. It has no empty-value check,
                                        // so zero and NULL pass.
                                        case "nh_budg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = -999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_budg' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    // For example, a budget of 10000000000 logs a
                                                    // "greater than" error, while 0 is skipped by the
                                                    // nonzero test.
                                                    decimal rangeValue = 9999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_budg' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nh_rbudg uses the same bounds and severity as nh_budg.
                                        case "nh_rbudg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = -999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_rbudg' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 9999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_rbudg' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // nh_ptddr uses the same bounds as nh_bal and, like it,
                                        // logs only warnings and has no empty-value check.
                                        case "nh_ptddr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = -9999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_ptddr' value '{0}' is less than the expected minimum value '-9999999999999' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 99999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_ptddr' value '{0}' is greater than the expected maximum value '99999999999999' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nh_ptdcr uses the same bounds and warning-only handling
                                        // as nh_ptddr.
                                        case "nh_ptdcr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = -9999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_ptdcr' value '{0}' is less than the expected minimum value '-9999999999999' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 99999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, string.Format("Field 'nhist.nh_ptdcr' value '{0}' is greater than the expected maximum value '99999999999999' for this field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nh_fbal is checked against -999999999999 and
                                        // 9999999999999, with errors on both sides. It has no
                                        // empty-value check.
                                        case "nh_fbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = -999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_fbal' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(requiredFieldName.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(requiredFieldName.Key);
                                                    decimal rangeValue = 9999999999999;
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater(requiredFieldName.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, string.Format("Field 'nhist.nh_fbal' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fieldValue2), "id", "Unique Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }
                        // Closed after the loop ends, whether it reached the last row or stopped
                        // on cancellation.
                        reader.Close();
                        reader = null;
                    }
                    // Logged even when the reader was null, so the start and end entries for this
                    // stage always form a pair.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,Summary,Invalid values");
                }

                #region Duplicate values Unique Key Test

                // The duplicate check is timed whenever its rule is enabled, even when the
                // conditions inside make it skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.KeyColumnDuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,Summary,Duplicates");
                    // The query is skipped after a cancellation, during a pre-migration check, or
                    // when nhist has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one id value that appears more than once. For
                        // example, three rows with id 7 give one result row and one error, not
                        // three. GROUP BY puts all NULL ids into one group, so several NULL ids
                        // are reported as a single duplicate.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [nhist] GROUP BY [id] HAVING count(*) > 1", "nhist", "");
                        if (reader != null)
                        {
                            int counter = 0;
                            // Once started, this loop reads every result row without checking for
                            // cancellation.
                            while (reader.Read())
                            {
                                // Only the first duplicate passes true as the first-error flag.
                                // Because counter wraps to zero after 100,000 rows, row 100,001
                                // passes true again. The value shown comes from GetExpression on
                                // the id column.
                                HealthCheckerFeedback.LogTableError("nhist", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique Id", counter == 0);
                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,Summary,Duplicates");
                }
                #endregion

                #region Orphaned Records Orphan Test

                // Each relationship test below runs only if no cancellation has happened before it
                // starts and the nhist columns it joins on exist.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateForeignKeys))
                {
                    #region Test relationship between nhist and nacnt

                    // This relationship uses a two-part key, so both nh_nacnt and nh_ncntr must
                    // exist in nhist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nh_nacnt") && fieldNames.Contains("nh_ncntr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Fetches the parent table's column names. If either key column is
                        // missing, the join is not attempted and only the timing pair is logged.
                        string[] arFieldNamesIfRelatedTableExists = Database.GetAllFieldNames("nacnt", "nhist");
                        if (arFieldNamesIfRelatedTableExists.Contains("na_acnt") && arFieldNamesIfRelatedTableExists.Contains("na_cntr"))
                        {
                            // The left join keeps nhist rows with no nacnt row matching both key
                            // parts, shown by a null parent key. Rows with both key parts blank
                            // are left out. For example, nh_nacnt 'A1' with a blank nh_ncntr is
                            // reported unless nacnt has na_acnt 'A1' with a blank na_cntr.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [nhist] child LEFT OUTER JOIN [nacnt] parent on child.[nh_nacnt] = parent.[na_acnt] and child.[nh_ncntr] = parent.[na_cntr] where parent.[na_acnt] is null and (child.[nh_nacnt] <> '' or child.[nh_ncntr] <> '') ", "nhist", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // The two key parts are joined with "|" in the message, each
                                    // formatted by ToKeyDisplayText. The loop does not check for
                                    // cancellation.
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + reader["nh_nacnt"].ToKeyDisplayText() + "|" + reader["nh_ncntr"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,nacnt,Orphans");
                    }
                    #endregion

                    #region Test relationship between nhist and njob

                    // A single-column key, so only nh_job has to exist in nhist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nh_job"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,njob,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] arFieldNamesIfRelatedTableExists = Database.GetAllFieldNames("njob", "nhist");
                        if (arFieldNamesIfRelatedTableExists.Contains("no_job"))
                        {
                            // Rows whose nh_job is blank or NULL are not reported, because the
                            // comparison with '' is false or unknown for them. Every other nh_job
                            // without a matching njob.no_job is reported.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [nhist] child LEFT OUTER JOIN [njob] parent on child.[nh_job] = parent.[no_job] where parent.[no_job] is null and (child.[nh_job] <> '') ", "nhist", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // counter == 0 passes true for the first orphan and again
                                    // after each wrap at 100,000 rows.
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + reader["nh_job"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,njob,Orphans");
                    }
                    #endregion

                    #region Test relationship between nhist and nsubt

                    // A two-part key from nh_nsubt and nh_ntype, matched against ns_subt and
                    // ns_type.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nh_nsubt") && fieldNames.Contains("nh_ntype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,nsubt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] arFieldNamesIfRelatedTableExists = Database.GetAllFieldNames("nsubt", "nhist");
                        if (arFieldNamesIfRelatedTableExists.Contains("ns_subt") && arFieldNamesIfRelatedTableExists.Contains("ns_type"))
                        {
                            // Same pattern as the nacnt test: a row is reported when no nsubt row
                            // matches both parts and at least one part is non-blank.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [nhist] child LEFT OUTER JOIN [nsubt] parent on child.[nh_nsubt] = parent.[ns_subt] and child.[nh_ntype] = parent.[ns_type] where parent.[ns_subt] is null and (child.[nh_nsubt] <> '' or child.[nh_ntype] <> '') ", "nhist", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'nsubt' for foreign key '" + reader["nh_nsubt"].ToKeyDisplayText() + "|" + reader["nh_ntype"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,nsubt,Orphans");
                    }
                    #endregion

                    #region Test relationship between nhist and nproj

                    // A single-column key on nh_project, handled like the njob test.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nh_project"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,nproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] arFieldNamesIfRelatedTableExists = Database.GetAllFieldNames("nproj", "nhist");
                        if (arFieldNamesIfRelatedTableExists.Contains("nr_project"))
                        {
                            // Rows with a blank or NULL nh_project are left out. Any other value
                            // missing from nproj.nr_project is reported.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [nhist] child LEFT OUTER JOIN [nproj] parent on child.[nh_project] = parent.[nr_project] where parent.[nr_project] is null and (child.[nh_project] <> '') ", "nhist", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // The message shows the unmatched project key formatted by
                                    // ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + reader["nh_project"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,nproj,Orphans");
                    }
                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,Orphans");
                }
                #endregion
            }

            // Reached on every path, including a missing table or a cancellation, so the phase
            // opened at the start is always closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
