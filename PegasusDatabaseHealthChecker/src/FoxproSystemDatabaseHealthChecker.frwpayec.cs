/*
 * Validates the frwpayec table of a Foxpro system database and reports each problem through
 * HealthCheckerFeedback. It first reads the table's field names. From these and the enabled rule
 * types it builds three lists: fields that must not be null, date fields, and fields for per-row
 * checks. It then streams every row once through a reader, checking each list in turn. After that
 * it runs a grouped query to report duplicate ids. A printHeader flag is shared by most messages
 * in the row scan, so only the first logged problem asks for the table header.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region [ Class properties ]



        #endregion

        #region [ frwpayec ]

        /// <summary>
        /// Runs the whole frwpayec check between LogPhaseStart and LogPhaseEnd, so the phase is
        /// closed even when the table does not exist and nothing else runs. Each rule-specific step
        /// is gated by DoCheckRule. The reader steps also stop when the feedback result reports the
        /// process as cancelled.
        /// </summary>
        private void ValidateTable_frwpayec()
        {
            // Start processing Welsh PAYE rate
            HealthCheckerFeedback.LogPhaseStart("Table frwpayec", "frwpayec", "Welsh PAYE rate");

            // Does the frwpayec table exist
            if (Database.DoesTableExist("frwpayec"))
            {
                // Get the frwpayec field names
                string[] fieldNames = Database.GetAllFieldNames("frwpayec");

                // Not null mandatory
                List<string> mandatoryFields = new List<string>();
                // A field is added only when its rule is enabled and the column is present, so a
                // table missing a column never causes a lookup by a name the reader does not have.
                // If no rule is enabled, this list stays empty.
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyRule) && fieldNames.Contains("id"))
                    mandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyRule) && fieldNames.Contains("we_number"))
                    mandatoryFields.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyRule) && fieldNames.Contains("we_intx"))
                    mandatoryFields.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyRule) && fieldNames.Contains("we_cmbw"))
                    mandatoryFields.Add("we_cmbw");

                // Date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The stored ordinal is the field-name index plus one because the query below
                // selects RecNo() as its first column, ahead of *. For example, a datecreated at
                // index 3 in fieldNames is read from reader column 4.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRule) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRule) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Fields to info log
                List<KeyValuePair<int, string>> infoFields = new List<KeyValuePair<int, string>>();
                // Info fields are collected whatever rules are enabled, and the rule checks happen
                // later per row inside the switch. So this list is non-empty whenever any known
                // column exists, and that alone is enough to start the row scan.
                if (fieldNames.Contains("id"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("we_number"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_number") + 1, "we_number"));
                if (fieldNames.Contains("we_intx"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_intx") + 1, "we_intx"));
                if (fieldNames.Contains("we_cmbw"))
                    infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_cmbw") + 1, "we_cmbw"));

                // Validate fields
                if (mandatoryFields.Count > 0 || dateFields.Count > 0 || infoFields.Count > 0)
                {
                    // Start and end times for the invalid-values scan are logged under one key, so
                    // the timing brackets the whole reader loop, including a reader that comes
                    // back null.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayec,Summary,Invalid values");
                    // RecNo() gives the physical record number next to every column, which is
                    // where the +1 offset on the stored ordinals comes from.
                    var oleDbDataReader = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM frwpayec", "frwpayec");
                    // A null reader skips the row scan entirely, but the end time is still logged
                    // after this block.
                    if (oleDbDataReader != null)
                    {
                        // Loop results
                        int logCounter = 0;
                        // Stays true until the first problem logged with it, and every later call
                        // passes false. The header is therefore requested once across the whole
                        // scan, not once per row.
                        bool printHeader = true;
                        int batchCounter = 0;
                        // Holds the last mandatory value read as text. The read happens to find
                        // out whether the provider can convert the value at all; the text itself
                        // is not checked later.
                        string currentValue = string.Empty;

                        // The cancel flag is tested before each Read, so a cancellation stops the
                        // scan at the next row boundary. The reader is then closed below as
                        // normal.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oleDbDataReader.Read())
                        {
                            // Keep track of any null mandatory errors
                            List<string> errorFields = new List<string>();

                            // Check mandatory fields
                            foreach (var mandatoryField in mandatoryFields)
                            {
                                // Reading by column name converts the stored value. A value the
                                // provider cannot represent throws here instead of returning, and
                                // that is how oversized values are found.
                                try
                                {
                                    currentValue = oleDbDataReader[mandatoryField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message means a numeric value was too large to
                                    // convert to Decimal, so a clearer explanation is logged
                                    // instead of the raw provider text. Any other
                                    // InvalidOperationException falls back to logging the raw
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Cannot read value from 'frwpayec.{mandatoryField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", printHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Cannot read value from 'frwpayec.{mandatoryField}'. Reason: {ex.Message}.", "id", "Id", printHeader);

                                    // Recording the field here makes the info checks below skip it
                                    // for this row, so the same unreadable value is not read again
                                    // there.
                                    errorFields.Add(mandatoryField);
                                    printHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged in the same way, but the field
                                    // is not added to errorFields. Its info checks for the row
                                    // still run.
                                    HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Cannot read value from 'frwpayec.{mandatoryField}'. Reason: {ex.Message}.", "id", "Id", printHeader);
                                    printHeader = false;
                                }

                                // The counter advances once per mandatory field read, not once per
                                // row. With all 4 mandatory fields active, a batch message is
                                // logged every 25000 rows (4 × 25000 = 100000 reads).
                                logCounter++;
                                if (logCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    logCounter = 0;
                                }
                            }

                            // Check date fields
                            foreach (var dateField in dateFields)
                            {
                                // Null dates are skipped here. Whether a date is required at all
                                // is decided in the datecreated and datemodified cases below.
                                if (!oleDbDataReader.IsDBNull(dateField.Key))
                                {
                                    // Only years before 1899 are looked at; 1899 and later pass.
                                    if (oleDbDataReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime currentDateTime = oleDbDataReader.GetDateTime(dateField.Key);
                                        // Two tiers: a year of 1752 is logged as an error, while a
                                        // year of 1800 is only a warning. Date messages always
                                        // pass true for the header flag and leave printHeader
                                        // unchanged.
                                        if (currentDateTime.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Invalid date '{currentDateTime.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Suspect date '{currentDateTime.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Is the checking being done on a transential Welsh PAYE rate
                            bool isTransientHR = fieldNames.Contains("state") && oleDbDataReader["state"].ToString() == "2";

                            // Check info fields
                            foreach (var mandatoryField in infoFields)
                            {
                                // Fields that failed to read in the mandatory loop are skipped for
                                // this row. For the other fields, a row whose state reads "2"
                                // (only checked when the column exists) turns the empty-value
                                // errors below into warnings.
                                if (!errorFields.Contains(mandatoryField.Value))
                                {
                                    switch (mandatoryField.Value)
                                    {
                                        case "id":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CoreMandatoryRule))
                                                {
                                                    // && binds tighter than ||, so a null id is always
                                                    // reported, but an id of 0 is reported only when
                                                    // this is not a pre-migration check.
                                                    if (oleDbDataReader.IsDBNull(mandatoryField.Key) || oleDbDataReader.GetDecimalSafe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        if (isTransientHR)
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.id' value is empty but should have a value", "id", "Id", printHeader);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Field 'frwpayec.id' value is empty but should have a value", "id", "Id", printHeader);

                                                        printHeader = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CoreMandatoryRule))
                                                {
                                                    // A date counts as empty if it is null or equals
                                                    // VariantBlankDate. Both datecreated and
                                                    // datemodified use the same test.
                                                    if (oleDbDataReader.IsDBNull(mandatoryField.Key) || oleDbDataReader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                    {
                                                        if (isTransientHR)
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.datecreated' value is empty but should have a value", "id", "Id", printHeader);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Field 'frwpayec.datecreated' value is empty but should have a value", "id", "Id", printHeader);

                                                        printHeader = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CoreMandatoryRule))
                                                {
                                                    if (oleDbDataReader.IsDBNull(mandatoryField.Key) || oleDbDataReader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                    {
                                                        if (isTransientHR)
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.datemodified' value is empty but should have a value", "id", "Id", printHeader);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Field 'frwpayec.datemodified' value is empty but should have a value", "id", "Id", printHeader);

                                                        printHeader = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CoreMandatoryRule))
                                                {
                                                    // State is read as a 16-bit integer, and 0 is
                                                    // treated as empty, the same as null.
                                                    if (oleDbDataReader.IsDBNull(mandatoryField.Key) || oleDbDataReader.GetInt16Safe(mandatoryField.Key) == 0)
                                                    {
                                                        if (isTransientHR)
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.state' value is empty but should have a value", "id", "Id", printHeader);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Field 'frwpayec.state' value is empty but should have a value", "id", "Id", printHeader);

                                                        printHeader = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // we_number is allowed from -9 to 99, and values outside
                                        // it are logged as errors. A value of exactly 0 is never
                                        // range-checked, because of the currentDecimal != 0 guard.
                                        case "we_number":
                                            {
                                                // Should always have a minimum value
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRule))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(mandatoryField.Key))
                                                    {
                                                        decimal currentDecimal = oleDbDataReader.GetDecimalSafe(mandatoryField.Key);
                                                        decimal maxDecimal = Convert.ToDecimal(-9);
                                                        // The bound is named maxDecimal even though it is
                                                        // the minimum here. The comparison itself is done by
                                                        // FieldValueIsLess on the reader column, and
                                                        // currentDecimal is used only for the zero guard and
                                                        // the message. For example, -10 is reported and -9
                                                        // is not.
                                                        if (currentDecimal != 0 && oleDbDataReader.FieldValueIsLess(mandatoryField.Key, maxDecimal))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Field 'frwpayec.we_number' value '{currentDecimal}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", printHeader);
                                                            printHeader = false;
                                                        }
                                                    }
                                                }

                                                // Should always have a maximum value
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRule))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(mandatoryField.Key))
                                                    {
                                                        decimal currentDecimal = oleDbDataReader.GetDecimalSafe(mandatoryField.Key);
                                                        decimal maxDecimal = Convert.ToDecimal(99);
                                                        // For example, a stored 120 is greater than 99 and
                                                        // is logged as an error, while 99 itself passes.
                                                        if (currentDecimal != 0 && oleDbDataReader.FieldValueIsGreater(mandatoryField.Key, maxDecimal))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Field 'frwpayec.we_number' value '{currentDecimal}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", printHeader);
                                                            printHeader = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                        // we_intx uses the range -9999 to 99999, and values
                                        // outside it are logged as warnings rather than errors. A
                                        // value of 0 is skipped, as for we_number.
                                        case "we_intx":
                                            {
                                                // Should have a minimum value
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRule))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(mandatoryField.Key))
                                                    {
                                                        decimal currentDecimal = oleDbDataReader.GetDecimalSafe(mandatoryField.Key);
                                                        decimal maxDecimal = Convert.ToDecimal(-9999);
                                                        // For example, -10000 is below -9999 and produces a
                                                        // warning, while -9999 passes.
                                                        if (currentDecimal != 0 && oleDbDataReader.FieldValueIsLess(mandatoryField.Key, maxDecimal))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.we_intx' value '{currentDecimal}' is less than the expected minimum value '-9999' for this field", "id", "Id", printHeader);
                                                            printHeader = false;
                                                        }
                                                    }
                                                }

                                                // Should have a maximum value
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRule))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(mandatoryField.Key))
                                                    {
                                                        decimal currentDecimal = oleDbDataReader.GetDecimalSafe(mandatoryField.Key);
                                                        decimal maxDecimal = Convert.ToDecimal(99999);
                                                        if (currentDecimal != 0 && oleDbDataReader.FieldValueIsGreater(mandatoryField.Key, maxDecimal))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.we_intx' value '{currentDecimal}' is greater than the expected maximum value '99999' for this field", "id", "Id", printHeader);
                                                            printHeader = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                        // we_cmbw uses the widest range, -999999999 to 9999999999.
                                        // Like we_intx, breaches are logged as warnings.
                                        case "we_cmbw":
                                            {
                                                // Should always have a minimum value
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRule))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(mandatoryField.Key))
                                                    {
                                                        decimal currentDecimal = oleDbDataReader.GetDecimalSafe(mandatoryField.Key);
                                                        decimal maxDecimal = Convert.ToDecimal(-999999999);
                                                        if (currentDecimal != 0 && oleDbDataReader.FieldValueIsLess(mandatoryField.Key, maxDecimal))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.we_cmbw' value '{currentDecimal}' is less than the expected minimum value '-999999999' for this field", "id", "Id", printHeader);
                                                            printHeader = false;
                                                        }
                                                    }
                                                }

                                                // Should always have a maximum value
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRule))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(mandatoryField.Key))
                                                    {
                                                        decimal currentDecimal = oleDbDataReader.GetDecimalSafe(mandatoryField.Key);
                                                        // 9999999999 is larger than int, so the literal is a
                                                        // long, and Convert.ToDecimal takes it without loss.
                                                        // A stored 10000000000 would produce a warning.
                                                        decimal maxDecimal = Convert.ToDecimal(9999999999);
                                                        if (currentDecimal != 0 && oleDbDataReader.FieldValueIsGreater(mandatoryField.Key, maxDecimal))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("frwpayec", oleDbDataReader, $"Field 'frwpayec.we_cmbw' value '{currentDecimal}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", printHeader);
                                                            printHeader = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                    }

                                }
                            }
                        }
                        // Close data reader
                        oleDbDataReader.Close();
                        // The reader is closed once after the loop, whether the loop ended at the
                        // last row or on cancellation.
                        oleDbDataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayec,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateFieldRule))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayec,Summary,Duplicates");
                    // The duplicate query is skipped on cancellation, on a pre-migration check, or
                    // when the table has no id column. The start and end times are still logged
                    // either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id and keeping only groups with a count above 1 returns one
                        // row per repeated id value, not one per duplicate record. An id stored
                        // three times therefore gives a single message.
                        var oleDbDataReader = Database.GetDataReader($"SELECT id, count(*) FROM frwpayec GROUP BY id HAVING count(*) > 1", "frwpayec");
                        if (oleDbDataReader != null)
                        {
                            // Loop results
                            int logCounter = 0;
                            while (oleDbDataReader.Read())
                            {
                                // The header flag is true only when logCounter is 0, which is the
                                // first duplicate row.
                                HealthCheckerFeedback.LogTableError("frwpayec", oleDbDataReader, $"Duplicate values '{oleDbDataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (logCounter == 0));

                                logCounter++;
                                // Resetting to 0 makes the header flag true again on the next row,
                                // so the header is requested again at the start of every further
                                // 100000 duplicate ids.
                                if (logCounter == 100000)
                                    logCounter = 0;
                            }
                            // Close data reader
                            oleDbDataReader.Close();
                            oleDbDataReader = null;
                        }
                    }

                    // Closes the duplicate timing opened above, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayec,Summary,Duplicates");
                }
            }

            // Finished processing frwpayec
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
