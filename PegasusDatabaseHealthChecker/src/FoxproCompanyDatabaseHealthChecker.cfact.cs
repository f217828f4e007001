/*
 * Validates the cfact table of a FoxPro company database and reports every problem through
 * HealthCheckerFeedback; if the table is missing, only the phase start and end are logged. It
 * reads the table's column names once and builds three lists holding only columns that are
 * actually present: decimal columns to probe for unreadable values, date columns to probe for very
 * old dates, and columns with per-field rules. One pass over all rows then applies these lists,
 * with each rule type switched on or off by DoCheckRule. Within that pass, a decimal column that
 * failed to read is left out of the later rule checks for the same row, and a state value of "2"
 * turns empty-field errors into warnings. Grouped queries then report duplicate cf_code and id
 * values, and a left join against ctakepr reports cf_takepr values that have no parent row.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every cfact check in a fixed order: the row-by-row invalid-value pass, then
        /// duplicates, then orphans. It returns nothing, and every result goes to
        /// HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_cfact()
        {
            // Opens the "Table cfact" phase. LogPhaseEnd at the end of the method closes it,
            // including when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table cfact", "cfact", "Profiles");
            // Every later query assumes cfact exists, so all checks sit inside this test.
            if (Database.DoesTableExist("cfact"))
            {
                // Column names are read from the table itself so that each list below holds only
                // columns cfact really has; a column the table lacks is left out, and no later
                // lookup by name or ordinal asks the reader for it.
                var fields = Database.GetAllFieldNames("cfact", "");

                // Decimal columns read once per row only to see whether the provider can convert
                // the stored value; the list is filled only when the BlankDecimal rule is enabled.
                List<string> decimalFieldNames = new List<string>();
                // Each of these seven tests repeats the same rule check, so with BlankDecimal
                // disabled the list stays empty and the per-row read loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("id"))
                    decimalFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("cf_factor"))
                    decimalFieldNames.Add("cf_factor");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("cf_dps"))
                    decimalFieldNames.Add("cf_dps");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("cf_uplift"))
                    decimalFieldNames.Add("cf_uplift");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("cf_selldps"))
                    decimalFieldNames.Add("cf_selldps");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("cf_sellupl"))
                    decimalFieldNames.Add("cf_sellupl");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDecimal) && fields.Contains("cf_isqty"))
                    decimalFieldNames.Add("cf_isqty");

                // Pairs of reader ordinal and column name. The ordinal is the column's position in
                // fields plus one, because the main query puts recno in front of all table
                // columns; for example, if datecreated is at index 3 in fields, the reader returns
                // it at ordinal 4.
                List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
                // Added only when BlankDateTime is enabled, and the old-date test below depends
                // solely on this list.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateTime) && fields.Contains("datecreated"))
                    dateTimeFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateTime) && fields.Contains("datemodified"))
                    dateTimeFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateTime) && fields.Contains("cf_moddate"))
                    dateTimeFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_moddate") + 1, "cf_moddate"));

                // Unlike the two lists above, this one is filled without any rule check. The rules
                // are tested per field inside the switch, so a column listed here is checked for
                // nothing if all its rules are disabled.
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
                // Same ordinal shift of one as for dateTimeFields. The switch below has a case for
                // each name added here, so a name added without a matching case would go
                // unchecked.
                if (fields.Contains("id"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("cf_code"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_code") + 1, "cf_code"));
                if (fields.Contains("cf_name"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_name") + 1, "cf_name"));
                if (fields.Contains("cf_factor"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_factor") + 1, "cf_factor"));
                if (fields.Contains("cf_factdp"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_factdp") + 1, "cf_factdp"));
                if (fields.Contains("cf_dps"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_dps") + 1, "cf_dps"));
                if (fields.Contains("cf_uplift"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_uplift") + 1, "cf_uplift"));
                if (fields.Contains("cf_selldps"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_selldps") + 1, "cf_selldps"));
                if (fields.Contains("cf_sellupl"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_sellupl") + 1, "cf_sellupl"));
                if (fields.Contains("cf_isqty"))
                    requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cf_isqty") + 1, "cf_isqty"));

                // The table scan runs only if at least one list is non-empty. Because
                // requiredFields takes any present column regardless of rules, this holds whenever
                // cfact has any of the listed columns.
                if (decimalFieldNames.Count > 0 || dateTimeFields.Count > 0 || requiredFields.Count > 0)
                {

                    // Progress text logged before the scan; the numbered batch messages inside the
                    // loop follow it.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime call after the scan so the two calls pair
                    // up for timing.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cfact,Summary,Invalid values");

                    // RecNo() returns each row's record number as the first column, which is why
                    // every stored ordinal above is shifted by one. The reader, positioned on the
                    // current row, is what each logging call in the scan receives.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cfact", "cfact", "");
                    // A null reader skips the scan, but LogEndTime below still runs.
                    if (reader != null)
                    {
                        // Counts decimal reads, not rows: it rises once per decimal column per
                        // row. With all seven decimal columns listed, it reaches 100000 partway
                        // through row 14286, because 14285 rows give 99995 reads and the fifth
                        // read of the next row makes 100000.
                        int count = 0;
                        // First-entry flag passed to the logging calls in the scan. It starts true
                        // and becomes false after the first message that used it, so only the
                        // first problem reported in this scan carries it. The date messages pass
                        // true directly and leave this flag unchanged.
                        bool isFirst = true;
                        // Number of completed 100000-read batches, used only in the progress
                        // message.
                        int loadCount = 0;
                        // Receives each decimal value as text. The read exists to trigger
                        // conversion errors, which the catch blocks below report.
                        string originalValue = string.Empty;
                        // Cancellation is checked once per row, before the next row is read, so a
                        // cancel takes effect only after the current row's checks finish. The
                        // reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Recreated for every row. It holds the decimal columns whose value
                            // could not be read in this row, so the switch below skips them
                            // instead of asking the reader for them again.
                            List<string> exludeFields = new List<string>();
                            // Reads each listed decimal column by name. ToString forces the
                            // provider to produce the value, so a stored number that cannot be
                            // converted surfaces here as an exception.
                            foreach (string fieldName in decimalFieldNames)
                            {
                                // Each column gets its own try, so one unreadable value does not
                                // stop the reads of the remaining decimal columns in the row.
                                try
                                {
                                    originalValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException runTimeException)
                                {
                                    // The provider's message text is matched to give a specific
                                    // explanation when the value is too large. Any other
                                    // InvalidOperationException falls back to quoting the
                                    // provider's own message.
                                    if (runTimeException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Cannot read value from 'cfact." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cf_code", "Profile Code", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Cannot read value from 'cfact." + fieldName + "'. Reason: " + runTimeException.Message + ".", "cf_code", "Profile Code", isFirst);
                                    // Only InvalidOperationException failures exclude the column.
                                    // An exception of any other type is logged below, but the
                                    // column still goes through its later checks in the same row.
                                    exludeFields.Add(fieldName);
                                    isFirst = false;
                                }
                                catch (Exception ex)
                                {
                                    // Handles failures of any other exception type. The column is
                                    // not added to exludeFields here.
                                    HealthCheckerFeedback.LogTableError("cfact", reader, "Cannot read value from 'cfact." + fieldName + "'. Reason: " + ex.Message + ".", "cf_code", "Profile Code", isFirst);
                                    isFirst = false;
                                }
                                // Runs whether or not the read failed, so every attempted read
                                // counts toward the batch.
                                count++;
                                // Every 100000 reads, a numbered progress message is logged and
                                // the counter restarts; for example, the 200000th read logs batch
                                // 2.
                                if (count == 100000)
                                {
                                    loadCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", loadCount));
                                    count = 0;
                                }
                            }

                            // Checks each listed date column for a very old value. A null value is
                            // skipped by the IsDBNull test before any GetDateTime call.
                            foreach (KeyValuePair<int, string> field in dateTimeFields)
                            {
                                // Dates in year 1899 or later pass silently. The value is fetched
                                // again on the next line for use in the message.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime value = reader.GetDateTime(field.Key);
                                    // A year before 1753 is an error and 1753 to 1898 is a
                                    // warning; for example, 31/12/1752 is reported as invalid and
                                    // 01/01/1850 as suspect. Both calls pass true as the
                                    // first-entry flag and identify the row by its id column
                                    // rather than by cf_code.
                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state column whose text is "2" marks the row, so the empty-field
                            // checks below log warnings instead of errors. Without a state column
                            // this is false for every row. The range and code checks ignore this
                            // flag.
                            bool isDefectiveRecord = fields.Contains("state") && reader["state"].ToString() == "2";

                            // Applies each present column's own rules for this row, in the order
                            // the list was filled.
                            foreach (KeyValuePair<int, string> field in requiredFields)
                            {
                                // Skips a decimal column whose read already failed in this row, so
                                // one bad value gives one message instead of a second failure from
                                // GetDecimalSafe or the comparison helpers.
                                if (!exludeFields.Contains(field.Value))
                                {
                                    // Every case tests its rule with DoCheckRule and reports
                                    // nothing while that rule is disabled.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // Each empty-field case checks RequiredField, logs a
                                            // warning for a row marked by state "2" and an error
                                            // otherwise, and then clears isFirst.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // reported in every mode, while an id of zero is
                                                // reported only when IsPreMigrationHealthCheck is
                                                // false.
                                                if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isDefectiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Field 'cfact.id' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Field 'cfact.id' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as null.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDefectiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Field 'cfact.datecreated' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Field 'cfact.datecreated' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
                                            {
                                                // Same emptiness test as datecreated: null or equal
                                                // to VariantBlankDate.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDefectiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Field 'cfact.datemodified' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Field 'cfact.datemodified' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
                                            {
                                                // Null or zero counts as empty. Whenever this test
                                                // is true, the state text cannot be "2", so
                                                // isDefectiveRecord is false and the error branch is
                                                // the one taken.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isDefectiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Field 'cfact.state' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Field 'cfact.state' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "cf_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
                                            {
                                                // Null, or a value equal to the empty string, is
                                                // reported as missing.
                                                if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isDefectiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Field 'cfact.cf_code' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Field 'cfact.cf_code' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "cf_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredField))
                                            {
                                                // Same test as cf_code; the message still identifies
                                                // the row by its cf_code.
                                                if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isDefectiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Field 'cfact.cf_name' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, "Field 'cfact.cf_name' value is empty but should have a value", "cf_code", "Profile Code", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        // cf_factor gets two range checks under different rules,
                                        // and each re-reads the value. Neither ever reports a null
                                        // or zero value.
                                        case "cf_factor":
                                            // Example: -100000 is reported as below the minimum,
                                            // while -99999 and 0 are not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinusValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var factor = reader.GetDecimalSafe(field.Key);
                                                    if (factor != 0 && reader.FieldValueIsLess(field.Key, new decimal(-99999))) // 6 digits (accounting for 1 reserved for negative symbol)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_factor' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", factor), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            // The maximum is governed by CheckForTruncatedValues,
                                            // separate from the CheckForMinusValues minimum, so
                                            // each bound can be switched off on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTruncatedValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var factor = reader.GetDecimalSafe(field.Key);
                                                    // Example: 1000000 is reported and 999999 is not.
                                                    // The comparison is made on the reader column by
                                                    // FieldValueIsGreater, while the value read just
                                                    // before is used for the zero test and the message.
                                                    if (factor != 0 && reader.FieldValueIsGreater(field.Key, new decimal(999999))) // 6 digits
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_factor' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", factor), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cf_factdp":
                                            // cf_factdp is accepted only as exactly "D" or "F". A
                                            // null value is skipped, and any other string returned
                                            // by GetStringSafe, lower case included, gives a
                                            // warning rather than an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidCodes))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var code = reader.GetStringSafe(field.Key);
                                                    if (code != "D" && code != "F")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'cfact." + field.Value + "'. Recognized codes are 'D, F'", "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // cf_dps must lie between 0 and 9; for example, -1 and 10
                                        // are each reported as errors, while 0 is skipped by the
                                        // nonzero test.
                                        case "cf_dps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinusValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var dps = reader.GetDecimalSafe(field.Key);
                                                    if (dps != 0 && reader.FieldValueIsLess(field.Key, decimal.Zero))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_dps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", dps), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTruncatedValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var dps = reader.GetDecimalSafe(field.Key);
                                                    if (dps != 0 && reader.FieldValueIsGreater(field.Key, new decimal(9)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_dps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", dps), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // cf_uplift is reported as warnings, not errors, and
                                        // accepts -9999 to 99999; for example, -10000 and 100000
                                        // are each flagged.
                                        case "cf_uplift":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinusValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var uplift = reader.GetDecimalSafe(field.Key);
                                                    if (uplift != 0 && reader.FieldValueIsLess(field.Key, new decimal(-9999)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, String.Format("Field 'cfact.cf_uplift' value '{0}' is less than the expected minimum value '-9999' for this field", uplift), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTruncatedValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var uplift = reader.GetDecimalSafe(field.Key);
                                                    if (uplift != 0 && reader.FieldValueIsGreater(field.Key, new decimal(99999)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, String.Format("Field 'cfact.cf_uplift' value '{0}' is greater than the expected maximum value '99999' for this field", uplift), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds of 0 to 9 and same error severity as cf_dps.
                                        case "cf_selldps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinusValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var dps = reader.GetDecimalSafe(field.Key);
                                                    if (dps != 0 && reader.FieldValueIsLess(field.Key, decimal.Zero))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_selldps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", dps), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTruncatedValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var dps = reader.GetDecimalSafe(field.Key);
                                                    if (dps != 0 && reader.FieldValueIsGreater(field.Key, new decimal(9)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_selldps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", dps), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Reported as warnings outside -99999 to 999999; for
                                        // example, 1000000 is flagged.
                                        case "cf_sellupl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinusValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var uplift = reader.GetDecimalSafe(field.Key);
                                                    if (uplift != 0 && reader.FieldValueIsLess(field.Key, new decimal(-99999)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, String.Format("Field 'cfact.cf_sellupl' value '{0}' is less than the expected minimum value '-99999' for this field", uplift), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTruncatedValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var uplift = reader.GetDecimalSafe(field.Key);
                                                    if (uplift != 0 && reader.FieldValueIsGreater(field.Key, new decimal(999999)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cfact", reader, String.Format("Field 'cfact.cf_sellupl' value '{0}' is greater than the expected maximum value '999999' for this field", uplift), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The widest bounds in the table, reported as errors:
                                        // -99999999 to 999999999, so -100000000 and 1000000000 are
                                        // each flagged.
                                        case "cf_isqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinusValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var qty = reader.GetDecimalSafe(field.Key);
                                                    if (qty != 0 && reader.FieldValueIsLess(field.Key, new decimal(-99999999)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_isqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", qty), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTruncatedValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var qty = reader.GetDecimalSafe(field.Key);
                                                    if (qty != 0 && reader.FieldValueIsGreater(field.Key, new decimal(999999999)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cfact", reader, String.Format("Field 'cfact.cf_isqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", qty), "cf_code", "Profile Code", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed once the loop ends, whether it ran past the last row or stopped
                        // on cancellation.
                        reader.Close();
                        reader = null;
                    }
                    // Logged even when the reader was null, which pairs it with the LogStartTime
                    // call above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,Summary,Invalid values");
                }

                // Duplicate checks run as grouped SQL queries rather than inside the row scan, so
                // they do not depend on the three lists built above.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cfact,Summary,Duplicates");
                    // Cancellation is tested before each query starts, not while its results are
                    // read, so a query that has started is read to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cf_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per cf_code value that occurs more than once, together
                        // with its count; codes that occur once never appear.
                        OleDbDataReader reader = Database.GetDataReader("SELECT cf_code, count(*) FROM cfact GROUP BY cf_code HAVING count(*) > 1", "cfact", "");
                        if (reader != null)
                        {
                            int count = 0;
                            while (reader.Read())
                            {
                                // The first-entry flag is true for the first duplicate group
                                // reported.
                                HealthCheckerFeedback.LogTableError("cfact", reader, "Duplicate values '" + reader.GetExpression("cf_code") + "' found in 'cf_code'. This should be unique.", "cf_code", "Profile Code", count == 0);
                                count++;
                                // Only resets the counter, which makes the next group's
                                // first-entry flag true again. No batch progress message is logged
                                // here, unlike in the row scan.
                                if (count == 100000) count = 0; 
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // As with the zero-id test in the scan, IsPreMigrationHealthCheck switches
                    // this query off.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // One row per repeated id. Messages identify the row by id here, since
                        // this grouped result holds only id and the count.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM cfact GROUP BY id HAVING count(*) > 1", "cfact", "");
                        if (reader != null)
                        {
                            int count = 0;
                            while (reader.Read())
                            {
                                // Same first-entry flag and counter behaviour as the cf_code
                                // query.
                                HealthCheckerFeedback.LogTableError("cfact", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,Summary,Duplicates");
                }

                // Orphan detection needs the child column cf_takepr and the parent column
                // ctk_code; if either is absent, no query runs and nothing is reported.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // The start and end timing pair for ctakepr sits inside this block, so it is
                    // logged only when cf_takepr exists.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cf_takepr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cfact,ctakepr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Retrieve schema structures in case the structure is different from the application
                        string[] parentFields = Database.GetAllFieldNames("ctakepr", "cfact");
                        // Checks for ctk_code among the parent's column names so the join below
                        // never refers to a column the parent lacks.
                        if (parentFields.Contains("ctk_code"))
                        {
                            // The left join keeps every cfact row. A row with no matching ctakepr
                            // code has a null parent.ctk_code and is selected, and the final
                            // condition ensures a blank cf_takepr is never reported as an orphan.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cfact child LEFT OUTER JOIN ctakepr parent on child.cf_takepr == parent.ctk_code where IsNull(parent.ctk_code) and (child.cf_takepr != \"\") ", "cfact", "");
                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // Reports the dangling cf_takepr value through
                                    // ToKeyDisplayText. The first-entry flag and counter reset
                                    // work as in the duplicate checks.
                                    HealthCheckerFeedback.LogTableError("cfact", reader, "Referential integrity issue. No matching record can be found in 'ctakepr' for foreign key '" + reader["cf_takepr"].ToKeyDisplayText() + "'", "cf_code", "Profile Code", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,ctakepr,Orphans");
                    }
                    // Called whenever the orphan rule is enabled, even when the block above was
                    // skipped because cfact has no cf_takepr column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,Orphans");
                }
            }
            // Closes the phase opened at the start. It is reached whether or not the table exists,
            // since nothing above returns early.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
