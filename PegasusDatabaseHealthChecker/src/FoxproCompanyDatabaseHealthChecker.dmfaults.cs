/*
 * Checks the dmfaults table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. The method reads the table's field names and builds lists of the columns
 * to test. It then makes one pass over every row through an OleDb reader, catching values that
 * cannot be read, very old dates, empty required values, and schdhours or schdmins outside their
 * bounds. A second query looks for repeated id values. Each check is gated by DoCheckRule for its
 * rule type, and a cancelled run stops the row loop and skips the duplicate query, while the
 * timing and phase entries are still closed.
 */
#region ***** Using Directives *****
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
#endregion Using Directives

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class is the main coding for the health checker
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every dmfaults check in a fixed order: the row scan first, then the duplicate id
        /// query, each wrapped in its own start and end timing entries.
        /// </summary>
        private void ValidateTable_dmfaults()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table dmfaults", "dmfaults", "Helpdesk Fault Codes");

            if (Database.DoesTableExist("dmfaults"))
            {
                // Every list below is built only from names found here, so columns the table lacks
                // are never read or checked.
                string[] fieldNames = Database.GetAllFieldNames("dmfaults", "");
                // Fields that are read on every row inside a try block, so that values the
                // provider cannot convert are reported instead of stopping the scan.
                List<string> errorFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfAllowedBounds) && fieldNames.Contains("id")) { errorFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfAllowedBounds) && fieldNames.Contains("schdhours")) { errorFields.Add("schdhours"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfAllowedBounds) && fieldNames.Contains("schdmins")) { errorFields.Add("schdmins"); }

                // Each key is the column ordinal in the row query, which is the field's position
                // plus one because the query puts recno before the table's own columns. For
                // example, a field at index 2 of fieldNames is read at ordinal 3.
                var dateErrorFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated")) { dateErrorFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified")) { dateErrorFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }

                // Holds each field that has an empty or bounds rule, keyed by the same shifted
                // ordinal as the date list.
                var fieldEmptyFields = new List<KeyValuePair<int, string>>();

                // These entries are added without a rule check because the rules are tested per
                // row inside the switch below. A non-empty list therefore starts the row scan even
                // when all of those rules are off.
                if (fieldNames.Contains("id")) { fieldEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id")); }
                if (fieldNames.Contains("datecreated")) { fieldEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (fieldNames.Contains("datemodified")) { fieldEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (fieldNames.Contains("state")) { fieldEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state")); }

                if (fieldNames.Contains("schdhours")) { fieldEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("schdhours") + 1, "schdhours")); }
                if (fieldNames.Contains("schdmins")) { fieldEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("schdmins") + 1, "schdmins")); }

                // The whole table is read only when at least one list has entries to test.
                if (errorFields.Count > 0 || dateErrorFields.Count > 0 || fieldEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmfaults,Summary,Invalid values");

                    // RecNo() is selected first, which is why every ordinal above is shifted by
                    // one.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmfaults", "dmfaults", "");
                    // When no reader is returned, the scan is skipped, but the end timing entry
                    // below is still logged.
                    if (reader != null)
                    {
                        // Counts field reads, not rows, because it advances once per error field
                        // on each row.
                        int count = 0;
                        // Passed to the log calls so that only the first message of the scan is
                        // marked as the table's first. The date checks below always pass true
                        // instead.
                        bool isFirstMessageForThisTable = true;

                        int batchCount = 0;
                        string dateTime = String.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // after the current row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Fields that failed with the decimal read error on this row, so that
                            // the empty checks skip them.
                            List<string> badFields = new List<string>();
                            foreach (string errorField in errorFields)
                            {
                                try
                                {
                                    // Reading the value makes the provider convert it, and a
                                    // conversion failure is the condition this check reports.
                                    var value = reader[errorField];
                                    dateTime = value.ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This message marks a stored number too large for its column,
                                    // so a specific explanation is logged. The field is then added
                                    // to badFields so that it is not read again on this row.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Cannot read value from 'dmfaults." + errorField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstMessageForThisTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Cannot read value from 'dmfaults." + errorField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstMessageForThisTable);
                                    badFields.Add(errorField);
                                    isFirstMessageForThisTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other failure is logged, but the field is not added to
                                    // badFields, so the empty and bounds checks still read it on
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("dmfaults", reader, "Cannot read value from 'dmfaults." + errorField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstMessageForThisTable);
                                    isFirstMessageForThisTable = false;
                                }
                                count++;

                                // With three error fields, 100000 reads take about 33,334 rows, so
                                // a batch progress message appears roughly that often.
                                if (count == 100000)
                                {
                                    batchCount++;

                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            foreach (var dateField in dateErrorFields)
                            {
                                // Null dates are skipped, and only years before 1899 are looked at
                                // further.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dt = reader.GetDateTime(dateField.Key);
                                    // Years before 1753 are errors and years from 1753 to 1898 are
                                    // warnings. For example, 1700 logs an error and 1850 logs a
                                    // warning.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state whose text is "2" turns the empty-value errors below into
                            // warnings. The value is false when there is no state column, and a
                            // null state gives an empty string, which is not "2".
                            bool isPreComplete = (fieldNames.Contains("state") && reader["state"].ToString() == "2");

                            foreach (var emptyField in fieldEmptyFields)
                            {
                                // Fields that already failed to read on this row are not read
                                // again.
                                if (badFields.Contains(emptyField.Value)) { continue; }

                                switch (emptyField.Value)
                                {
                                    case "id":


                                        // Because && binds tighter than ||, a null id is always
                                        // flagged, but an id of zero is flagged only outside a
                                        // pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes._2_OR_MORE_Fields_With_BlankOrNullValues) &&
                                            (reader.IsDBNull(emptyField.Key) || reader.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck))
                                        {
                                            // A pre-complete row gets a warning and any other row
                                            // gets an error; the same choice is made for the other
                                            // required fields.
                                            if (isPreComplete)
                                                HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field '" + "dmfaults" + "." + "id" + "' value is empty but should have a value", "id", "Id", isFirstMessageForThisTable);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   "Field '" + "dmfaults" + "." + "id" + "' value is empty but should have a value", "id", "Id",
                                                                                   isFirstMessageForThisTable);
                                            isFirstMessageForThisTable = false;
                                        }
                                        break;

                                    case "datecreated":


                                        // A date is treated as empty when it is null or equals
                                        // VariantBlankDate.
                                        if (DoCheckRule(HealthCheckerRuleTypes._2_OR_MORE_Fields_With_BlankOrNullValues) &&
                                            (reader.IsDBNull(emptyField.Key) || reader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                        {
                                            if (isPreComplete)
                                                HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field '" + "dmfaults" + "." + "datecreated" + "' value is empty but should have a value", "id", "Id", isFirstMessageForThisTable);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   "Field '" + "dmfaults" + "." + "datecreated" + "' value is empty but should have a value", "id", "Id",
                                                                                   isFirstMessageForThisTable);
                                            isFirstMessageForThisTable = false;
                                        }
                                        break;

                                    case "datemodified":


                                        // Same blank-date test as datecreated, applied to
                                        // datemodified.
                                        if (DoCheckRule(HealthCheckerRuleTypes._2_OR_MORE_Fields_With_BlankOrNullValues) &&
                                            (reader.IsDBNull(emptyField.Key) || reader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                        {
                                            if (isPreComplete)
                                                HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field '" + "dmfaults" + "." + "datemodified" + "' value is empty but should have a value", "id", "Id", isFirstMessageForThisTable);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   "Field '" + "dmfaults" + "." + "datemodified" + "' value is empty but should have a value", "id", "Id",
                                                                                   isFirstMessageForThisTable);
                                            isFirstMessageForThisTable = false;
                                        }
                                        break;

                                    case "state":


                                        // A state of null or zero counts as empty.
                                        if (DoCheckRule(HealthCheckerRuleTypes._2_OR_MORE_Fields_With_BlankOrNullValues) &&
                                            (reader.IsDBNull(emptyField.Key) || reader.GetInt16Safe(emptyField.Key) == 0))
                                        {
                                            if (isPreComplete)
                                                HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field '" + "dmfaults" + "." + "state" + "' value is empty but should have a value", "id", "Id", isFirstMessageForThisTable);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   "Field '" + "dmfaults" + "." + "state" + "' value is empty but should have a value", "id", "Id",
                                                                                   isFirstMessageForThisTable);
                                            isFirstMessageForThisTable = false;
                                        }
                                        break;

                                    case "schdhours":


                                        // Zero and null are both skipped here, so only non-zero
                                        // hours are compared with the minimum through
                                        // FieldValueIsLess. For example, -1000 is reported and
                                        // -999 is not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.OutOfAllowedBounds_Minimum_Value) &&
                                            !reader.IsDBNull(emptyField.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(emptyField.Key);
                                            decimal minFaultCodeHours = -999M;
                                            if (value != 0 && reader.FieldValueIsLess(emptyField.Key, minFaultCodeHours))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '-999' that should be stored in the database field", "dmfaults", "schdhours", value),
                                                                                   "id", "Id", isFirstMessageForThisTable);
                                                isFirstMessageForThisTable = false;
                                            }
                                        }

                                        // Upper bound for schdhours. For example, 10000 is
                                        // reported and 9999 is not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.OutOfAllowedBounds_Maximum_Value) &&
                                            !reader.IsDBNull(emptyField.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(emptyField.Key);
                                            decimal maxFaultCodeHours = 9999M;
                                            if (value != 0 && reader.FieldValueIsGreater(emptyField.Key, maxFaultCodeHours))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '9999' that should be stored in the database field", "dmfaults", "schdhours", value),
                                                                                   "id", "Id", isFirstMessageForThisTable);
                                                isFirstMessageForThisTable = false;
                                            }
                                        }
                                        // The schdhours bounds checks do not look at
                                        // isPreComplete, so a value out of range is always logged
                                        // as an error.
                                        break;

                                    case "schdmins":


                                        // Lower bound for schdmins, with zero again skipped. For
                                        // example, -10 is reported and -9 is not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.OutOfAllowedBounds_Minimum_Value) &&
                                            !reader.IsDBNull(emptyField.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(emptyField.Key);
                                            decimal minFaultCodeMins = -9M;
                                            if (value != 0 && reader.FieldValueIsLess(emptyField.Key, minFaultCodeMins))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '-9' that should be stored in the database field", "dmfaults", "schdmins", value),
                                                                                   "id", "Id", isFirstMessageForThisTable);
                                                isFirstMessageForThisTable = false;
                                            }
                                        }

                                        // Upper bound for schdmins. For example, 100 is reported
                                        // and 99 is not.
                                        if (DoCheckRule(HealthCheckerRuleTypes.OutOfAllowedBounds_Maximum_Value) &&
                                            !reader.IsDBNull(emptyField.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(emptyField.Key);
                                            decimal maxFaultCodeMins = 99M;
                                            if (value != 0 && reader.FieldValueIsGreater(emptyField.Key, maxFaultCodeMins))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmfaults", reader,
                                                                                   string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '99' that should be stored in the database field", "dmfaults", "schdmins", value),
                                                                                   "id", "Id", isFirstMessageForThisTable);
                                                isFirstMessageForThisTable = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // The reader is closed whether the loop ended at the last row or on
                        // cancellation.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the timing entry opened before the scan, including when no reader was
                    // returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmfaults,Summary,Invalid values");
                }

                // -----------------------------------------------------------------------------------------------------------------
                // ==================================================                             ==================================
                // ================================================== Invalid/Missing Unique Index ==================================
                // ==================================================                             ==================================
                // -----------------------------------------------------------------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidOrMissingUniqueIndex))
                {
                    // The start and end timing entries for this check are logged even when a
                    // cancellation or a pre-migration run skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmfaults,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The duplicate query runs only outside a pre-migration check and only
                        // when the table has an id column.
                        if (!IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Returns one row for each id value that occurs more than once, not
                            // one row per duplicate record.
                            OleDbDataReader duplicates = Database.GetDataReader("SELECT id, count(*) FROM dmfaults GROUP BY id HAVING count(*) > 1", "dmfaults", "");
                            if (duplicates != null)
                            {
                                int count = 0;
                                while (duplicates.Read())
                                {
                                    // The first duplicate is marked as the table's first message.
                                    // Because count resets at 100000, the 100001st duplicate is
                                    // marked as first again.
                                    HealthCheckerFeedback.LogTableError("dmfaults", duplicates, "Duplicate values '" + duplicates.GetExpression("id") + "' found in 'id'. " +
                                                                                         "This should be unique.", "id", "Id", (count == 0));
                                    count++;
                                    if (count == 100000)
                                        count = 0;
                                }

                                duplicates.Close();
                                duplicates = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmfaults,Summary,Duplicates");
                }
            }

            // Runs whether or not the table exists, so every phase start is matched by an end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
