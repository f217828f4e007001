/*
 * Runs the health check for the sterms table, whose phase is labelled Terms Profiles (SL), in one
 * method that reports each problem through HealthCheckerFeedback. It reads the table's field names
 * and builds three lists of fields to check, keyed by name or by reader column. It then reads
 * every row once, looking for unreadable values, very old dates, empty values and out-of-range or
 * unrecognized numbers. After that it queries for duplicate id values and for rows whose
 * sr_account has no match in sname. Each check is gated by DoCheckRule for its rule type, and the
 * shared Result.ProcessCancelled flag is tested before each row and before the later queries; the
 * phase is closed with LogPhaseEnd both on the missing-table return and at the normal end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs three stages in a fixed order: the row-by-row value scan, the duplicate id query
        /// and the orphan query against sname. The first two stages, and the sname part of the
        /// third, are wrapped in a LogStartTime and LogEndTime pair that use the same text key.
        /// </summary>
        private void ValidateTable_sterms()
        {
            // Opens the phase that every later LogPhaseMessage, LogTableError and LogTableWarning
            // in this method belongs to; both exits below call LogPhaseEnd to close it.
            HealthCheckerFeedback.LogPhaseStart("Table sterms", "sterms", "Terms Profiles (SL)");

            // A missing table is not reported as a problem: the phase is closed and nothing else
            // runs.
            if (!this.Database.DoesTableExist("sterms"))
            {
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // Every field is tested with Contains before it is added to a list, so a column this
            // company's table lacks is simply not checked. The order of these names is also used
            // below to work out reader ordinals.
            string[] fields = this.Database.GetAllFieldNames("sterms");
            // Field names read by name in the row loop; a field that fails to read is recorded so
            // that the later checks skip it for that row.
            List<string> required_fields_with_value          = new List<string>();
            // Pairs of (reader ordinal, field name) for date fields checked for very old dates.
            // The ordinal is the field's index plus one because the row query puts recno in column
            // 0, so a field at index 0 of the name array is read from column 1.
            List<KeyValuePair<int, string>> required_fields_with_date_value = new List<KeyValuePair<int, string>>();
            // Pairs of (reader ordinal, field name) handed to the per-field switch below; the
            // switch has no default case, so a name added here without its own case gets no check.
            List<KeyValuePair<int, string>> fields_validation = new List<KeyValuePair<int, string>>();

            //field where values may not be empty depending on 'state' value
            //or wrong value
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("id")) { required_fields_with_value.Add("id"); }
            // These fields are only read and turned into text, to catch values the provider cannot
            // read; no emptiness test is applied to them in that loop.
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_ovdisc")) { required_fields_with_value.Add("sr_ovdisc"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_set1day")) { required_fields_with_value.Add("sr_set1day"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_set1pct")) { required_fields_with_value.Add("sr_set1pct"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_set2day")) { required_fields_with_value.Add("sr_set2day"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_set2pct")) { required_fields_with_value.Add("sr_set2pct"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_debtmin")) { required_fields_with_value.Add("sr_debtmin"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_termtyp")) { required_fields_with_value.Add("sr_termtyp"); }
            if (DoCheckRule(HealthCheckerRuleTypes.IsRequired) && fields.Contains("sr_termday")) { required_fields_with_value.Add("sr_termday"); }

            //any field where 0, empty but is acceptable on new record
            if (DoCheckRule(HealthCheckerRuleTypes.ZeroOrNullIsAcceptableOnNewRecord) && fields.Contains("datecreated")) { required_fields_with_date_value.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated")); }
            // Only non-null dates are examined through this list, and only for years before 1899.
            if (DoCheckRule(HealthCheckerRuleTypes.ZeroOrNullIsAcceptableOnNewRecord) && fields.Contains("datemodified")) { required_fields_with_date_value.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified")); }
            if (DoCheckRule(HealthCheckerRuleTypes.ZeroOrNullIsAcceptableOnNewRecord) && fields.Contains("sr_lastupd")) { required_fields_with_date_value.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_lastupd") + 1, "sr_lastupd")); }

            //any field to be validated for invalid, suspect values
            if (fields.Contains("id")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id")); }
            // These entries are added with no rule check; the rule for each field is tested inside
            // its switch case instead, so turning a rule off suppresses the message for that
            // field, not its place in this list.
            if (fields.Contains("datecreated")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated")); }
            if (fields.Contains("datemodified")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified")); }
            if (fields.Contains("state")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state")); }
            if (fields.Contains("sr_ovdisc")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_ovdisc") + 1, "sr_ovdisc")); }
            if (fields.Contains("sr_set1day")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_set1day") + 1, "sr_set1day")); }
            if (fields.Contains("sr_set1pct")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_set1pct") + 1, "sr_set1pct")); }
            if (fields.Contains("sr_set2day")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_set2day") + 1, "sr_set2day")); }
            if (fields.Contains("sr_set2pct")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_set2pct") + 1, "sr_set2pct")); }
            if (fields.Contains("sr_debtmin")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_debtmin") + 1, "sr_debtmin")); }
            if (fields.Contains("sr_termtyp")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_termtyp") + 1, "sr_termtyp")); }
            if (fields.Contains("sr_termday")) { fields_validation.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sr_termday") + 1, "sr_termday")); }

            // The full-table read is skipped only when none of the listed columns exist in the
            // table.
            if (required_fields_with_value.Count > 0 ||
                required_fields_with_date_value.Count > 0 ||
                fields_validation.Count > 0)
            {
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table.sterms,Summary,Invalid values");

                // RecNo() is selected as column 0, which is why every ordinal above is the
                // name-array index plus one; the loop relies on SELECT * returning columns in the
                // order GetAllFieldNames gave them.
                var reader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM sterms", "sterms");

                // A null reader means there is nothing to scan; the timing entry is still closed
                // below.
                if (reader != null)
                {
                    // Counts field reads, not rows: it rises once per required field per row and
                    // triggers a batch message at 100000, then resets. With all nine required
                    // fields present, the first batch message comes on row 11112, because 11111
                    // rows give 99999 reads and the next read makes 100000.
                    int progressMessageCounter = 0;
                    // Passed to each logging call so that only the first issue of this scan
                    // carries the header; it is set false after the first error or warning. The
                    // date checks pass true instead and leave it unchanged.
                    bool showHeaderMessage = true;
                    int batchCounter = 0;

                    // Holds the last value read only so that the read actually happens; its
                    // content is never examined.
                    string fieldValue = string.Empty;

                    // Cancellation is tested before each row, so a cancelled run stops between
                    // rows and still reaches the reader Close and the LogEndTime below.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                    {
                        // Per-row list of fields that could not be read. It is consulted before
                        // the validation switch so that an unreadable value does not also produce
                        // misleading empty or range messages.
                        List<string> errorFields = new List<string>();

                        //starting with field_specific validation to avoid later wrong messages if data not readable
                        foreach (var field in required_fields_with_value)
                        {
                            //store and error
                            try
                            {
                                // Reading by name and converting to text makes the provider decode
                                // the value, and that decoding is where unreadable data throws.
                                fieldValue = reader[field].ToString();
                            }
                            catch (InvalidOperationException io_e)
                            {
                                // The provider's decimal-overflow message is matched by its text
                                // prefix so that a plainer explanation (value too large for the
                                // field) can be logged; any other InvalidOperationException has
                                // its own message appended.
                                if (io_e.Message.StartsWith("The provider could not determine the Decimal value"))
                                {
                                    HealthCheckerFeedback.LogTableError("sterms", reader, "Cannot read value from '" + "sterms." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showHeaderMessage);
                                }
                                else
                                {
                                    HealthCheckerFeedback.LogTableError("sterms", reader, "Cannot read value from '" + "sterms." + field + "'. Reason: " + io_e.Message + ".", "id", "Id", showHeaderMessage);
                                }

                                // Recording the field here makes the switch below skip it for this
                                // row only; the next row starts with an empty list.
                                errorFields.Add(field);
                                showHeaderMessage = false;
                            }
                            catch (Exception e)
                            {
                                // Any other failure is handled the same way: it is logged as an
                                // error with its message and excluded from the validation checks
                                // for this row.
                                HealthCheckerFeedback.LogTableError("sterms", reader, "Cannot read value from '" + "sterms." + field + "'. Reason: " + e.Message + ".", "id", "Id", showHeaderMessage);
                                errorFields.Add(field);
                                showHeaderMessage = false;
                            }

                            progressMessageCounter++;
                            if (progressMessageCounter == 100000)
                            {
                                // Batch numbers run 1, 2, 3 and so on across the whole scan and
                                // are never reset.
                                batchCounter++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                progressMessageCounter = 0;
                            }
                        }

                        // These date checks read by ordinal and do not consult errorFields; none
                        // of the date fields is in the required list, so none of them can appear
                        // there anyway.
                        foreach (var field in required_fields_with_date_value)
                        {
                            // Null dates are skipped here; whether datecreated and datemodified
                            // are empty is judged in the switch instead.
                            if (!reader.IsDBNull(field.Key))
                            {
                                // Two thresholds apply: a year before 1753 is logged as an error,
                                // a year from 1753 to 1898 as a warning, and 1899 or later passes.
                                // For example 15/06/1600 gives an error, 15/06/1850 a warning and
                                // 01/01/1899 nothing.
                                if (reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // The date is read again into a local so that the two
                                    // comparisons and the dd/MM/yyyy text in the messages use one
                                    // value.
                                    DateTime date_value = reader.GetDateTime(field.Key);
                                    if (date_value.Year < 1753)
                                    {
                                        // Both date messages pass true for the header flag and do
                                        // not clear showHeaderMessage, so they do not change the
                                        // header state of the other checks.
                                        HealthCheckerFeedback.LogTableError("sterms", reader, "Invalid date '" + date_value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("sterms", reader, "Suspect date '" + date_value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                        }

                        //check for dependencies
                        var date_cleared = fields.Contains("state") ? reader["state"].ToString() == "2" : false;

                        // date_cleared, computed just above from the text of state being "2",
                        // turns the four empty-value errors below into warnings. It is false when
                        // the table has no state column, and it does not affect the range or code
                        // checks.
                        foreach (var field in fields_validation)
                        {
                            // Fields whose read failed in the required loop are skipped for this
                            // row.
                            if (!errorFields.Contains(field.Value))
                            {
                                //basic value input checks
                                switch (field.Value)
                                {
                                    case "id":                
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues)) 
                                        {
                                            // && binds tighter than ||, so a null id is reported
                                            // in every run, while a zero id is reported only when
                                            // this is not a pre-migration check.
                                            if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // Each empty-value case follows this pattern: a
                                                // warning when state is 2, an error otherwise, and
                                                // in both cases the header flag is cleared.
                                                if (date_cleared) { HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.id' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                else
                                                { HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.id' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                showHeaderMessage = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":                
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues)) 
                                        {
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate; the short-circuit means
                                            // GetDateTime is never called on a null value.
                                            if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (date_cleared) { HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.datecreated' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                else
                                                { HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.datecreated' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                showHeaderMessage = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":                
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues)) 
                                        {
                                            // Same test and severity rule as datecreated.
                                            if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (date_cleared) { HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.datemodified' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                else
                                                { HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.datemodified' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                showHeaderMessage = false;
                                            }
                                        }
                                        break;
                                    case "state":                
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues)) 
                                        {
                                            // Null or zero counts as an empty state. Because
                                            // date_cleared needs state to read as "2", an empty
                                            // state always takes the error branch here.
                                            if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (date_cleared) { HealthCheckerFeedback.LogTableWarning("sterms", reader, "Field 'sterms.state' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                else
                                                { HealthCheckerFeedback.LogTableError("sterms", reader, "Field 'sterms.state' value is empty but should have a value", "id", "Id", showHeaderMessage); }
                                                showHeaderMessage = false;
                                            }
                                        }
                                        break;
                                    // sr_ovdisc is expected between -9999 and 99999 and is
                                    // reported only as warnings. Every range check has the same
                                    // shape: skip nulls, skip zero, then compare with the bound
                                    // through FieldValueIsLess or FieldValueIsGreater. For example
                                    // -10000 warns, 0 is never reported and 100000 warns.
                                    case "sr_ovdisc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-9999);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, string.Format("Field 'sterms.sr_ovdisc' value '{0}' is less than the expected minimum value '-9999' for this field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        // The positive check runs independently of the negative
                                        // one, so with both rules on a value is tested against
                                        // both bounds.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(99999);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, string.Format("Field 'sterms.sr_ovdisc' value '{0}' is greater than the expected maximum value '99999' for this field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // sr_set1day is allowed between -9 and 99 and breaches are
                                    // logged as errors: -12 gives a below-minimum error, 100 an
                                    // above-maximum error and 45 nothing.
                                    case "sr_set1day":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-9);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_set1day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(99);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_set1day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // sr_set1pct shares the sr_ovdisc bounds of -9999 to 99999 and
                                    // is likewise reported as warnings rather than errors.
                                    case "sr_set1pct":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-9999);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, string.Format("Field 'sterms.sr_set1pct' value '{0}' is less than the expected minimum value '-9999' for this field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(99999);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, string.Format("Field 'sterms.sr_set1pct' value '{0}' is greater than the expected maximum value '99999' for this field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds and error severity as sr_set1day.
                                    case "sr_set2day":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-9);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_set2day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(99);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_set2day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds and warning severity as sr_set1pct.
                                    case "sr_set2pct":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-9999);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, string.Format("Field 'sterms.sr_set2pct' value '{0}' is less than the expected minimum value '-9999' for this field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(99999);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, string.Format("Field 'sterms.sr_set2pct' value '{0}' is greater than the expected maximum value '99999' for this field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // sr_debtmin is allowed between -999 and 9999 and breaches are
                                    // errors; for example 12000 gives an above-maximum error.
                                    case "sr_debtmin":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-999);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_debtmin' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(9999);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_debtmin' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // sr_termtyp gets two independent checks that can both fire:
                                    // the code list 1, 2, 3 (warning) and the stored range 0 to 9
                                    // (error). The code check has no zero exception, so 0 gives
                                    // only the code warning, 5 gives only the code warning, 12
                                    // gives a warning plus an above-maximum error, and -1 a
                                    // warning plus a below-minimum error.
                                    case "sr_termtyp":                
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation)) 
                                        {
                                            //Recognized codes = 1,2,3.  Warning displayed for unrecognized codes. 
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var code_value = reader.GetDecimalSafe(field.Key);
                                                if ( code_value != 1 &&
                                                         code_value != 2 &&
                                                         code_value != 3)
                                                {
                                                    // The list of codes in the message text is fixed and
                                                    // has to be kept in step with the comparison above.
                                                    HealthCheckerFeedback.LogTableWarning("sterms", reader, "Unrecognized code '" + code_value.ToKeyDisplayText() + "' in field 'sterms." + field.Value + "'. Recognized codes are '" + "1, 2, 3" + "'" , "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(0);
                                                // Because zero is excluded before the comparison, a
                                                // minimum of 0 here catches only negative values.
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_termtyp' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(9);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_termtyp' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                    // sr_termday is allowed between -99 and 999 and breaches are
                                    // errors; for example 1000 gives an above-maximum error.
                                    case "sr_termday":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNegativeValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var min_value = new decimal(-99);
                                                if (actual_value != 0 && reader.FieldValueIsLess(field.Key, min_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_termday' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForPositiveValues))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var actual_value = reader.GetDecimalSafe(field.Key);
                                                var max_value = new decimal(999);
                                                if (actual_value != 0 && reader.FieldValueIsGreater(field.Key, max_value))
                                                {
                                                    HealthCheckerFeedback.LogTableError("sterms", reader, string.Format("Field 'sterms.sr_termday' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actual_value), "id", "Id", showHeaderMessage);
                                                    showHeaderMessage = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // Reached after the loop ends either at end of data or by cancellation, so the
                    // reader is closed before the duplicate query opens another one.
                    reader.Close();
                    reader = null;
                }
                // Logged even when the reader was null, so the start time logged above always has
                // its matching end.
                HealthCheckerFeedback.LogEndTime("DHC.Table.sterms,Summary,Invalid values");
            }

            // The duplicate timing entry is opened whenever this rule is on, even if the query is
            // then skipped for cancellation, pre-migration mode or a missing id column.
            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.sterms,Summary,Duplicates");

                // Duplicate checking is left out of pre-migration checks, just as a zero id is not
                // reported there.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                {
                    if (fields.Contains("id"))
                    {
                        string recordKey = "id";
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Groups the whole table by id and returns only values held by more than
                        // one row, so one message is logged per duplicated value, not per row.
                        var reader = this.Database.GetDataReader("SELECT " + recordKey + ", count(*) FROM sterms GROUP BY " + recordKey + " HAVING count(*) > 1", "sterms");

                        if (reader != null)
                        {
                            // x makes the first row show the header, then wraps to 0 after 100000
                            // rows, so the header appears again on rows 100001, 200001 and so on.
                            int x = 0;
                            while (reader.Read())
                            {
                                // GetExpression supplies the id from the grouped row for the
                                // message text.
                                HealthCheckerFeedback.LogTableError("sterms", reader, "Duplicate values '" + reader.GetExpression(recordKey) + "' found in '" + recordKey + "'. This should be unique.", "id", "Id", x == 0);
                                x++;
                                if (x == 100000) { x = 0; }
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                }
                HealthCheckerFeedback.LogEndTime("DHC.Table.sterms,Summary,Duplicates");
            }

            if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
            {
                #region sname
                // If sterms lacks sr_account or sr_code, the whole sname block is skipped,
                // including its timing entry.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && 
                    fields.Contains("sr_account") && 
                    fields.Contains("sr_code"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sterms,sname,Orphans");
                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                    // Reads sname's field names so that the join is attempted only when sn_account
                    // exists there.
                    string[] sname = this.Database.GetAllFieldNames("sname", "sterms");
                    if (sname.Contains("sn_account"))
                    {
                        // The join pairs only rows whose sr_code is empty, and the WHERE keeps
                        // unmatched rows that also have an empty sr_code, so the OR reduces to a
                        // non-empty sr_account. For example a row with sr_account A1, an empty
                        // sr_code and no sname row for A1 is reported; a row with a non-empty
                        // sr_code is never reported here, and a row with both fields empty is
                        // ignored.
                        var reader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sterms child LEFT OUTER JOIN sname parent on child.sr_account == parent.sn_account and child.sr_code == \"\" where IsNull(parent.sn_account) and (child.sr_account != \"\" or child.sr_code != \"\") and (child.sr_code == \"\")", "sterms");
                        if (reader != null)
                        {
                            int x = 0;
                            while (reader.Read())
                            {
                                // The foreign key is shown as sr_account|sr_code; given the
                                // query's filter, the sr_code part is always the empty value.
                                HealthCheckerFeedback.LogTableError("sterms", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["sr_account"].ToKeyDisplayText() + "|" + reader["sr_code"].ToKeyDisplayText() + "'", "id", "Id", x == 0);
                                x++;
                                // Same wrap at 100000 as in the duplicate loop, so the header is
                                // repeated once per 100000 orphan rows.
                                if (x == 100000) { x = 0; }
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sterms,sname,Orphans");
                }
                #endregion

                HealthCheckerFeedback.LogEndTime("DHC.Table.sterms,Orphans");
            }

            // Closes the phase opened at the start; the early return for a missing table makes the
            // same call.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
