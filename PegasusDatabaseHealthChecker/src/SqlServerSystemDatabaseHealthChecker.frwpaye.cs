/*
 * Scans every row of the frwpaye table for values that cannot be read, very old dates, empty
 * required fields and numbers outside fixed ranges, then looks for repeated id values. The table's
 * field names are read once and used to build three lists: fields read as text, date fields to
 * test for age, and key fields to validate. These lists are built only from fields that exist, so
 * the row loop never asks for an absent column. One reader streams the whole table and is closed
 * before the grouped duplicate query opens a second one. The phase start and end messages are
 * logged whether or not the table exists.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Class that checks the integrity of a Pegasus Opera 3 SQL SE System database.
    /// </summary>
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one logged phase. Each check is gated by DoCheckRule, so a rule that is switched
        /// off removes its fields from the scan rather than just muting its messages.
        /// </summary>
        private void ValidateTable_frwpaye()
        {
            // Health check Phase
            HealthCheckerFeedback.LogPhaseStart("Table frwpaye", "frwpaye", "PAYE Rates");

            // When the table is missing, every check is skipped and control goes straight to
            // LogPhaseEnd, so the phase start and end messages stay paired.
            if (Database.DoesTableExist("frwpaye"))
            {
                // The field name array drives every later choice. A position in it is also used as
                // a column ordinal for the SELECT * reader, so this order must match the reader's
                // column order.
                string[]  tableFields = Database.GetAllFieldNames("frwpaye", "");

                // Get list of fields that the rules apply to.
                List<string> DefaultZeroFields = new List<string>();
                // The rule is tested again for each field, and a field is added only if it exists.
                // The row loop can then read these by name without failing on a missing column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMigratedFieldsDefaultZero) && tableFields.Contains("id"))
                    DefaultZeroFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMigratedFieldsDefaultZero) && tableFields.Contains("we_number"))
                    DefaultZeroFields.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMigratedFieldsDefaultZero) && tableFields.Contains("we_intx"))
                    DefaultZeroFields.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMigratedFieldsDefaultZero) && tableFields.Contains("we_cmbw"))
                    DefaultZeroFields.Add("we_cmbw");

                // Each entry pairs a column ordinal with a field name. The ordinal feeds the typed
                // reader calls (IsDBNull, GetDateTime), and the name is used in the messages.
                List<KeyValuePair<int, string>> ZeroDefaultDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMigratedFieldsDefaultZeroDate) && tableFields.Contains("datecreated"))
                    ZeroDefaultDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMigratedFieldsDefaultZeroDate) && tableFields.Contains("datemodified"))
                    ZeroDefaultDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                // Key Fields (used for displaying more information when errors are found).
                List<KeyValuePair<int, string>> KeyFields = new List<KeyValuePair<int, string>>();
                // Every existing key field is listed here whatever the rules say. The rule for
                // each field is checked later inside its switch case, so a field with no active
                // rule is visited but logs nothing.
                if (tableFields.Contains("id"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("we_number"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("we_number"), "we_number"));
                if (tableFields.Contains("we_intx"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("we_intx"), "we_intx"));
                if (tableFields.Contains("we_cmbw"))
                    KeyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("we_cmbw"), "we_cmbw"));


                // The table scan runs only when some field is present to test. With none present,
                // the reader is never opened and no timing entry is logged for this step.
                if (DefaultZeroFields.Count > 0 || ZeroDefaultDateFields.Count > 0 || KeyFields.Count > 0)
                {
                    // Health check Phase
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Health check logging
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpaye,Summary,Invalid values");

                    // GetDataReader can return null, and the null check below handles that. The
                    // scan is then skipped, but its end time is still logged so the timing pair
                    // stays complete.
                    SqlDataReader myTableReader = Database.GetDataReader("SELECT * FROM [frwpaye]", "frwpaye", "");
                    if (myTableReader != null)
                    {
                        // Number of records read from file.
                        int recordCount = 0;
                        // This flag is shared across all rows and all checks in the scan. It stays
                        // true until the first issue is logged here, then stays false for the rest
                        // of the table.
                        bool firstFieldError = true;
                        int batchCount = 0;
                        string stringFieldValue = string.Empty;

                        // Cancellation is tested before each row is read. A cancelled run stops
                        // after the current row, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && myTableReader.Read())
                        {
                            // Keep track of erroneous fields that were read
                            // erroneously from the current record.
                            List<string> erroneousFields = new List<string>();

                            // Get Erroneously stored Zero(0) and Empty Character ('') values in fields that are default zero.
                            foreach (string sField in DefaultZeroFields)
                            {
                                // Reading a value through the indexer makes the provider convert
                                // it. A stored number too large for a .NET decimal then throws
                                // here instead of in a later check.
                                try
                                {
                                    stringFieldValue = myTableReader[sField].ToString();
                                }
                                catch (InvalidOperationException invOpException)
                                {
                                    // The message prefix separates a decimal overflow from other
                                    // read failures, so the log can give a clearer reason for the
                                    // usual case.
                                    if (invOpException.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Cannot read value from 'frwpaye." + sField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFieldError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Cannot read value from 'frwpaye." + sField + "'. Reason: " + invOpException.Message + ".", "id", "Id", firstFieldError);
                                    }
                                    // Add field to list of erroneous fields.
                                    erroneousFields.Add(sField);
                                    // The field is recorded as unreadable for this row, so the
                                    // key-field switch below skips it rather than reading it again
                                    // and throwing outside this try block.
                                    firstFieldError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // erroneousFields. The key-field checks below will still try
                                    // to read it on this row.
                                    HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Cannot read value from 'frwpaye." + sField + "'. Reason: " + ex.Message + ".", "id", "Id", firstFieldError);
                                    firstFieldError = false;
                                }
                                // This counter goes up once for each field in DefaultZeroFields on
                                // each row. With four such fields, a batch message comes after
                                // every 25000 rows, and the counter then restarts at zero.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCount = 0;
                                }
                            }

                            // Get Erroneously stored ZERO default dates.
                            foreach (KeyValuePair<int, string> kvp in ZeroDefaultDateFields)
                            {
                                // Check if not null.
                                if (!myTableReader.IsDBNull(kvp.Key))
                                {
                                    // Check if dates set to pre 1899 which is common in Pegasus 32 for Zero dates.
                                    if (myTableReader.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        // Dates before 1899 are sorted into two groups. For
                                        // example, 1700 is logged as an error, 1850 is logged as a
                                        // warning, and any date from 1899 on is not logged.
                                        DateTime errorDate = myTableReader.GetDateTime(kvp.Key);

                                        // 1753 is the earliest year the SQL Server datetime type
                                        // accepts, so an earlier value is treated as a hard error
                                        // and a later one only as a suspect date.
                                        if (errorDate.Year < 1753)
                                        {
                                            // Check against minimum date anomaly that SQL Server allows.
                                            HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Invalid date '" + errorDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // Check if date less that acceptable 50/50 year cutoff
                                            HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, "Suspect date '" + errorDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }


                            // Check if DRAFT record.
                            bool isDraft = tableFields.Contains("state") && myTableReader["state"].ToString() == "2";

                            // Get Field values to help in error identification.
                            foreach (var kvp in KeyFields)
                            {
                                // A field that failed to read in the text-read pass above is not
                                // validated again on the same row.
                                if (!erroneousFields.Contains(kvp.Value))
                                {
                                    // Get field values and validate.
                                    switch (kvp.Value)
                                    {
                                        // For id, date and state, a draft row turns the
                                        // empty-value error into a warning. The message text and
                                        // arguments are otherwise the same.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValuesInFields))
                                            {
                                                // Because && binds tighter than ||, a NULL id is
                                                // always flagged, while a zero id is flagged only
                                                // when this is not a pre-migration check.
                                                if (myTableReader.IsDBNull(kvp.Key) || myTableReader.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, "Field 'frwpaye.id' value is empty but should have a value", "id", "Id", firstFieldError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Field 'frwpaye.id' value is empty but should have a value", "id", "Id", firstFieldError);

                                                    // After the first issue is logged, the shared flag
                                                    // is cleared so that later messages in this scan
                                                    // pass false.
                                                    firstFieldError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValuesInFields))
                                            {
                                                // A date counts as empty when it is NULL or equal to
                                                // VariantBlankDate. Any other date, however old,
                                                // passes this test and is covered only by the year
                                                // checks above.
                                                if (myTableReader.IsDBNull(kvp.Key) || myTableReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, "Field 'frwpaye.datecreated' value is empty but should have a value", "id", "Id", firstFieldError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Field 'frwpaye.datecreated' value is empty but should have a value", "id", "Id", firstFieldError);

                                                    firstFieldError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValuesInFields))
                                            {
                                                // This uses the same empty-date test as datecreated,
                                                // applied to the datemodified column.
                                                if (myTableReader.IsDBNull(kvp.Key) || myTableReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, "Field 'frwpaye.datemodified' value is empty but should have a value", "id", "Id", firstFieldError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Field 'frwpaye.datemodified' value is empty but should have a value", "id", "Id", firstFieldError);

                                                    firstFieldError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValuesInFields))
                                            {
                                                // A state of NULL or zero counts as empty. State 2
                                                // marks a draft, and isDraft was computed from the
                                                // same column before this switch.
                                                if (myTableReader.IsDBNull(kvp.Key) || myTableReader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, "Field 'frwpaye.state' value is empty but should have a value", "id", "Id", firstFieldError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, "Field 'frwpaye.state' value is empty but should have a value", "id", "Id", firstFieldError);

                                                    firstFieldError = false;
                                                }
                                            }
                                            break;

                                        case "we_number":
                                            // The lower and upper bounds are gated by separate
                                            // rules, so either can be turned off alone. For
                                            // example, -10 is flagged below and 100 above. Zero
                                            // passes before the comparison runs.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberFieldsForMaximumNegativeValues))
                                            {
                                                // Check if value is not NULL.
                                                if (!myTableReader.IsDBNull(kvp.Key))
                                                {
                                                    // Get value.
                                                    decimal fieldValue = myTableReader.GetDecimalSafe(kvp.Key);
                                                    // FieldValueIsLess is given the column ordinal, not
                                                    // fieldValue, so the test is done on the reader's
                                                    // own value. fieldValue is used only for the
                                                    // message.
                                                    decimal lowerLimit = (decimal)-9;
                                                    // Check if value less than expected.
                                                    if (fieldValue != decimal.Zero && myTableReader.FieldValueIsLess(kvp.Key, lowerLimit))
                                                    {
                                                        // Report erroneous value.
                                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, string.Format("Field 'frwpaye.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", firstFieldError);
                                                        firstFieldError = false;
                                                    }
                                                }
                                            }
                                            // NULL is tested again here because this block runs on
                                            // its own whenever its rule is active, even when the
                                            // lower-bound rule is off.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberFieldsForMaximumPositiveValues))
                                            {
                                                // Check if value is not NULL.
                                                if (!myTableReader.IsDBNull(kvp.Key))
                                                {
                                                    // Get value.
                                                    decimal fieldValue = myTableReader.GetDecimalSafe(kvp.Key);
                                                    decimal upperLimit = (decimal)99;
                                                    // Check if value Greater than expected.
                                                    if (fieldValue != decimal.Zero && myTableReader.FieldValueIsGreater(kvp.Key, upperLimit))
                                                    {
                                                        // Report erroneous value.
                                                        HealthCheckerFeedback.LogTableError("frwpaye", myTableReader, string.Format("Field 'frwpaye.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", firstFieldError);
                                                        firstFieldError = false;
                                                    }
                                                }
                                            }
                                            // Out-of-range we_number values are logged as errors,
                                            // while the we_intx and we_cmbw cases below log them
                                            // only as warnings.
                                            break;

                                        case "we_intx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberFieldsForMaximumNegativeValues))
                                            {
                                                // Check if value is not NULL.
                                                if (!myTableReader.IsDBNull(kvp.Key))
                                                {
                                                    // Get value.
                                                    decimal fieldValue = myTableReader.GetDecimalSafe(kvp.Key);
                                                    // For example, -10000 gives a warning, -9999 does
                                                    // not, and 99999 is the highest value that passes
                                                    // the upper check below.
                                                    decimal lowerLimit = (decimal)-9999;
                                                    // Check if value less than expected.
                                                    if (fieldValue != decimal.Zero && myTableReader.FieldValueIsLess(kvp.Key, lowerLimit))
                                                    {
                                                        // Report erroneous value.
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, string.Format("Field 'frwpaye.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Id", firstFieldError);
                                                        firstFieldError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberFieldsForMaximumPositiveValues))
                                            {
                                                // Check if value is not NULL.
                                                if (!myTableReader.IsDBNull(kvp.Key))
                                                {
                                                    // Get value.
                                                    decimal fieldValue = myTableReader.GetDecimalSafe(kvp.Key);
                                                    // For example, 100000 exceeds this limit and is
                                                    // logged as a warning rather than an error.
                                                    decimal upperLimit = (decimal)99999;
                                                    // Check if value Greater than expected.
                                                    if (fieldValue != decimal.Zero && myTableReader.FieldValueIsGreater(kvp.Key, upperLimit))
                                                    {
                                                        // Report erroneous value.
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, string.Format("Field 'frwpaye.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Id", firstFieldError);
                                                        firstFieldError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "we_cmbw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberFieldsForMaximumNegativeValues))
                                            {
                                                // Check if value is not NULL.
                                                if (!myTableReader.IsDBNull(kvp.Key))
                                                {
                                                    // Get value.
                                                    decimal fieldValue = myTableReader.GetDecimalSafe(kvp.Key);
                                                    // These bounds are not symmetric. The lowest allowed
                                                    // value has nine digits, while the highest allowed
                                                    // value on the positive side has ten.
                                                    decimal lowerLimit = (decimal)-999999999;
                                                    // Check if value less than expected.
                                                    if (fieldValue != decimal.Zero && myTableReader.FieldValueIsLess(kvp.Key, lowerLimit))
                                                    {
                                                        // Report erroneous value.
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, string.Format("Field 'frwpaye.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Id", firstFieldError);
                                                        firstFieldError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberFieldsForMaximumPositiveValues))
                                            {
                                                // Check if value is not NULL.
                                                if (!myTableReader.IsDBNull(kvp.Key))
                                                {
                                                    // Get value.
                                                    decimal fieldValue = myTableReader.GetDecimalSafe(kvp.Key);
                                                    // The literal is too large for an int, so it is a
                                                    // long before the cast to decimal. This is why it
                                                    // compiles without a suffix.
                                                    decimal upperLimit = (decimal)9999999999;
                                                    // Check if value Greater than expected.
                                                    if (fieldValue != decimal.Zero && myTableReader.FieldValueIsGreater(kvp.Key, upperLimit))
                                                    {
                                                        // Report erroneous value.
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", myTableReader, string.Format("Field 'frwpaye.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Id", firstFieldError);
                                                        firstFieldError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed only after the loop, including after a
                        // cancellation. This releases it before the duplicate query below opens
                        // another reader.
                        myTableReader.Close();
                        myTableReader= null;
                    }

                    // This end time is logged even when the reader was null, so it always pairs
                    // with the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpaye,Summary,Invalid values");
                }

                /////////////////////////////////////////////////////////////////////////////////////
                // Check Duplicate Keys / Primary Keys.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateKeysInPrimaryIndex))
                {
                    // Health check logging
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpaye,Summary,Duplicates");

                    // The duplicate search is skipped if the run was cancelled, if this is a
                    // pre-migration check, or if there is no id column. The start and end times
                    // are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        // Health check Phase
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, with its
                        // count. NULL ids are grouped together, so several NULLs also show up as
                        // one row.
                        SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [frwpaye] GROUP BY [id] HAVING count(*) > 1", "frwpaye", "");
                        if (duplicateReader != null)
                        {
                            int rowCount = 0;
                            while (duplicateReader.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after every 100000 rows, since rowCount wraps to zero there.
                                HealthCheckerFeedback.LogTableError("frwpaye", duplicateReader, "Duplicate values '" +
                                    duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000)
                                    rowCount = 0;
                            }
                            // The reader is closed here, after all duplicate rows have been read.
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }

                    // The end time is logged inside the rule block, so it pairs with the start
                    // time even when the search itself was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpaye,Summary,Duplicates");
                }
            }

            // Health check Phase [END]
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
