using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Tables in the Database
        void ValidateTable_frwpayec()
        {
            // Every phase start is matched by the LogPhaseEnd at the bottom, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table frwpayec", "frwpayec", "Welsh PAYE rate");

            /***********************************/
            /* Check for record invalid values */
            /***********************************/
            if (Database.DoesTableExist("frwpayec"))
            {
                // Column positions come from this array and are later used as ordinals on the
                // SELECT * reader. The field order returned here must therefore match the table's
                // column order, or the wrong column is read.
                string[] columnHeaders = Database.GetAllFieldNames("frwpayec", "");

                List<string> check_length_string_fields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && columnHeaders.Contains("id")) check_length_string_fields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && columnHeaders.Contains("we_number")) check_length_string_fields.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && columnHeaders.Contains("we_intx")) check_length_string_fields.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && columnHeaders.Contains("we_cmbw")) check_length_string_fields.Add("we_cmbw");

                #region check_valid_dates_fields

                List<KeyValuePair<int, string>> check_valid_dates_fields = new List<KeyValuePair<int, string>>();

                // Date validity is only checked on datecreated and datemodified, and only when the
                // ValidDate rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && columnHeaders.Contains("datecreated")) check_valid_dates_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && columnHeaders.Contains("datemodified")) check_valid_dates_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("datemodified"), "datemodified"));
                
                #endregion check_valid_dates_fields

                #region check_not_empty_fields

                List<KeyValuePair<int, string>> check_not_empty_fields = new List<KeyValuePair<int, string>>();
                // This list feeds both the required-field checks and the numeric range checks. It
                // is filled whenever a column exists, whatever the rule settings. Each case below
                // checks its own rule before doing anything.
                if (columnHeaders.Contains("id")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("id"), "id"));
                if (columnHeaders.Contains("datecreated")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("datecreated"), "datecreated"));
                if (columnHeaders.Contains("datemodified")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("datemodified"), "datemodified"));
                if (columnHeaders.Contains("state")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("state"), "state"));
                if (columnHeaders.Contains("we_number")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("we_number"), "we_number"));
                if (columnHeaders.Contains("we_intx")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("we_intx"), "we_intx"));
                if (columnHeaders.Contains("we_cmbw")) check_not_empty_fields.Add(new KeyValuePair<int, string>(columnHeaders.GetArrayIndex("we_cmbw"), "we_cmbw"));

                #endregion check_not_empty_fields

                // The full table is only read when at least one field check applies. Because the
                // not-empty list fills whenever its columns exist, this pass normally runs.
                if (check_length_string_fields.Count > 0 || check_valid_dates_fields.Count > 0 || check_not_empty_fields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayec,Summary,Invalid values");

                    // A null reader means the query could not be run. The row checks are then
                    // skipped, but the end time is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [frwpayec]", "frwpayec", "");

                    if (reader != null)
                    {
                        int record_count = 0;
                        // The flag is true only until the first finding in this pass is logged,
                        // and is then cleared for good. The date checks pass true on every call
                        // instead.
                        bool first_record_error = true;
                        int tabs = 0;
                        string error_value = string.Empty;

                        // Cancellation is checked before each row. A cancelled run stops part-way,
                        // but it still closes the reader and logs the end time.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            /*******************************/
                            /* Check for too long strings  */
                            /*******************************/
                            List<string> reader_errors = new List<string>();
                            //log error that field cannot be read from, otherwise we just get a green tick on the field for the record.
                            foreach (string string_field in check_length_string_fields)
                            {
                                try
                                {
                                    error_value = reader[string_field].ToString();
                                }
                                catch (InvalidOperationException inoe)
                                {
                                    // This message text is how an overflowing decimal shows up. It
                                    // is reported as a value too large for its field rather than
                                    // with the raw provider text.
                                    if (inoe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwpayec", reader, "Cannot read value from 'frwpayec." + string_field +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", first_record_error);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwpayec", reader, "Cannot read value from 'frwpayec." + string_field + "'. Reason: " + inoe.Message + ".", "id", "Id", first_record_error);
                                    // Only an InvalidOperationException marks the field as
                                    // unreadable for this row. The not-empty and range checks
                                    // below then skip it, so one bad value gives a single message
                                    // instead of a second, misleading one. Any other exception is
                                    // logged but leaves the field in the later checks.
                                    reader_errors.Add(string_field);
                                    first_record_error = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("frwpayec", reader, "Cannot read value from 'frwpayec." + string_field + "'. Reason: " + e.Message + ".", "id", "Id", first_record_error);
                                    first_record_error = false;
                                }

                                // This counter advances once per length-checked field, not once
                                // per row. With three length fields, a batch message appears
                                // roughly every 33,334 rows, and no message appears at all when
                                // the length rule is off.
                                record_count++;
                                if (record_count == 100000)
                                {
                                    tabs++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", tabs));
                                    record_count = 0;
                                }
                            }

                            /************************************************/
                            /* Check for invalid updated and created dates  */
                            /************************************************/
                            foreach (KeyValuePair<int, string> valid_date_field in check_valid_dates_fields)
                            {
                                // Only dates with a year before 1899 are examined further. A year
                                // before 1753 is an error, because SQL Server's datetime type
                                // cannot hold a date earlier than 01/01/1753. Years 1753 to 1898
                                // are only a suspect-date warning.
                                if (!reader.IsDBNull(valid_date_field.Key) && reader.GetDateTime(valid_date_field.Key).Year < 1899)
                                {
                                    DateTime date_value = reader.GetDateTime(valid_date_field.Key);

                                    if (date_value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwpayec", reader,
                                            "Invalid date '" + date_value.ToString("dd/MM/yyyy") + "' in field '" + valid_date_field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader,
                                            "Suspect date '" + date_value.ToString("dd/MM/yyyy") + "' in field '" + valid_date_field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Rows whose state is "2" only downgrade the required-field findings
                            // for id, datecreated, datemodified and state from errors to warnings.
                            // The range checks on we_number, we_intx and we_cmbw ignore this flag
                            // and log the same way for every row.
                            bool skip_validation = (columnHeaders.Contains("state") && reader["state"].ToString() == "2");

                            /*****************************/
                            /* Check for missing values  */
                            /*****************************/
                            foreach (KeyValuePair<int, string> not_empty_field in check_not_empty_fields)
                            {
                                // This skips fields that already failed to read in the length loop
                                // above.
                                if (!reader_errors.Contains(not_empty_field.Value))
                                {
                                    switch (not_empty_field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // && binds tighter than ||, so a NULL id is always
                                                // reported, while an id of 0 is reported only
                                                // outside a pre-migration health check.
                                                if (reader.IsDBNull(not_empty_field.Key) || reader.GetInt32Safe(not_empty_field.Key) == 0 && !this.IsPreMigrationHealthCheck)
                                                {
                                                    if (skip_validation)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader, "Field 'frwpayec.id' value is empty but should have a value", "id", "Id", first_record_error);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayec", reader, "Field 'frwpayec.id' value is empty but should have a value", "id", "Id", first_record_error);

                                                    first_record_error = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // VariantBlankDate counts as empty in the same way
                                                // as NULL.
                                                if (reader.IsDBNull(not_empty_field.Key) || reader.GetDateTime(not_empty_field.Key) == VariantBlankDate)
                                                {
                                                    if (skip_validation)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader, "Field 'frwpayec.datecreated' value is empty but should have a value", "id", "Id", first_record_error);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayec", reader, "Field 'frwpayec.datecreated' value is empty but should have a value", "id", "Id", first_record_error);

                                                    first_record_error = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                if (reader.IsDBNull(not_empty_field.Key) || reader.GetDateTime(not_empty_field.Key) == VariantBlankDate)
                                                {
                                                    if (skip_validation)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader, "Field 'frwpayec.datemodified' value is empty but should have a value", "id", "Id", first_record_error);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayec", reader, "Field 'frwpayec.datemodified' value is empty but should have a value", "id", "Id", first_record_error);

                                                    first_record_error = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A state of 0 is treated as missing, just like
                                                // NULL.
                                                if (reader.IsDBNull(not_empty_field.Key) || reader.GetInt16Safe(not_empty_field.Key) == 0)
                                                {
                                                    if (skip_validation)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader, "Field 'frwpayec.state' value is empty but should have a value", "id", "Id", first_record_error);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayec", reader, "Field 'frwpayec.state' value is empty but should have a value", "id", "Id", first_record_error);

                                                    first_record_error = false;
                                                }
                                            }
                                            break;

                                        case "we_number":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeErrorValueLess))
                                            {
                                                if (!reader.IsDBNull(not_empty_field.Key))
                                                {
                                                    decimal error_value_less = reader.GetDecimalSafe(not_empty_field.Key);
                                                    // The limits differ per field. we_number is allowed
                                                    // -9 to 99, and breaches are errors. we_intx expects
                                                    // -9999 to 99999 and we_cmbw expects -999999999 to
                                                    // 9999999999, and breaches of those are only
                                                    // warnings.
                                                    decimal min_allowed_error_valueless = Convert.ToDecimal("-9");

                                                    // A value of exactly zero never fails a range check,
                                                    // even when zero lies outside the allowed bounds.
                                                    if (error_value_less != decimal.Zero && reader.FieldValueIsLess(not_empty_field.Key, min_allowed_error_valueless))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwpayec", reader,
                                                            String.Format("Field 'frwpayec.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", error_value_less),
                                                            "id", "Id", first_record_error);
                                                        first_record_error = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeErrorValueGreater))
                                            {
                                                if (!reader.IsDBNull(not_empty_field.Key))
                                                {
                                                    decimal error_value_greater = reader.GetDecimalSafe(not_empty_field.Key);
                                                    decimal max_allowed_error_valuegreater = Convert.ToDecimal("99");

                                                    if (error_value_greater != decimal.Zero && reader.FieldValueIsGreater(not_empty_field.Key, max_allowed_error_valuegreater))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwpayec", reader,
                                                            String.Format("Field 'frwpayec.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", error_value_greater),
                                                            "id", "Id", first_record_error);
                                                        first_record_error = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "we_intx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeErrorValueLess))
                                            {
                                                if (!reader.IsDBNull(not_empty_field.Key))
                                                {
                                                    decimal error_value_less = reader.GetDecimalSafe(not_empty_field.Key);
                                                    decimal min_allowed_error_valueless = Convert.ToDecimal("-9999");

                                                    if (error_value_less != decimal.Zero && reader.FieldValueIsLess(not_empty_field.Key, min_allowed_error_valueless))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader,
                                                            String.Format("Field 'frwpayec.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", error_value_less),
                                                            "id", "Id", first_record_error);
                                                        first_record_error = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeErrorValueGreater))
                                            {
                                                if (!reader.IsDBNull(not_empty_field.Key))
                                                {
                                                    decimal error_value_greater = reader.GetDecimalSafe(not_empty_field.Key);
                                                    decimal max_allowed_error_valuegreater = Convert.ToDecimal("99999");

                                                    if (error_value_greater != decimal.Zero && reader.FieldValueIsGreater(not_empty_field.Key, max_allowed_error_valuegreater))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader,
                                                            String.Format("Field 'frwpayec.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", error_value_greater),
                                                            "id", "Id", first_record_error);
                                                        first_record_error = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "we_cmbw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeErrorValueLess))
                                            {
                                                if (!reader.IsDBNull(not_empty_field.Key))
                                                {
                                                    decimal error_value_less = reader.GetDecimalSafe(not_empty_field.Key);
                                                    decimal min_allowed_error_valueless = Convert.ToDecimal("-999999999");

                                                    if (error_value_less != decimal.Zero && reader.FieldValueIsLess(not_empty_field.Key, min_allowed_error_valueless))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader,
                                                            String.Format("Field 'frwpayec.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", error_value_less),
                                                            "id", "Id", first_record_error);
                                                        first_record_error = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeErrorValueGreater))
                                            {
                                                if (!reader.IsDBNull(not_empty_field.Key))
                                                {
                                                    decimal error_value_greater = reader.GetDecimalSafe(not_empty_field.Key);
                                                    // The upper bound is not the mirror of the lower
                                                    // one. For example, 5000000000 passes here, while
                                                    // -5000000000 fails the lower check.
                                                    decimal max_allowed_error_valuegreater = Convert.ToDecimal("9999999999");

                                                    if (error_value_greater != decimal.Zero && reader.FieldValueIsGreater(not_empty_field.Key, max_allowed_error_valuegreater))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayec", reader,
                                                            String.Format("Field 'frwpayec.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", error_value_greater),
                                                            "id", "Id", first_record_error);
                                                        first_record_error = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens a new one on the
                        // same database.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayec,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    /*******************************/
                    /* Check for duplicate records */
                    /*******************************/
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayec,Summary,Duplicates");

                    // Duplicates are never looked for in a pre-migration check, after
                    // cancellation, or when there is no id column. In those cases only the start
                    // and end times are logged.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck && columnHeaders.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once. A NULL id
                        // appears here once if several rows have NULL ids.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [frwpayec] GROUP BY [id] HAVING count(*) > 1", "frwpayec", "");

                        if (reader != null)
                        {
                            int tabs = 0;
                            // The counter wraps at 100000, so the first-record flag is true for
                            // the first duplicate and again for every 100000th after it.
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("frwpayec", reader, "Duplicate values '" + reader.GetExpression("id") +
                                    "' found in 'id'. This should be unique.", "id", "Id", (tabs == 0));
                                tabs++;
                                if (tabs == 100000) tabs = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayec,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
