/*
 * Validates the salloc table of a FoxPro company database and reports each problem it finds
 * through HealthCheckerFeedback, all within one feedback phase. First it matches the table's
 * actual columns against three lists of checks. It then reads every record once to find values
 * that cannot be read, very old dates, empty sync fields, unrecognised codes and out-of-range
 * numbers. After that it runs a grouped query for repeated id values and three join queries for
 * records whose foreign key has no parent row. Each section runs only when DoCheckRule allows its
 * rule type and the columns it needs exist, and it is timed by a LogStartTime/LogEndTime pair.
 * Cancellation is checked before each record of the scan and before each later query starts.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Runs every salloc check inside one feedback phase. The LogPhaseStart call below is
        /// matched by the LogPhaseEnd call at the very end, which runs whether or not the table
        /// exists. A missing table therefore produces an empty phase rather than an error, and no
        /// query is sent to the database.
        /// </summary>
        private void ValidateTable_salloc()
        {
            // Opens the phase under the table name and its label, so every message logged by the
            // checks below belongs to this phase until LogPhaseEnd closes it.
            HealthCheckerFeedback.LogPhaseStart("Table salloc", "salloc", "Allocations");
            // All checks depend on the table's column list, so nothing below is attempted when the
            // table is absent.
            if (Database.DoesTableExist("salloc"))
            {

                //Each field that requires an action will be added to 1 of the collections below
                string[] TableColumns = Database.GetAllFieldNames("salloc");
                // Fields whose value is read as the first step for each record, to catch stored
                // values the provider cannot convert. A field that throws here goes into
                // fieldsInError for that record, and the switch later skips it. Each entry needs
                // both the NotNull rule and the column, so a schema without a column simply drops
                // its check.
                List<string> notNullableFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("id")) notNullableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("al_val")) notNullableFields.Add("al_val");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("al_payflag")) notNullableFields.Add("al_payflag");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("al_fval")) notNullableFields.Add("al_fval");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("al_fdec")) notNullableFields.Add("al_fdec");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("al_unique")) notNullableFields.Add("al_unique");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && TableColumns.Contains("al_adjsv")) notNullableFields.Add("al_adjsv");

                // Date fields checked for very old values. The key is the reader ordinal:
                // GetArrayIndex plus one, because the scan query puts RecNo() as recno ahead of
                // the table's own columns and shifts every column one place right. For example, a
                // column that GetArrayIndex places at 2 is read at ordinal 3.
                List<KeyValuePair<int, string>> validDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateValue) && TableColumns.Contains("datecreated")) validDateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateValue) && TableColumns.Contains("datemodified")) validDateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateValue) && TableColumns.Contains("al_date")) validDateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_date") + 1, "al_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateValue) && TableColumns.Contains("al_payday")) validDateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_payday") + 1, "al_payday"));

                // Every column the per-record switch below can handle, with the same plus-one
                // ordinal. Unlike the two lists above, no rule gates an entry here. Rule gating
                // happens inside each switch case, so this list only records which columns exist
                // and the order in which they are visited for each record.
                List<KeyValuePair<int, string>> arrayIndexes = new List<KeyValuePair<int, string>>();
                if (TableColumns.Contains("id")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "id") + 1, "id"));
                if (TableColumns.Contains("datecreated")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "datecreated") + 1, "datecreated"));
                if (TableColumns.Contains("datemodified")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "datemodified") + 1, "datemodified"));
                if (TableColumns.Contains("state")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "state") + 1, "state"));
                if (TableColumns.Contains("al_account")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_account") + 1, "al_account"));
                if (TableColumns.Contains("al_date")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_date") + 1, "al_date"));
                if (TableColumns.Contains("al_type")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_type") + 1, "al_type"));
                if (TableColumns.Contains("al_val")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_val") + 1, "al_val"));
                if (TableColumns.Contains("al_payind")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_payind") + 1, "al_payind"));
                if (TableColumns.Contains("al_payflag")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_payflag") + 1, "al_payflag"));
                if (TableColumns.Contains("al_fval")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_fval") + 1, "al_fval"));
                if (TableColumns.Contains("al_fdec")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_fdec") + 1, "al_fdec"));
                if (TableColumns.Contains("al_adjsv")) arrayIndexes.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(TableColumns, "al_adjsv") + 1, "al_adjsv"));

                // The full scan runs when any of the three lists has an entry. Because
                // arrayIndexes is filled regardless of rules, the scan is skipped only when the
                // table has none of the columns named in these lists.
                if (notNullableFields.Count > 0 || validDateFields.Count > 0 || arrayIndexes.Count > 0)
                {

                    // Progress text for the user. It is followed by a timing entry whose key is
                    // closed by the LogEndTime call after the scan, even when the reader could not
                    // be opened.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,Summary,Invalid values");
                    // RecNo() returns each record's physical position as the first column. This is
                    // why all ordinals above are shifted by one, and the position travels with the
                    // reader into every LogTableError and LogTableWarning call for this scan.
                    OleDbDataReader rs = Database.GetDataReader("SELECT RecNo() as recno, * FROM salloc", "salloc");
                    // A null reader skips the scan entirely, but the end time is still logged
                    // below.
                    if (rs != null)
                    {
                        // count counts values read in the not-null pass across all records, not
                        // records, and batchCount numbers the progress messages.
                        // lastActionPerformed only holds the converted value so that the read
                        // actually happens.
                        int count = 0;
                        // Passed to each feedback call in the scan and cleared after the first
                        // issue is logged. It stays true until this table's scan has reported
                        // something.
                        bool firstRow = true;
                        int batchCount = 0;
                        string lastActionPerformed = String.Empty;
                        // Cancellation is tested before each record. A cancel takes effect after
                        // the current record finishes, and control falls through to close the
                        // reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rs.Read())
                        {
                            // Names of fields that could not be read for this record only. It is
                            // rebuilt for each record so that one bad value does not hide the same
                            // field in later records.
                            List<string> fieldsInError = new List<string>();

                            //Check for NULL values where the field 'isnullable' is False
                            foreach (string item in notNullableFields)
                            {
                                // Converting to a string forces the provider to materialise the
                                // stored value, and a value it cannot represent throws at that
                                // point instead of inside a later check.
                                try
                                {
                                    lastActionPerformed = Convert.ToString(rs[item]);
                                }
                                catch (InvalidOperationException innerException)
                                {
                                    // The size explanation is chosen by matching the start of the
                                    // exception message. Only that exact prefix gets it, and any
                                    // other InvalidOperationException is reported with its own
                                    // message text.
                                    if (innerException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("salloc", rs, "Cannot read value from 'salloc." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("salloc", rs, "Cannot read value from 'salloc." + item + "'. Reason: " + innerException.Message + ".", "id", "Id", firstRow);
                                    // Recording the field makes the switch below skip it for this
                                    // record, so a value that has already failed is not read a
                                    // second time through GetDecimalSafe or a similar call.
                                    fieldsInError.Add(item);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is also logged with its message,
                                    // and the scan continues with the next field instead of
                                    // stopping the table.
                                    HealthCheckerFeedback.LogTableError("salloc", rs, "Cannot read value from 'salloc." + item + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    fieldsInError.Add(item);
                                    firstRow = false;
                                }

                                // Incremented once for each not-null field on each record, whether
                                // the read succeeded or failed. With all seven not-null fields
                                // present, 14,285 records account for 99,995 values, so the first
                                // batch message appears during record 14,286.
                                count++;

                                //Report progress every 100,000 values read
                                if (count == 100000)
                                {
                                    // The counter restarts after each message, so messages are
                                    // numbered 1, 2, 3 for every further 100,000 values read.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            //Check all date fields are valid dates in the range allowed by Pegasus Opera
                            foreach (KeyValuePair<int, string> item in validDateFields)
                            {
                                // Null dates are not checked here. Whether an empty date matters
                                // is decided by the DataSync cases below, and only for the columns
                                // they handle.
                                if (!rs.IsDBNull(item.Key))
                                {
                                    // Only years before 1899 are reported. Dates from 1899 onward
                                    // pass silently, whatever their value.
                                    if (rs.GetDateTime(item.Key).Year < 1899)
                                    {

                                        DateTime dt = rs.GetDateTime(item.Key);
                                        // Years before 1753 are logged as errors and years from
                                        // 1753 to 1898 as warnings. For example, 1700 gives an
                                        // error, 1850 gives a warning and 1899 gives nothing.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //Get additional 'state' value of this record for use in 'Datasync check' this will change from 'ERROR' to 'WARNING' if 'state=2'
                            bool recordStateCommitted = (TableColumns.Contains("state") && rs["state"].ToString() == "2");

                            // Visits each existing column in list order. recordStateCommitted, set
                            // just above from the record's state being the text "2", turns each
                            // DataSync finding below from an error into a warning. When the table
                            // has no state column it is always false, so those findings are then
                            // always errors.
                            foreach (KeyValuePair<int, string> item in arrayIndexes)
                            {
                                // Only fields from the not-null list can be in fieldsInError.
                                // Columns such as state, al_account, al_type and al_payind are
                                // therefore always checked here.
                                if (!fieldsInError.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // The DataSync cases share one pattern. An empty value
                                            // is logged once per record and field, as a warning
                                            // when the record's state is "2" and as an error
                                            // otherwise, and then firstRow is cleared.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataSync))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only outside a pre-migration health check, so in a
                                                // pre-migration run an id of 0 passes and only a
                                                // null id is reported.
                                                if (rs.IsDBNull(item.Key) || (rs.GetDecimalSafe(item.Key) == 0.00M && !IsPreMigrationHealthCheck))
                                                {
                                                    {
                                                        if (recordStateCommitted)
                                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Field 'salloc.id' value is empty but should have a value", "id", "Id", firstRow);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Field 'salloc.id' value is empty but should have a value", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataSync))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. Any other date, however old, is
                                                // left to the date checks above.
                                                if (rs.IsDBNull(item.Key) || (rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    {
                                                        if (recordStateCommitted)
                                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Field 'salloc.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Field 'salloc.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataSync))
                                            {
                                                // Uses the same empty test as datecreated: null or
                                                // VariantBlankDate. It is reported under the
                                                // datemodified name with the same warning-or-error
                                                // choice.
                                                if (rs.IsDBNull(item.Key) || (rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    {
                                                        if (recordStateCommitted)
                                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Field 'salloc.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Field 'salloc.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataSync))
                                            {
                                                // State counts as empty when it is null or 0. In
                                                // either case the record's state cannot be "2", so
                                                // recordStateCommitted is false and an empty state
                                                // is always logged as an error, never as a warning.
                                                if (rs.IsDBNull(item.Key) || rs.GetInt16Safe(item.Key) == 0)
                                                {
                                                    {
                                                        if (recordStateCommitted)
                                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Field 'salloc.state' value is empty but should have a value", "id", "Id", firstRow);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Field 'salloc.state' value is empty but should have a value", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataSync))
                                            {
                                                // Account counts as empty when it is null or
                                                // GetStringSafe returns an empty string. Such
                                                // records are also left out of the orphan query for
                                                // al_account further down.
                                                if (rs.IsDBNull(item.Key) || rs.GetStringSafe(item.Key) == "")
                                                {
                                                    {
                                                        if (recordStateCommitted)
                                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Field 'salloc.al_account' value is empty but should have a value", "id", "Id", firstRow);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Field 'salloc.al_account' value is empty but should have a value", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_date":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataSync))
                                            {
                                                // Same empty test as the other date fields, applied
                                                // to al_date. The same column is also in
                                                // validDateFields when the SuspectDateValue rule is
                                                // enabled.
                                                if (rs.IsDBNull(item.Key) || (rs.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    {
                                                        if (recordStateCommitted)
                                                            HealthCheckerFeedback.LogTableWarning("salloc", rs, "Field 'salloc.al_date' value is empty but should have a value", "id", "Id", firstRow);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("salloc", rs, "Field 'salloc.al_date' value is empty but should have a value", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_type":
                                            // The code checks ignore null and report only unknown
                                            // non-null values, as warnings. An empty or null type
                                            // is not reported here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    string fieldValue = rs.GetStringSafe(item.Key);
                                                    // The comparison uses C# string equality, which is
                                                    // ordinal and case-sensitive, so a lower-case "i" is
                                                    // reported as unrecognised. The message lists the
                                                    // seven accepted codes in alphabetical order.
                                                    if (fieldValue != "I" && fieldValue != "C" && fieldValue != "A" && fieldValue != "R" && fieldValue != "D" && fieldValue != "F" && fieldValue != "B")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("salloc", rs, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'salloc." + item.Value + "'. Recognized codes are 'A, B, C, D, F, I, R'", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_val":
                                            // For each numeric range check, zero is never
                                            // reported, because each test requires the value to be
                                            // non-zero before comparing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = -99999999999.00M;
                                                    // The bound is tested by FieldValueIsLess on the
                                                    // reader rather than on fieldValue. fieldValue is
                                                    // used only in the message text. The range runs from
                                                    // minus eleven nines to twelve nines, so
                                                    // 1,000,000,000,000 would trigger the maximum
                                                    // warning below.
                                                    if (fieldValue != 0.00M && rs.FieldValueIsLess(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("salloc", rs, string.Format("Field 'salloc.al_val' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // al_val breaches are logged as warnings, unlike
                                            // al_fval below, which has the same bounds but logs
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 999999999999.00M;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsGreater(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("salloc", rs, string.Format("Field 'salloc.al_val' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_payind":
                                            // Same code pattern as al_type. Only A, B, F and P are
                                            // accepted, compared case-sensitively, and null is
                                            // skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    string fieldValue = rs.GetStringSafe(item.Key);
                                                    if (fieldValue != "A" && fieldValue != "B" && fieldValue != "P" && fieldValue != "F")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("salloc", rs, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'salloc." + item.Value + "'. Recognized codes are 'A, B, F, P'", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_payflag":
                                            // al_payflag has the range -9999 to 99999, and
                                            // breaches are errors. For example, -10000 fails the
                                            // minimum and 100000 fails the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = -9999.00M;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsLess(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_payflag' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 99999.00M;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsGreater(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_payflag' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_fval":
                                            // Same bounds as al_val, but a breach here is logged
                                            // as an error rather than a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = -99999999999.00M;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsLess(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_fval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 999999999999.00M;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsGreater(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_fval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_fdec":
                                            // al_fdec must lie between 0 and 9. For example, -1
                                            // gives the minimum error and 10 gives the maximum
                                            // error, while 0 is skipped by the non-zero guard.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 0;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsLess(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_fdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 9;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsGreater(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_fdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_adjsv":
                                            // al_adjsv goes through three independent checks, so
                                            // one value can produce more than one entry. 5 gives
                                            // only the unrecognised-code warning, 12 gives that
                                            // warning plus the maximum error, -1 gives the warning
                                            // plus the minimum error, and 0 gives nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    // Compared as decimals, so 1.00 and 1 are treated as
                                                    // the same accepted code. Any fraction, such as 1.5,
                                                    // is reported as unrecognised.
                                                    if (fieldValue != 0.00M && fieldValue != 1.00M && fieldValue != 2.00M)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("salloc", rs, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'salloc." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // The 0 to 9 range is wider than the accepted codes 0
                                            // to 2. Values from 3 to 9 therefore trigger only the
                                            // code warning, never a range error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 0;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsLess(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!rs.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValue = rs.GetDecimalSafe(item.Key);
                                                    decimal expectedValue = 9;
                                                    if (fieldValue != 0.00M && rs.FieldValueIsGreater(item.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("salloc", rs, string.Format("Field 'salloc.al_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        //Close recordset
                        rs.Close();
                        // The scan reader is closed before any of the later queries open their own
                        // readers on the same table.
                        rs = null;
                    }

                    // Closes the timing entry opened before the scan. It runs even when the reader
                    // was null or the scan was cancelled part way.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,Summary,Invalid values");
                }

                // The duplicate check is timed as its own section. The timing entries are written
                // when the rule is enabled, even if the inner query is skipped because of
                // cancellation, a pre-migration run or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,Summary,Duplicates");

                    //Get duplicate of Database ID  
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && TableColumns.Contains("id"))
                    {
                        // The query below runs only when the run is not cancelled, is not a
                        // pre-migration check, and the table has an id column.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id returns one row for each repeated value, not one row for
                        // each duplicate record. For example, an id stored on three records
                        // produces a single entry.
                        OleDbDataReader rs = Database.GetDataReader("SELECT id, count(*) FROM salloc GROUP BY id HAVING count(*) > 1", "salloc");
                        if (rs != null)
                        {
                            int count = 0;
                            // This loop does not test for cancellation. Once started, it reads
                            // every duplicated id to the end of the results.
                            while (rs.Read())
                            {
                                // The flag is true for the first row and again after each 100,000
                                // rows, because count is reset to 0 when it reaches 100,000. Rows
                                // 1, 100,001 and 200,001 are therefore logged with true.
                                HealthCheckerFeedback.LogTableError("salloc", rs, "Duplicate values '" + rs.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                count++;
                                if (count == 100000) count = 0;
                            }
                            rs.Close();
                            rs = null;
                        }

                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,Summary,Duplicates");
                }

                // Three independent orphan checks follow, each gated separately on cancellation
                // and on its child column. A missing child column skips only that check and its
                // timing entries.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && TableColumns.Contains("al_account"))
                    {
                        // Each orphan check has its own timing key, which names the parent table.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        //Get all available column names for parent file to use in query generator
                        string[] parentTableColumns = Database.GetAllFieldNames("sname", "salloc");
                        // The join is built only when the parent table has the key column.
                        // Otherwise the section logs its start and end times but reports nothing.
                        if (parentTableColumns.Contains("sn_account"))
                        {
                            // The left outer join keeps every salloc record. IsNull on the parent
                            // key then selects the records with no matching sname row, and the ==
                            // operator gives FoxPro an exact string comparison. Blank accounts are
                            // excluded, so they are reported only as empty by the DataSync check
                            // and never as orphans.
                            OleDbDataReader rs = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM salloc child LEFT OUTER JOIN sname parent on child.al_account == parent.sn_account where IsNull(parent.sn_account) and (child.al_account != \"\") ", "salloc");
                            if (rs != null)
                            {
                                int count = 0;
                                while (rs.Read())
                                {
                                    // Each orphaned record is logged as an error showing its key
                                    // value. The flag is true for the first row and again after
                                    // each 100,000 rows, as in the duplicate check.
                                    HealthCheckerFeedback.LogTableError("salloc", rs, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + rs["al_account"].ToKeyDisplayText() + "'", "id", "Id", (count == 0));
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                rs.Close();
                                rs = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,sname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && TableColumns.Contains("al_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        //Get all available column names for parent file to use in query generator
                        string[] parentTableColumns = Database.GetAllFieldNames("zxchg", "salloc");
                        if (parentTableColumns.Contains("xc_curr"))
                        {
                            // Same join pattern for the currency code against zxchg. Records with
                            // a blank al_fcurr are excluded, so an empty currency is never
                            // reported as an orphan.
                            OleDbDataReader rs = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM salloc child LEFT OUTER JOIN zxchg parent on child.al_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.al_fcurr != \"\") ", "salloc");
                            if (rs != null)
                            {
                                int count = 0;
                                while (rs.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("salloc", rs, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + rs["al_fcurr"].ToKeyDisplayText() + "'", "id", "Id", (count == 0));
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                rs.Close();
                                rs = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,zxchg,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && TableColumns.Contains("al_unique"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,stran,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        //Get all available column names for parent file to use in query generator
                        string[] parentTableColumns = Database.GetAllFieldNames("stran", "salloc");
                        if (parentTableColumns.Contains("id"))
                        {
                            // al_unique is matched numerically against the id of stran. A zero
                            // al_unique is excluded, so only non-zero values with no stran record
                            // are reported.
                            OleDbDataReader rs = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM salloc child LEFT OUTER JOIN stran parent on child.al_unique == parent.id where IsNull(parent.id) and (child.al_unique != 0) ", "salloc");
                            if (rs != null)
                            {
                                int count = 0;
                                while (rs.Read())
                                {
                                    // al_unique is checked only here and in the not-null pass. It
                                    // has no switch case, so its value is never range-checked.
                                    HealthCheckerFeedback.LogTableError("salloc", rs, "Referential integrity issue. No matching record can be found in 'stran' for foreign key '" + rs["al_unique"].ToKeyDisplayText() + "'", "id", "Id", (count == 0));
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                rs.Close();
                                rs = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,stran,Orphans");
                    }
                    // Closes the overall timing entry for the referential-integrity section. It is
                    // written whenever the rule is enabled, even if all three orphan checks were
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,Orphans");
                }
            }
            // Closes the phase opened at the top. It runs whether the table existed or not, and
            // also when any section was cancelled or skipped.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
