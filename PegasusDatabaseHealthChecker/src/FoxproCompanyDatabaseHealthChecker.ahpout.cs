using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Checks the ahpout table, if it exists, in two passes. The first reads every record for
        /// unreadable values, old dates, empty required fields and out-of-range numbers. The second
        /// finds duplicate ids. Each check runs only when its rule is enabled and its column is
        /// present.
        /// </summary>
        private void ValidateTable_ahpout()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ahpout", "ahpout", "ECB Payment Headers");

            // When the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("ahpout"))
            {
                // These field names decide which checks apply. Their positions also give the
                // reader ordinals used for dates and required fields.
                string[] arrColumnNames = Database.GetAllFieldNames("ahpout", String.Empty);

                // Get a list of all fields per rule category
                List<string> textColumns = new List<string>();

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("id")) textColumns.Add("id");

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("ao_fcval")) textColumns.Add("ao_fcval");

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("ao_fcdec")) textColumns.Add("ao_fcdec");

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("ao_home")) textColumns.Add("ao_home");

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("ao_totdeb")) textColumns.Add("ao_totdeb");

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("ao_payid")) textColumns.Add("ao_payid");

                // FieldNotBlank
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))
                    if (arrColumnNames.Contains("ao_batchid")) textColumns.Add("ao_batchid");

                // Reader ordinals are the field index plus one because the query below puts
                // RecNo() in column 0 ahead of every table field. If "datecreated" is at index 0
                // of arrColumnNames, its reader ordinal is 1. Changing the SELECT list breaks
                // every ordinal built here.
                List<KeyValuePair<int, string>> dateColumns = new List<KeyValuePair<int, string>>();

                // ValueNotInFuture
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotInFuture))
                    if (arrColumnNames.Contains("datecreated")) dateColumns.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // ValueNotInFuture
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotInFuture))
                    if (arrColumnNames.Contains("datemodified")) dateColumns.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // ValueNotInFuture
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotInFuture))
                    if (arrColumnNames.Contains("ao_stdate")) dateColumns.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_stdate") + 1, "ao_stdate"));

                // ValueNotInFuture
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotInFuture))
                    if (arrColumnNames.Contains("ao_actpay")) dateColumns.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_actpay") + 1, "ao_actpay"));

                // ValueNotInFuture
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotInFuture))
                    if (arrColumnNames.Contains("ao_raised")) dateColumns.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_raised") + 1, "ao_raised"));

                // Unlike the lists above, fields are added here whatever the rules are. Each case
                // in the switch below checks its own rule, so the field type picks the test, not
                // this list.
                List<KeyValuePair<int, string>> conditionalBlankFields = new List<KeyValuePair<int, string>>();

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("id")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("id") + 1, "id"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("datecreated")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("datemodified")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("state")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("state") + 1, "state"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("ao_fcval")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_fcval") + 1, "ao_fcval"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("ao_fcdec")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_fcdec") + 1, "ao_fcdec"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("ao_home")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_home") + 1, "ao_home"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("ao_totdeb")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_totdeb") + 1, "ao_totdeb"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("ao_payid")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_payid") + 1, "ao_payid"));

                // FieldValueNotBlankWhenRequired
                if (arrColumnNames.Contains("ao_batchid")) conditionalBlankFields.Add(new KeyValuePair<int, string>(arrColumnNames.GetArrayIndex("ao_batchid") + 1, "ao_batchid"));

                // The reading pass is skipped entirely when no column qualifies for any check.
                if (textColumns.Count > 0 || dateColumns.Count > 0 || conditionalBlankFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ahpout,Summary,Invalid values");

                    // RecNo() is selected first so each logged row carries its record number. It
                    // is also why the ordinals above are offset by one.
                    OleDbDataReader drReader = Database.GetDataReader(string.Format("SELECT RecNo() as recno, * FROM ahpout"), "ahpout", String.Empty);

                    // A null reader skips the row checks, but the end time below is still logged.
                    if (drReader != null)
                    {
                        int recordCount = 0;
                        bool firstError = true;
                        int batch = 0;
                        string strField = string.Empty;

                        // Cancellation is tested before each row is read, so stopping takes effect
                        // between records. The reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && drReader.Read())
                        {
                            // Read each text column, recording those whose value cannot be read
                            List<string> invalidTextColumns = new List<string>();
                            // Each text column is read through its string form only to make the
                            // provider convert the value. A value the field cannot hold throws
                            // here, not in the checks further down.
                            foreach (string column in textColumns)
                            {
                                try
                                {
                                    strField = drReader[column].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is matched by text to give a clearer
                                    // reason for a value too large for its field. Any other
                                    // InvalidOperationException is logged with its raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(
                                            "ahpout",
                                            drReader,
                                            string.Format("Cannot read value from 'ahpout.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", column),
                                            "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError(
                                            "ahpout",
                                            drReader,
                                            string.Format("Cannot read value from 'ahpout.{0}'. Reason: {1}.", column, ex.Message),
                                            "id", "Id", firstError);

                                    // Only columns whose value failed with
                                    // InvalidOperationException go into this list. The
                                    // required-field checks below then skip them, so the same
                                    // unreadable value is not read a second time and reported
                                    // again. A column that fails with any other exception is
                                    // logged but still goes through those checks.
                                    invalidTextColumns.Add(column);
                                    // firstError is passed as true only until the first error of
                                    // this pass has been logged, then stays false for the rest of
                                    // the table.
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(
                                        "ahpout",
                                        drReader,
                                        string.Format("Cannot read value from 'ahpout.{0}'. Reason: {1}.", column, ex.Message),
                                        "id", "Id", firstError);
                                    firstError = false;
                                }

                                // The counter goes up once per text column read, inside the column
                                // loop. A batch progress message is logged every 100000 increments
                                // and the counter then starts again at zero.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordCount = 0;
                                }
                            }

                            // Validate each Date column, ensuring it is not a ridiculous date, anything less then 1/1/1899
                            foreach (KeyValuePair<int, string> dateField in dateColumns)
                            {
                                // A null date is skipped here. Blank dates are handled by the
                                // required-field checks.
                                if (!drReader.IsDBNull(dateField.Key))
                                    if (drReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime invalidDate = drReader.GetDateTime(dateField.Key);
                                        // Dates before 1753 are errors. Years 1753 to 1898 are
                                        // only warnings. Dates from 1899 on pass.
                                        if (invalidDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(
                                                "ahpout", drReader,
                                                string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", invalidDate.ToString("dd/MM/yyyy"), dateField.Value),
                                                "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(
                                                "ahpout", drReader,
                                                string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", invalidDate.ToString("dd/MM/yyyy"), dateField.Value),
                                                "id", "Unique ID", true);
                                    }
                            }

                            // A state of "2" marks the record as deleted, and blank required
                            // fields on it are logged as warnings instead of errors. The Contains
                            // test comes first so the indexer is never called when the table has
                            // no state column.
                            bool isDeleted = arrColumnNames.Contains("state") && drReader["state"].ToString() == "2";

                            // Check for required fields that are blank but should have a value
                            foreach (KeyValuePair<int, string> requiredField in conditionalBlankFields)
                                if (!invalidTextColumns.Contains(requiredField.Value))
                                    switch (requiredField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotBlankWhenRequired))
                                                if (drReader.IsDBNull(requiredField.Key) || drReader.GetDecimalSafe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("ahpout", drReader, string.Format("Field 'ahpout.id' value is empty but should have a value"), "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.id' value is empty but should have a value"), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotBlankWhenRequired))
                                                if (drReader.IsDBNull(requiredField.Key) || drReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("ahpout", drReader, string.Format("Field 'ahpout.datecreated' value is empty but should have a value"), "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.datecreated' value is empty but should have a value"), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotBlankWhenRequired))
                                                if (drReader.IsDBNull(requiredField.Key) || drReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("ahpout", drReader, string.Format("Field 'ahpout.datemodified' value is empty but should have a value"), "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.datemodified' value is empty but should have a value"), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueNotBlankWhenRequired))
                                                if (drReader.IsDBNull(requiredField.Key) || drReader.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("ahpout", drReader, string.Format("Field 'ahpout.state' value is empty but should have a value"), "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.state' value is empty but should have a value"), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        // Fields with a numeric value get minimum and maximum
                                        // range checks here instead of a blank test. The two
                                        // checks run under separate rules and can both log against
                                        // the same record.
                                        case "ao_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinimumValue))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minimumValue = (decimal)-99999999999.00;
                                                    // A zero value is never range-checked. The limits
                                                    // for this field run from -99999999999.00 to
                                                    // 999999999999.00.
                                                    if (fieldValue != 0 && drReader.FieldValueIsLess<decimal>(requiredField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_fcval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotTooLarge))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maximumValue = (decimal)999999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsGreater<decimal>(requiredField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_fcval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            break;
                                        case "ao_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinimumValue))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minimumValue = (decimal)0;
                                                    // The limits for this field run from 0 to 9. Because
                                                    // zero is skipped, a check against the minimum of 0
                                                    // can only flag a negative value.
                                                    if (fieldValue != 0 && drReader.FieldValueIsLess<decimal>(requiredField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotTooLarge))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maximumValue = (decimal)9.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsGreater<decimal>(requiredField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            break;
                                        case "ao_home":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinimumValue))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minimumValue = (decimal)-99999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsLess<decimal>(requiredField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_home' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotTooLarge))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maximumValue = (decimal)999999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsGreater<decimal>(requiredField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_home' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            break;
                                        case "ao_totdeb":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinimumValue))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minimumValue = (decimal)-99999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsLess<decimal>(requiredField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_totdeb' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotTooLarge))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maximumValue = (decimal)999999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsGreater<decimal>(requiredField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_totdeb' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            break;
                                        case "ao_payid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinimumValue))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minimumValue = (decimal)-99999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsLess<decimal>(requiredField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_payid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotTooLarge))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maximumValue = (decimal)999999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsGreater<decimal>(requiredField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_payid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            break;
                                        case "ao_batchid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinimumValue))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minimumValue = (decimal)-99999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsLess<decimal>(requiredField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_batchid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotTooLarge))
                                                if (!drReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = drReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maximumValue = (decimal)999999999999.00;
                                                    if (fieldValue != 0 && drReader.FieldValueIsGreater<decimal>(requiredField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ahpout", drReader, string.Format("Field 'ahpout.ao_batchid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }

                                            break;
                                    }
                        }

                        // The reader is closed before the duplicate query opens another one on the
                        // same table.
                        drReader.Close();
                        drReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ahpout,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ahpout,Summary,Duplicates");
                    // Duplicates are not checked on a pre-migration check or after cancellation.
                    // The start and end times are still logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        if (arrColumnNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only id values that appear more than once are returned. Each id is
                            // reported once, however many copies it has.
                            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM ahpout GROUP BY id HAVING count(*) > 1", "ahpout", string.Empty);

                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    // The flag is true for the first duplicate. Because
                                    // recordCount is reset at 100000, it is true again at the
                                    // start of each further run of 100000 duplicates.
                                    HealthCheckerFeedback.LogTableError("ahpout", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ahpout,Summary,Duplicates");
                }
            }

            // Runs whether or not the table exists, so every LogPhaseStart is paired with an end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
