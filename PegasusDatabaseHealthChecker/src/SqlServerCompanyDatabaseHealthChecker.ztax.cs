/*
 * Validates the ztax table of a SQL Server company database as one phase of the health check,
 * reporting every problem through HealthCheckerFeedback as a table error or warning.
 * ValidateTable_ztax first reads the table's column names and builds lists of the numeric, date
 * and mandatory columns that are present. It then reads the rows one at a time through a single
 * SELECT * reader, applying numeric-readability, date-age, mandatory, code-set and rate-range
 * checks column by column. Separate GROUP BY queries then look for repeated
 * tx_code+tx_ctrytyp+tx_trantyp combinations and repeated id values. Each rule family runs only
 * when DoCheckRule allows it, and the phase is opened and closed even when the table is missing.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region DHC.Tables.Company

        /// <summary>
        /// Returns nothing; callers learn about bad data only through the errors, warnings, phase
        /// messages and timings logged to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_ztax()
        {
            // Column names that the row loop reads by name, only to see whether the provider can
            // convert the stored value at all.
            List<string> numericFields;
            // The date and mandatory lists pair a column's position in allFileFields with its
            // name, and that position is later used as the reader ordinal.
            List<KeyValuePair<int, string>> dateFields;
            List<KeyValuePair<int, string>> mandatoryFields;
            string fieldValue;
            // Stays true until the first error or warning of the invalid-values scan is logged,
            // and is passed as the last argument of the log calls there.
            bool firstFeedback;
            // Set per row: true when the row's state reads as "2", which turns empty-mandatory
            // errors into warnings for that row.
            bool isOnHold;
            // Shared by the row scan (batch progress) and both duplicate queries (first-message
            // flag); each section resets it to 0 before use.
            int count;
            int batchCount;
            SqlDataReader dataReaderDetails;

            // Paired with LogPhaseEnd at the end of the method, which runs whether or not the
            // table exists.
            HealthCheckerFeedback.LogPhaseStart("Table ztax", "ztax", "VAT Rates");

            // When the table is absent, no check runs and the phase is just opened and closed.
            if (Database.DoesTableExist("ztax"))
            {
                // Get a list of all of the fields in the file
                string[] allFileFields = Database.GetAllFieldNames("ztax", "");

                // -------------------------
                // VALIDATION TYPE 1: NUMERIC 
                // -------------------------
                // Populate an array of the numeric fields that exist in this table to manage the validation checks
                numericFields = new List<string>();
                // A numeric column is added only if the Numeric rule is on and the column exists,
                // so a schema without tx_rate2, for example, just leaves it out and the loop never
                // reads it.
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFileFields.Contains("id")) { numericFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFileFields.Contains("tx_rate1")) { numericFields.Add("tx_rate1"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFileFields.Contains("tx_rate2")) { numericFields.Add("tx_rate2"); }

                // -------------------------
                // VALIDATION TYPE 2: DATES 
                // -------------------------
                // Populate an array of the dates fields that exist in this table to manage the validation checks
                dateFields = new List<KeyValuePair<int, string>>();
                // GetArrayIndex gives the column's position in allFileFields; since that number is
                // later passed to IsDBNull and GetDateTime on the SELECT * reader, the order from
                // GetAllFieldNames has to match the table's column order.
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && allFileFields.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && allFileFields.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && allFileFields.Contains("tx_rate1dy")) { dateFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_rate1dy"), "tx_rate1dy")); }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && allFileFields.Contains("tx_rate2dy")) { dateFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_rate2dy"), "tx_rate2dy")); }

                // -------------------------
                // VALIDATION TYPE 6: MANDATORY
                // -------------------------
                // Populate an array of the mandatory fields that exist in this table to manage the validation checks
                mandatoryFields = new List<KeyValuePair<int, string>>();
                // Unlike the numeric and date lists, this one is built without any rule test; the
                // switch in the row loop tests Mandatory, Codes, RangeMin or RangeMax per column,
                // so this list also drives the code-set and rate-range checks.
                if (allFileFields.Contains("id")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("id"), "id")); }
                if (allFileFields.Contains("datecreated")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (allFileFields.Contains("datemodified")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (allFileFields.Contains("state")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("state"), "state")); }
                if (allFileFields.Contains("tx_ctrytyp")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_ctrytyp"), "tx_ctrytyp")); }
                if (allFileFields.Contains("tx_trantyp")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_trantyp"), "tx_trantyp")); }
                if (allFileFields.Contains("tx_code")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_code"), "tx_code")); }
                if (allFileFields.Contains("tx_desc")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_desc"), "tx_desc")); }
                if (allFileFields.Contains("tx_rate1")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_rate1"), "tx_rate1")); }
                if (allFileFields.Contains("tx_rate2")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFileFields.GetArrayIndex("tx_rate2"), "tx_rate2")); }

                // -------------------------
                // Check the fields for invalid data e.g. invalid date, non-numeric values in numeric field etc.
                // -------------------------
                if (numericFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    // The row scan runs if any of the three lists has a column, which is always
                    // the case when id or any other listed column exists, because the mandatory
                    // list ignores rule settings.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ztax,Summary,Invalid values");
                    // SELECT * is used because the loop reads columns both by name and by ordinal
                    // positions taken from the full column list.
                    dataReaderDetails = Database.GetDataReader("SELECT * FROM [ztax]", "ztax", "");
                    // A null reader skips the row scan, but the end time for this section is still
                    // logged below.
                    if (dataReaderDetails != null)
                    {
                        count = 0;
                        firstFeedback = true;
                        batchCount = 0;
                        fieldValue = string.Empty;
                        // Cancellation is tested before every row, so a cancelled run stops part
                        // way through the table and still reaches the Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReaderDetails.Read())
                        {
                            // Rebuilt for each row: a column whose value could not be read here is
                            // skipped by the mandatory and range checks later in the same row.
                            var invalidNumericFields = new List<string>();

                            // VALIDATION TYPE 1: NUMERIC
                            foreach (string fieldName in numericFields)
                            {
                                try
                                {
                                    // The string is not examined; reading it forces the provider
                                    // to convert the stored value, which throws when it cannot.
                                    fieldValue = dataReaderDetails[fieldName].ToString();
                                }
                                catch (InvalidOperationException exc)
                                {
                                    // A message starting with this text gets the too-large
                                    // explanation; any other InvalidOperationException has its own
                                    // message appended instead.
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Cannot read value from 'ztax." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Cannot read value from 'ztax." + fieldName + "'. Reason: " + exc.Message + ".", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                    }
                                    // Only InvalidOperationException failures are recorded; a
                                    // column that fails with any other exception is logged but
                                    // still goes through the later checks for this row.
                                    invalidNumericFields.Add(fieldName);
                                    firstFeedback = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Cannot read value from 'ztax." + fieldName + "'. Reason: " + exc.Message + ".", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                    firstFeedback = false;
                                }

                                // The counter advances once per numeric column read, not once per
                                // row: with all three numeric columns present, 33,333 rows give
                                // 99,999 reads, so batch 1 is reported on the first column of row
                                // 33,334; with no numeric columns no batch message appears.
                                count++;
                                if (count == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            // VALIDATION TYPE 2: DATES
                            foreach (KeyValuePair<int, string> fieldDetails in dateFields)
                            {
                                // Null dates pass this check; whether a date may be empty is left
                                // to the mandatory check.
                                if (!dataReaderDetails.IsDBNull(fieldDetails.Key))
                                {
                                    // Only years before 1899 are examined further, so any date
                                    // from 1899 onwards passes without a message.
                                    if (dataReaderDetails.GetDateTime(fieldDetails.Key).Year < 1899)
                                    {
                                        DateTime dateValue = dataReaderDetails.GetDateTime(fieldDetails.Key);
                                        // 1753 is the earliest year SQL Server's datetime type
                                        // accepts: a year of 1750 gives an error, 1850 a warning,
                                        // and 1899 or later nothing.
                                        if (dateValue.Year < 1753)
                                        {
                                            // These date messages identify the row by id, pass
                                            // true as their last argument and leave firstFeedback
                                            // unchanged.
                                            HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // VALIDATION TYPE 6: MANDATORY
                            isOnHold = allFileFields.Contains("state") && dataReaderDetails["state"].ToString() == "2";
                            // isOnHold is read by name just above; a null state converts to an
                            // empty string and so counts as not on hold.
                            foreach (KeyValuePair<int, string> fieldDetails in mandatoryFields)
                            {
                                // Columns that failed the numeric read for this row are skipped,
                                // so the same value is not read again here.
                                if (!invalidNumericFields.Contains(fieldDetails.Value))
                                {
                                    switch (fieldDetails.Value)
                                    {
                                        // Because of how the condition groups, a null id is always
                                        // reported, while an id of 0 is reported only when this is
                                        // not a pre-migration check.
                                        case "id":
                                            // ID
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || (dataReaderDetails.GetInt32Safe(fieldDetails.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                // A row on hold (state 2) gets a warning instead of
                                                // an error for the same missing value; each
                                                // mandatory case below uses this same split.
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.id' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.id' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // A creation date equal to VariantBlankDate counts as
                                        // empty, just like a null.
                                        case "datecreated":
                                            // DATECREATED
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetDateTime(fieldDetails.Key) == VariantBlankDate))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.datecreated' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.datecreated' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // Same rule as datecreated: null or VariantBlankDate
                                        // counts as empty.
                                        case "datemodified":
                                            // DATEMODIFIED
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetDateTime(fieldDetails.Key) == VariantBlankDate))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.datemodified' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.datemodified' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // A null state or a state of 0 counts as empty.
                                        case "state":
                                            // STATE
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetInt16Safe(fieldDetails.Key) == 0))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.state' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.state' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // Two separate checks: the Codes rule looks only at
                                        // non-null values, and the Mandatory rule reports null or
                                        // empty; an empty string fails both, so it produces an
                                        // unrecognized-code warning and a missing-value message.
                                        case "tx_ctrytyp":
                                            // TX_CTRYTYP
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes) && !dataReaderDetails.IsDBNull(fieldDetails.Key))
                                            {
                                                // Get the field value
                                                string codeValue = dataReaderDetails.GetStringSafe(fieldDetails.Key);

                                                // The comparison is exact and case-sensitive on
                                                // whatever GetStringSafe returns; only these four
                                                // single letters are accepted.
                                                if (codeValue != "H" && codeValue != "N" && codeValue != "R" && codeValue != "U")
                                                {
                                                    // Unrecognized codes are always warnings, whatever
                                                    // the row's on-hold status.
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Unrecognized code '" + codeValue.ToKeyDisplayText() + "' in field 'ztax." + fieldDetails.Value + "'. Recognized codes are 'H, N, R, U'", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                    firstFeedback = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetStringSafe(fieldDetails.Key) == ""))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.tx_ctrytyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.tx_ctrytyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // Same two-part check as tx_ctrytyp, with a set of eight
                                        // accepted codes.
                                        case "tx_trantyp":
                                            // TX_TRANTYP
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes) && !dataReaderDetails.IsDBNull(fieldDetails.Key))
                                            {
                                                // Get the field value
                                                string codeValue = dataReaderDetails.GetStringSafe(fieldDetails.Key);

                                                // Accepted codes are F, N, P, R, S, U, V and J; the
                                                // message lists them in alphabetical order.
                                                if (codeValue != "F" && codeValue != "N" && codeValue != "P" && codeValue != "R" && codeValue != "S" && codeValue != "U" && codeValue != "V" && codeValue != "J")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Unrecognized code '" + codeValue.ToKeyDisplayText() + "' in field 'ztax." + fieldDetails.Value + "'. Recognized codes are 'F, J, N, P, R, S, U, V'", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                    firstFeedback = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetStringSafe(fieldDetails.Key) == ""))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.tx_trantyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.tx_trantyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // Only emptiness is checked for tx_code; its duplicates
                                        // are checked with tx_ctrytyp and tx_trantyp after the row
                                        // scan.
                                        case "tx_code":
                                            // TX_CODE
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetStringSafe(fieldDetails.Key) == ""))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.tx_code' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.tx_code' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        case "tx_desc":
                                            // TX_DESC
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && (dataReaderDetails.IsDBNull(fieldDetails.Key) || dataReaderDetails.GetStringSafe(fieldDetails.Key) == ""))
                                            {
                                                if (isOnHold)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, "Field 'ztax.tx_desc' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Field 'ztax.tx_desc' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                }
                                                firstFeedback = false;
                                            }
                                            break;
                                        // Although it is in the mandatory list, this rate gets
                                        // only range checks: no Mandatory test applies to it, and
                                        // breaches are always warnings, never errors.
                                        case "tx_rate1":
                                            // TX_RATE1
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMin) && !dataReaderDetails.IsDBNull(fieldDetails.Key))
                                            {
                                                // The decimal read is used for the zero test and the
                                                // message text; the comparison itself is made by
                                                // FieldValueIsLess on the column ordinal.
                                                decimal fieldValueDecimal = dataReaderDetails.GetDecimalSafe(fieldDetails.Key);
                                                decimal minValue = -9999;

                                                // A rate of 0 always passes; below that, for example
                                                // -10000 is reported against the minimum of -9999,
                                                // while -9999 passes.
                                                if (fieldValueDecimal != 0 && dataReaderDetails.FieldValueIsLess(fieldDetails.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, string.Format("Field 'ztax.tx_rate1' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValueDecimal, minValue), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                    firstFeedback = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMax) && !dataReaderDetails.IsDBNull(fieldDetails.Key))
                                            {
                                                decimal fieldValueDecimal = dataReaderDetails.GetDecimalSafe(fieldDetails.Key);
                                                decimal maxValue = 99999;

                                                // Upper limit 99999: a value of 100000 is reported,
                                                // 99999 passes, and 0 is skipped.
                                                if (fieldValueDecimal != 0 && dataReaderDetails.FieldValueIsGreater(fieldDetails.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, string.Format("Field 'ztax.tx_rate1' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValueDecimal, maxValue), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                    firstFeedback = false;
                                                }
                                            }
                                            break;
                                        // Same limits as tx_rate1: -9999 to 99999, with zero
                                        // exempt and breaches logged as warnings.
                                        case "tx_rate2":
                                            // TX_RATE2
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMin) && !dataReaderDetails.IsDBNull(fieldDetails.Key))
                                            {
                                                decimal fieldValueDecimal = dataReaderDetails.GetDecimalSafe(fieldDetails.Key);
                                                decimal minValue = -9999;

                                                if (fieldValueDecimal != 0 && dataReaderDetails.FieldValueIsLess(fieldDetails.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, string.Format("Field 'ztax.tx_rate2' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValueDecimal, minValue), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                    firstFeedback = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMax) && !dataReaderDetails.IsDBNull(fieldDetails.Key))
                                            {
                                                decimal fieldValueDecimal = dataReaderDetails.GetDecimalSafe(fieldDetails.Key);
                                                decimal maxValue = 99999;

                                                if (fieldValueDecimal != 0 && dataReaderDetails.FieldValueIsGreater(fieldDetails.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ztax", dataReaderDetails, string.Format("Field 'ztax.tx_rate2' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValueDecimal, maxValue), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", firstFeedback);
                                                    firstFeedback = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate queries open their own
                        // readers.
                        dataReaderDetails.Close();
                        dataReaderDetails = null;
                    }
                    // Logged whenever the scan section was entered, even if the reader was null or
                    // the run was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ztax,Summary,Invalid values");
                }

                // --------------------
                // CHECK FOR DUPLICATES
                // --------------------
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Both duplicate queries run inside this one timed section and only when the
                    // Duplicates rule is on.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ztax,Summary,Duplicates");

                    // CHECK FOR DUPLICATES ON THE EXPRESSION FORMED BY THE FIELDS:- tx_code+tx_ctrytyp+tx_trantyp (Generic)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFileFields.Contains("tx_code") && allFileFields.Contains("tx_ctrytyp") && allFileFields.Contains("tx_trantyp"))
                    {
                        // The cancellation flag is tested only before each query, not inside the
                        // read loops, so a started duplicate listing runs to its end.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per tx_code+tx_ctrytyp+tx_trantyp combination that
                        // occurs more than once, with its count; as in any GROUP BY, nulls in a
                        // column group together.
                        dataReaderDetails = Database.GetDataReader("SELECT [tx_code],[tx_ctrytyp],[tx_trantyp], count(*) FROM [ztax] GROUP BY [tx_code],[tx_ctrytyp],[tx_trantyp] HAVING count(*) > 1", "ztax", "");
                        if (dataReaderDetails != null)
                        {
                            count = 0;
                            while (dataReaderDetails.Read())
                            {
                                // count == 0 is true for the first duplicate logged and again
                                // after each 100,000: rows 1 and 100,001 pass true, row 2 passes
                                // false.
                                HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Duplicate values '" + dataReaderDetails.GetExpression("tx_code|tx_ctrytyp|tx_trantyp") + "' found in 'tx_code|tx_ctrytyp|tx_trantyp'. This should be unique.", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", count == 0);
                                count++;
                                if (count == 100000) { count = 0; }
                            }
                            dataReaderDetails.Close();
                            dataReaderDetails = null;
                        }
                    }

                    // CHECK FOR DUPLICATES ON THE EXPRESSION FORMED BY THE FIELDS:- id (Generic)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFileFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Skipped in pre-migration checks, matching the id test above where a zero
                        // id is only reported outside pre-migration.
                        dataReaderDetails = Database.GetDataReader("SELECT [id], count(*) FROM [ztax] GROUP BY [id] HAVING count(*) > 1", "ztax", "");
                        if (dataReaderDetails != null)
                        {
                            count = 0;
                            while (dataReaderDetails.Read())
                            {
                                // Each id value that occurs more than once produces one error,
                                // labelled "Id", not one error per repeated row.
                                HealthCheckerFeedback.LogTableError("ztax", dataReaderDetails, "Duplicate values '" + dataReaderDetails.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000) { count = 0; }
                            }
                            dataReaderDetails.Close();
                            dataReaderDetails = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ztax,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top, on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
