/*
 * Validates the dodoc table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback. When the table exists, its column names decide which of three field lists
 * get filled: columns that must be readable, date columns to scan for very old values, and columns
 * whose values get per-field rules. The first two lists are gated by DoCheckRule. One pass over
 * the rows, read with a leading RecNo() column, applies those checks in that order and tracks
 * whether a problem has been logged yet. Grouped queries then report repeated dc_ref and id
 * values, and each stage is wrapped in a matching pair of start and end timing keys.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    #endregion Using Directives

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker

    {
        /// <summary>
        /// Runs every dodoc check in sequence and returns nothing. Its only outputs are feedback
        /// calls, and its behaviour depends on the rule settings read through DoCheckRule and on
        /// the IsPreMigrationHealthCheck flag.
        /// </summary>
        private void ValidateTable_dodoc()
        {
            // The phase is opened before the existence test, so the start and the closing
            // LogPhaseEnd at the bottom are both logged even when dodoc is missing and nothing
            // else runs.
            HealthCheckerFeedback.LogPhaseStart("Table dodoc", "dodoc", "Uncommitted Document");

            // When the table is absent, every check is skipped without logging anything about the
            // missing table.
            if (Database.DoesTableExist("dodoc"))
            {
                // Get all the table's field names
                string[] allTableFieldNames = Database.GetAllFieldNames("dodoc");

                // Check table's mandatory field names
                var mandatoryFields = new List<string>();
                // Names in this list are read first for each row to catch values the provider
                // cannot convert. A name joins the list only if the table has that column, so a
                // layout lacking a column is not reported for it.
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                {
                    // Each of these names also appears in the field list below, where a read
                    // failure recorded for the row makes the switch skip that column for that row.
                    if (allTableFieldNames.Contains("id")) mandatoryFields.Add("id"); // Unique ID
                    if (allTableFieldNames.Contains("dc_odisc")) mandatoryFields.Add("dc_odisc"); // Overall Discount %
                    if (allTableFieldNames.Contains("dc_onorder")) mandatoryFields.Add("dc_onorder"); // On Order
                    if (allTableFieldNames.Contains("dc_exrate")) mandatoryFields.Add("dc_exrate"); // Exchange Rate
                    if (allTableFieldNames.Contains("dc_dplace")) mandatoryFields.Add("dc_dplace"); // Decimal Places
                    if (allTableFieldNames.Contains("dc_totval")) mandatoryFields.Add("dc_totval"); // Save Value
                    if (allTableFieldNames.Contains("dc_apstat")) mandatoryFields.Add("dc_apstat"); // Approval Status
                }

                // Check table's typed field names
                var typedFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a field name. The ordinal is the column's
                // position in the field-name array plus one, because the row query puts recno
                // ahead of the table's own columns; for example, a column at array position 3 is
                // read from reader ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.TypedFields))
                {
                    // These columns are read with GetDateTime in the row loop, so they must hold
                    // dates. A column missing from the table is simply not scanned.
                    if (allTableFieldNames.Contains("datecreated")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // Date Created
                    if (allTableFieldNames.Contains("datemodified")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // Date Modified
                    // Both the datecreated/datemodified pair and the sq_crdate/sq_amdate pair are
                    // listed, so a table that has all four columns gets all four scanned.
                    if (allTableFieldNames.Contains("sq_crdate")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate")); // Date Created
                    if (allTableFieldNames.Contains("sq_amdate")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate")); // Date Modified
                    if (allTableFieldNames.Contains("dc_reqdat")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_reqdat") + 1, "dc_reqdat")); // Date Required
                    if (allTableFieldNames.Contains("dc_apsmod")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_apsmod") + 1, "dc_apsmod")); // Apprv. Stat. Chnge.
                    if (allTableFieldNames.Contains("dc_aprecdt")) typedFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_aprecdt") + 1, "dc_aprecdt")); // Recall Date
                }

                // Check table's fields
                var fields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is not gated by a rule. Each case in the
                // switch asks DoCheckRule for itself, so one field can be subject to several rules
                // in the same row.
                if (allTableFieldNames.Contains("id")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("id") + 1, "id")); // Unique ID
                if (allTableFieldNames.Contains("datecreated")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // Date Created
                if (allTableFieldNames.Contains("datemodified")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // Date Modified
                // state is listed so that its own value is checked; it is also read by name in the
                // row loop to decide whether a record counts as posted.
                if (allTableFieldNames.Contains("state")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("state") + 1, "state")); // Record State
                if (allTableFieldNames.Contains("dc_ref")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_ref") + 1, "dc_ref")); // Document Ref
                if (allTableFieldNames.Contains("dc_account")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_account") + 1, "dc_account")); // Supplier
                if (allTableFieldNames.Contains("dc_odisc")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_odisc") + 1, "dc_odisc")); // Overall Discount %
                if (allTableFieldNames.Contains("dc_onorder")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_onorder") + 1, "dc_onorder")); // On Order
                if (allTableFieldNames.Contains("dc_exrate")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_exrate") + 1, "dc_exrate")); // Exchange Rate
                if (allTableFieldNames.Contains("dc_dplace")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_dplace") + 1, "dc_dplace")); // Decimal Places
                if (allTableFieldNames.Contains("dc_totval")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_totval") + 1, "dc_totval")); // Save Value
                // Columns that are in this list but not in the mandatory list, such as dc_prnstat
                // or dc_account, are read only through the typed getters in the switch below.
                if (allTableFieldNames.Contains("dc_prnstat")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_prnstat") + 1, "dc_prnstat")); // Print Status
                if (allTableFieldNames.Contains("dc_apstat")) fields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("dc_apstat") + 1, "dc_apstat")); // Approval Status

                // Check table's invalid values
                if (mandatoryFields.Count > 0 || typedFields.Count > 0 || fields.Count > 0)
                {
                    // Check table's invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the row pass, which lets
                    // the two calls be matched as one timed section.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dodoc,Summary,Invalid values");

                    // Get data reader
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dodoc", "dodoc");
                    // A null reader skips all row checks, but the timing section opened above is
                    // still closed.
                    if (dataReader != null)
                    {
                        // Temporal feedback counter
                        int temporalFeedbackCounter = 0;

                        // Pass result indicator
                        var passResult = true;

                        // Feedback increments
                        var feedbackIncrementsCounter = 0;
                        // Holds the text of each mandatory field as it is read. The read itself is
                        // the check, because that is where conversion failures surface.
                        string feedbackLocation = string.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and still reaches the Close below. passResult starts true and turns
                        // false after the first problem, so only the first problem logged in this
                        // pass is given true.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Check table's incorrect data types
                            var incorrectDataTypes = new List<string>();
                            // incorrectDataTypes is rebuilt for every row, so a field that failed
                            // to read in one row is checked normally again in the next row.
                            foreach (string fieldName in mandatoryFields)
                            {
                                // Two catch blocks are used so that a provider conversion failure
                                // and any other read failure produce different messages and
                                // bookkeeping.
                                try
                                {
                                    // Reading through the name indexer makes the provider convert
                                    // the stored value, which is where a value that does not fit
                                    // its field throws.
                                    feedbackLocation = dataReader[fieldName].ToString(); // checks data type
                                }
                                catch (InvalidOperationException exc)
                                {
                                    // When the provider reports that it could not determine a
                                    // Decimal value, the description explains that the value is
                                    // probably too large for the field. Any other
                                    // InvalidOperationException keeps its own message in the
                                    // description.
                                    var description = exc.Message.StartsWith("The provider could not determine the Decimal value")
                                                          ? @"Cannot read value from '" + 
                                                            "dodoc" + "." + fieldName + 
                                                          @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."
                                                          : @"Cannot read value from '" + 
                                                            "dodoc" + "." + fieldName + @"'. Reason: " + 
                                                            exc.Message + @".";
                                    // Read errors are keyed by dc_ref so the offending row can be
                                    // located from the feedback.
                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, description, "dc_ref", "Document Reference", passResult);
                                    // Recording the name makes the switch below skip this column
                                    // for this row, so no second read of the same bad value is
                                    // attempted there.
                                    incorrectDataTypes.Add(fieldName);
                                    passResult = false;
                                }
                                catch (Exception exc)
                                {
                                    // This branch does not add the field to incorrectDataTypes, so
                                    // the per-field checks in the switch still run for it in this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Cannot read value from '" + "dodoc" + "." + fieldName + @"'. Reason: " + exc.Message + @".", "dc_ref", "Document Reference", passResult);
                                    passResult = false;
                                }

                                // The counter advances once per mandatory field read, not once per
                                // row. With all seven mandatory columns present, a batch message
                                // appears every 100000 reads, which is about every 14286 rows.
                                // With no mandatory columns, no batch messages appear.
                                temporalFeedbackCounter++;
                                if (temporalFeedbackCounter == 100000)
                                {
                                    feedbackIncrementsCounter++;
                                    // Batches are numbered from one, and the reset below means the
                                    // next message comes after another 100000 reads.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", feedbackIncrementsCounter));
                                    temporalFeedbackCounter = 0;
                                }
                            }

                            // Check table's suspect dates; do this first because later checks may break when trying to process invalid dates
                            foreach (var typedField in typedFields)
                            {
                                // Null dates are skipped, and only dates before the year 1899 go
                                // on to be classified.
                                if (!dataReader.IsDBNull(typedField.Key) && dataReader.GetDateTime(typedField.Key).Year < 1899)
                                {
                                    DateTime fieldValue = dataReader.GetDateTime(typedField.Key);
                                    // For example, 15/06/1700 is before 1753 and is logged as an
                                    // error, 15/06/1850 is logged as a warning, and any date in
                                    // 1899 or later is not reported. These calls pass true instead
                                    // of passResult, do not set passResult to false, and are keyed
                                    // by id instead of dc_ref.
                                    if (fieldValue.Year < 1753) HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + typedField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + typedField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check if this is a posted or unposted document
                            var isPostedRecord = allTableFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Check table's fields
                            foreach (var field in fields)
                            {
                                // Check fields that have invalid data types
                                if (incorrectDataTypes.Contains(field.Value))
                                    continue;

                                // Check each field
                                switch (field.Value)
                                {
                                    // Every name the field list can hold has a case here.
                                    // DoCheckRule is asked again for each field of each row,
                                    // rather than once per table.
                                    case "id": // Unique ID
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesPresent))
                                        {
                                            // Because && binds tighter than ||, the id counts as
                                            // empty when it is null, or when it is zero outside a
                                            // pre-migration check. A zero id is reported in a
                                            // normal run but passes when IsPreMigrationHealthCheck
                                            // is true, while a null id is reported in both.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetDecimalSafe(field.Key) == 0M && !IsPreMigrationHealthCheck)
                                            {
                                                // An empty value on a posted record, one whose state
                                                // text is "2", is logged as a warning. On any other
                                                // record, including any record when the table has no
                                                // state column, it is logged as an error. Both paths
                                                // mark the pass as failed.
                                                if (isPostedRecord) HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Field 'dodoc.id' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                else HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Field 'dodoc.id' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                // passResult is set only after logging, so the call
                                                // above still sees whether this was the first
                                                // problem of the pass.
                                                passResult = false;
                                            }
                                        }

                                        break;


                                    case "datecreated": // Date Created
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesPresent))
                                        {
                                            // A value equal to VariantBlankDate is treated the
                                            // same as null, so a date column holding that value
                                            // counts as empty.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (isPostedRecord) HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Field 'dodoc.datecreated' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                else HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Field 'dodoc.datecreated' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                passResult = false;
                                            }
                                        }

                                        break;

                                    case "datemodified": // Date Modified
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesPresent))
                                        {
                                            // Uses the same emptiness rule as datecreated: null or
                                            // VariantBlankDate.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (isPostedRecord) HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Field 'dodoc.datemodified' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                else HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Field 'dodoc.datemodified' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                passResult = false;
                                            }
                                        }

                                        break;

                                    case "state": // Record State
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesPresent))
                                        {
                                            // Zero counts as empty for state, so a record with
                                            // state 0 is reported just like one with no state.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (isPostedRecord) HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Field 'dodoc.state' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                else HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Field 'dodoc.state' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                passResult = false;
                                            }
                                        }

                                        break;

                                    case "dc_ref": // Document Ref
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesPresent))
                                        {
                                            // An empty string counts as missing, so a blank
                                            // reference is reported the same way as a null one.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                                            {
                                                if (isPostedRecord) HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Field 'dodoc.dc_ref' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                else HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Field 'dodoc.dc_ref' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                passResult = false;
                                            }
                                        }

                                        break;

                                    case "dc_account": // Supplier
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesPresent))
                                        {
                                            // The supplier account follows the same emptiness rule
                                            // as dc_ref.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                                            {
                                                if (isPostedRecord) HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Field 'dodoc.dc_account' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                else HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Field 'dodoc.dc_account' value is empty but should have a value", "dc_ref", "Document Reference", passResult);
                                                passResult = false;
                                            }
                                        }

                                        break;

                                    case "dc_odisc": // Overall Discount %
                                        // Out-of-range values of dc_odisc are logged as warnings
                                        // rather than errors. The expected range is -9999 to
                                        // 99999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowNegativeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                // fieldValue is used only for the zero test and the
                                                // message; the comparison against the bound is made
                                                // by FieldValueIsLess on the column ordinal.
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal minValueAllowed = -9999M;
                                                // The zero test short-circuits, so exactly zero is
                                                // never compared with the bound. With the -9999
                                                // minimum, -12000 is reported and -500 is not.
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsLess(field.Key, minValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, $"Field 'dodoc.dc_odisc' value '{fieldValue}' is less than the expected minimum value '{minValueAllowed}' for this field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.TooLargeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal maxValueAllowed = 99999M;
                                                // With a maximum of 99999, a value of 150000
                                                // produces a warning, and a zero value is never
                                                // compared.
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsGreater(field.Key, maxValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, $"Field 'dodoc.dc_odisc' value '{fieldValue}' is greater than the expected maximum value '{maxValueAllowed}' for this field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;

                                    case "dc_onorder": // On Order
                                        // dc_onorder gets a code check and two range checks. For
                                        // example, 7 is not among the codes 0 to 4, so it draws a
                                        // warning, but it lies within 0 to 9, so the range checks
                                        // pass. A value of -1 draws the code warning and the
                                        // minimum-value error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                // The codes are compared as decimals, so a stored
                                                // 2.5 also counts as unrecognized.
                                                if (fieldValue != 0M
                                                    && fieldValue != 1M
                                                    && fieldValue != 2M
                                                    && fieldValue != 3M
                                                    && fieldValue != 4M)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "dodoc." + field.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowNegativeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                // A minimum of zero combined with the zero skip
                                                // means any negative value is reported, here as an
                                                // error rather than a warning.
                                                decimal minValueAllowed = 0M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsLess(field.Key, minValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_onorder' value '{fieldValue}' is less than the allowed minimum value '{minValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.TooLargeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                // Values above 9 are logged as errors; for example,
                                                // 10 is reported, and 9 passes this check although
                                                // it still fails the code check above.
                                                decimal maxValueAllowed = 9M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsGreater(field.Key, maxValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_onorder' value '{fieldValue}' is greater than the allowed maximum value '{maxValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;

                                    // Exchange-rate values outside -9999999999 to 99999999999 are
                                    // logged as warnings, unlike dc_totval below, whose range
                                    // problems are errors.
                                    case "dc_exrate": // Exchange Rate
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowNegativeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal minValueAllowed = -9999999999M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsLess(field.Key, minValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, $"Field 'dodoc.dc_exrate' value '{fieldValue}' is less than the expected minimum value '{minValueAllowed}' for this field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.TooLargeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal maxValueAllowed = 99999999999M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsGreater(field.Key, maxValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, $"Field 'dodoc.dc_exrate' value '{fieldValue}' is greater than the expected maximum value '{maxValueAllowed}' for this field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;

                                    // The decimal places field is held to 0 to 9, with errors on
                                    // both sides; for example, 12 or -1 is reported.
                                    case "dc_dplace": // Decimal Places
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowNegativeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal minValueAllowed = 0M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsLess(field.Key, minValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_dplace' value '{fieldValue}' is less than the allowed minimum value '{minValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.TooLargeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal maxValueAllowed = 9M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsGreater(field.Key, maxValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_dplace' value '{fieldValue}' is greater than the allowed maximum value '{maxValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;

                                    // Save Value may be negative down to -99999999999 and up to
                                    // 999999999999; values outside that range are logged as
                                    // errors.
                                    case "dc_totval": // Save Value
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowNegativeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal minValueAllowed = -99999999999M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsLess(field.Key, minValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_totval' value '{fieldValue}' is less than the allowed minimum value '{minValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.TooLargeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal maxValueAllowed = 999999999999M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsGreater(field.Key, maxValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_totval' value '{fieldValue}' is greater than the allowed maximum value '{maxValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;

                                    // Print status is a string code, and an empty string is one of
                                    // the accepted codes.
                                    case "dc_prnstat": // Print Status
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                string fieldValue = dataReader.GetStringSafe(field.Key);
                                                // The comparisons are exact and case-sensitive, so a
                                                // lowercase "e" is reported as an unrecognized code.
                                                if (fieldValue != ""
                                                    && fieldValue != "E"
                                                    && fieldValue != "F"
                                                    && fieldValue != "P"
                                                    && fieldValue != "R"
                                                    && fieldValue != "S")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dodoc", dataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "dodoc." + field.Value + "'. Recognized codes are '[Empty], E, F, P, R, S'", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;

                                    // Approval status is held to 0 to 9 with errors on both sides,
                                    // the same as dc_dplace.
                                    case "dc_apstat": // Approval Status
                                        if (DoCheckRule(HealthCheckerRuleTypes.AllowNegativeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal minValueAllowed = 0M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsLess(field.Key, minValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_apstat' value '{fieldValue}' is less than the allowed minimum value '{minValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.TooLargeValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                decimal fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                decimal maxValueAllowed = 9M;
                                                if (fieldValue != 0M
                                                    && dataReader.FieldValueIsGreater(field.Key, maxValueAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dodoc", dataReader, $"Field 'dodoc.dc_apstat' value '{fieldValue}' is greater than the allowed maximum value '{maxValueAllowed}' that should be stored in the database field", "dc_ref", "Document Reference", passResult);
                                                    passResult = false;
                                                }
                                            }
                                        }

                                        break;
                                }
                            }
                        }
                        // The reader is closed here whether the loop ended by reaching the last
                        // row or by cancellation, before the duplicate queries open their own
                        // readers.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Closes the timed section opened at the start of the row pass, including when
                    // the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dodoc,Summary,Invalid values");
                }

                // Check table's duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    // The duplicate checks do not depend on the row pass. They let the database
                    // group the values and report only the groups that occur more than once.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dodoc,Summary,Duplicates");

                    // Duplicate Document Ref
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("dc_ref"))
                    {
                        // Cancellation is tested only before each duplicate query starts, not
                        // while its results are read.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get data reader
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT dc_ref, count(*) FROM dodoc GROUP BY dc_ref HAVING count(*) > 1", "dodoc");
                        // A null reader skips the dc_ref duplicate report, and the id check that
                        // follows still runs.
                        if (dataReader != null)
                        {
                            // Temporal feedback counter
                            int temporalFeedbackCounter = 0;
                            while (dataReader.Read())
                            {
                                // Each result row is one repeated value, reported once however
                                // many records share it. The last argument is true for the first
                                // group and again after each reset, so groups 1, 100001 and 200001
                                // are flagged.
                                HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Duplicate values '" + dataReader.GetExpression("dc_ref") + "' found in 'dc_ref'. This should be unique.", "dc_ref", "Document Reference", temporalFeedbackCounter == 0);
                                temporalFeedbackCounter++;
                                if (temporalFeedbackCounter == 100000) temporalFeedbackCounter = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Duplicate Unique ID
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allTableFieldNames.Contains("id"))
                    {
                        // The id duplicate check is skipped in a pre-migration check, just as a
                        // zero id is not reported in that mode.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get data reader
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM dodoc GROUP BY id HAVING count(*) > 1", "dodoc");
                        if (dataReader != null)
                        {
                            // Temporal feedback counter
                            int temporalFeedbackCounter = 0;
                            while (dataReader.Read())
                            {
                                // Here both the key field and its label name id, unlike the row
                                // checks, which key their messages by dc_ref.
                                HealthCheckerFeedback.LogTableError("dodoc", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", temporalFeedbackCounter == 0);
                                temporalFeedbackCounter++;
                                if (temporalFeedbackCounter == 100000) temporalFeedbackCounter = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Closes the duplicates timing section, which is opened and closed whenever
                    // the rule is on, even if both queries were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dodoc,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top. This runs whether or not the table existed and
            // whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
