using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_dmuserpref()
        {
            // Every phase started here is ended by the LogPhaseEnd call at the bottom of this
            // method. This holds even when the table is missing and no checks run.
            HealthCheckerFeedback.LogPhaseStart("Table dmuserpref", "dmuserpref", "CRM User Preferences");

            // Check to see if dmuserpref table exists
            if (Database.DoesTableExist("dmuserpref"))
            {
                // Grab all the table field names
                String[] fieldNames = Database.GetAllFieldNames("dmuserpref", "");


                // Check that all null-able fields do not contain any nulls, if number field replace with zero
                var nullableNumericFields = new List<String>();
                // Each field is added only if it exists in this table. This copes with tables that
                // lack some columns.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankNotAllowed))
                    if (fieldNames.Contains("id"))
                        nullableNumericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankNotAllowed))
                    if (fieldNames.Contains("contid"))
                        nullableNumericFields.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankNotAllowed))
                    if (fieldNames.Contains("fontsize"))
                        nullableNumericFields.Add("fontsize");


                // Check that all null-able date fields do not contain any nulls, if date field replace with blank date
                var nullableDateFields = new List<KeyValuePair<int, string>>();
                // Date fields are scanned for very old dates only when the DateErrorScanAllDates
                // rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.DateErrorScanAllDates))
                    if (fieldNames.Contains("datecreated"))
                        nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateErrorScanAllDates))
                    if (fieldNames.Contains("datemodified"))
                        nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));


                // Check that all required 'not null able' fields do not contain any nulls, if a number use zero else a blank string
                var notNullableFields = new List<KeyValuePair<int, string>>();
                // Ordinals here carry the same plus-one offset for the leading recno column. The
                // field name in each pair chooses which check runs below, so a field left out of
                // this list is never checked for empty values.
                if (fieldNames.Contains("id"))
                    notNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    notNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    notNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    notNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("contid"))
                    notNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid") + 1, "contid"));
                if (fieldNames.Contains("fontsize"))
                    notNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fontsize") + 1, "fontsize"));


                // Any work to do on this table?
                if (nullableNumericFields.Count > 0 || nullableDateFields.Count > 0 || notNullableFields.Count > 0)
                {
                    // Update the GUI on the current phase
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Start Task timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmuserpref,Summary,Invalid values");

                    // Check the keys are present and the values are valid.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmuserpref", "dmuserpref", "");
                    // Refactored to have less chance of a runtime error NullReference exception
                    if (reader != null)
                    {
                        // Counter for progress messages. It is reset to zero after each batch of
                        // 100000.
                        int tableRowIndex = 0;
                        // Only the first finding in this scan is logged with the feedback header.
                        // Every branch that logs a finding clears this flag afterwards.
                        bool addFeedbackHeader = true;
                        int feedbackIndex = 0;
                        String value = String.Empty;
                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops at a row boundary and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            // In this loop we check the nullable fields
                            // If we encounter a problem we will add the field to this list
                            // Because we know we READ will ALWAYS read the actual value in the field
                            // This may throw an exception when we do a get decimal on a nvarchar field 
                            // because the field is overflowing and cannot be converted.
                            // If this happens we are getting the '*' values stored in the field
                            List<String> problemFields = new List<String>();
                            foreach (String checkField in nullableNumericFields)
                            {
                                try
                                {
                                    // WARNING: If the field being read is bigger than the receiving variable we will get an exception
                                    // The field has to be smaller in bytes footprint as the define variable
                                    value = reader[checkField].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The message is matched by its opening text to tell an
                                    // overflowing numeric value apart from other read failures.
                                    // Both branches log the same kind of error and differ only in
                                    // the wording.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Cannot read value from 'dmuserpref." + checkField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", addFeedbackHeader);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Cannot read value from 'dmuserpref." + checkField + "'. Reason: " + ioe.Message + ".", "id", "Id", addFeedbackHeader);
                                    }
                                    // Recording the field here makes the not-nullable checks below
                                    // skip it for this row, so an unreadable value is reported
                                    // once rather than also as empty.
                                    problemFields.Add(checkField);
                                    addFeedbackHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Cannot read value from 'dmuserpref." + checkField + "'. Reason: " + ex.Message + ".", "id", "Id", addFeedbackHeader);
                                    addFeedbackHeader = false;
                                }

                                tableRowIndex++;
                                // Every 100000 increments the phase message is updated with a
                                // batch number, and the counter then starts again from zero.
                                if (tableRowIndex == 100000)
                                {
                                    feedbackIndex++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", feedbackIndex));
                                    tableRowIndex = 0;
                                }
                            }


                            // Check Nullable Date Fields
                            // From BT 12574 I have added the following logic to check for very old dates
                            // Older than 1899. This is to check for badly converted dates from CSV files, do this for all fields
                            foreach (KeyValuePair<int, string> key in nullableDateFields)
                            {
                                if (!reader.IsDBNull(key.Key))
                                {
                                    // Dates from 1899 onward, including the blank date, pass this
                                    // check. Empty dates are reported later in the not-nullable
                                    // checks.
                                    if (reader.GetDateTime(key.Key).Year < 1899)
                                    {
                                        DateTime retrievedDate = reader.GetDateTime(key.Key);
                                        // Before 01/01/1753 is an error and from 1753 to 1898 only
                                        // a warning. For example, year 1700 is logged as an error
                                        // and year 1850 as a suspect date.
                                        if (retrievedDate.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("dmuserpref", reader, String.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", retrievedDate.ToString("dd/MM/yyyy"), key.Value), "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // We will just log a warning, the database will accept a date from 01/01/1753 so it is not a major problem but not a date we expect to encounter
                                            HealthCheckerFeedback.LogTableWarning("dmuserpref", reader, String.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", retrievedDate.ToString("dd/MM/yyyy"), key.Value), "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }


                            // Check Not-Nullable Fields
                            // Did we read an unposted transaction, these conditions are less critical.
                            bool isUnpostedTransaction = (fieldNames.Contains("state") && reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> key in notNullableFields)
                            {
                                // Only check if no problems were discovered earlier
                                if (problemFields.Contains(key.Value) == false)
                                {
                                    // Determine field type by seeing what the expression column has in it...
                                    if (key.Value == "id")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.DoNotCareAboutValues))
                                        {
                                            // When IsPreMigrationHealthCheck is set, a zero id is
                                            // accepted and only a database null is reported.
                                            if (reader.IsDBNull(key.Key) || (reader.GetDecimalSafe(key.Key) == 0 && IsPreMigrationHealthCheck == false))
                                            {
                                                // This main field cannot be blank
                                                if (isUnpostedTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("dmuserpref", reader, "Field 'dmuserpref.id' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Field 'dmuserpref.id' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                // Clearing the flag keeps later findings from
                                                // repeating the header.
                                                addFeedbackHeader = false;
                                            }
                                        }
                                    }
                                    if (key.Value == "datecreated")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.DoNotCareAboutValues))
                                        {
                                            // This field can hold empty dates but really we need it to be filled with the empty date
                                            if (reader.IsDBNull(key.Key) || reader.GetDateTime(key.Key) == VariantBlankDate)
                                            {
                                                // This main field cannot be blank
                                                if (isUnpostedTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("dmuserpref", reader, "Field 'dmuserpref.datecreated' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Field 'dmuserpref.datecreated' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                addFeedbackHeader = false;
                                            }
                                        }
                                    }
                                    if (key.Value == "datemodified")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.DoNotCareAboutValues))
                                        {
                                            // This field can hold empty dates but really we need it to be filled with the empty date
                                            if (reader.IsDBNull(key.Key) || reader.GetDateTime(key.Key) == VariantBlankDate)
                                            {
                                                // This main field cannot be blank
                                                if (isUnpostedTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("dmuserpref", reader, "Field 'dmuserpref.datemodified' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Field 'dmuserpref.datemodified' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                addFeedbackHeader = false;
                                            }
                                        }
                                    }
                                    if (key.Value == "state")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.DoNotCareAboutValues))
                                        {
                                            // 0 if posted
                                            // 2 if not-posted
                                            if (reader.IsDBNull(key.Key) || reader.GetInt16Safe(key.Key) == 0)
                                            {
                                                // This main field cannot be blank
                                                if (isUnpostedTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("dmuserpref", reader, "Field 'dmuserpref.state' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Field 'dmuserpref.state' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                addFeedbackHeader = false;
                                            }
                                        }
                                    }

                                    if (key.Value == "contid")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.DoNotCareAboutValues))
                                        {
                                            if (reader.IsDBNull(key.Key) || reader.GetDecimalSafe(key.Key) == 0)
                                            {
                                                // This main field cannot be blank
                                                if (isUnpostedTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("dmuserpref", reader, "Field 'dmuserpref.contid' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Field 'dmuserpref.contid' value is empty but should have a value", "id", "Id", addFeedbackHeader);
                                                addFeedbackHeader = false;
                                            }
                                        }
                                    }

                                    if (key.Value == "fontsize")
                                    {
                                        // The lower bound applies only under the EmptyAllowed
                                        // rule. The upper bound below applies under
                                        // MaximumValueCheck, so each bound can be turned on by
                                        // itself.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyAllowed))
                                        {
                                            // This field can hold empty floats but really we need it to be filled with the empty 0 decimal
                                            if (!reader.IsDBNull(key.Key))
                                            {
                                                decimal storedValue = reader.GetDecimalSafe(key.Key);
                                                decimal minValue = new decimal(-9);
                                                // Zero is left out of the range check, so a stored 0
                                                // is never reported as below the minimum of -9.
                                                if (storedValue != 0 && reader.FieldValueIsLess<decimal>(key.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, String.Format("Field 'dmuserpref.fontsize' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", storedValue), "id", "Id", addFeedbackHeader);
                                                    addFeedbackHeader = false;
                                                }
                                            }
                                        }
                                    }
                                    // The same field is tested a second time here, for the upper
                                    // bound of 99.
                                    if (key.Value == "fontsize")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                        {
                                            // This field can hold empty floats but really we need it to be filled with the empty 0 decimal
                                            if (!reader.IsDBNull(key.Key))
                                            {
                                                decimal storedValue = reader.GetDecimalSafe(key.Key);
                                                decimal maxValue = new decimal(99);
                                                // Zero is excluded here as well. Only non-zero
                                                // values above 99 are reported.
                                                if (storedValue != 0 && reader.FieldValueIsGreater<decimal>(key.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmuserpref", reader, String.Format("Field 'dmuserpref.fontsize' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", storedValue), "id", "Id", addFeedbackHeader);
                                                    addFeedbackHeader = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate queries open readers of their
                        // own on the same table.
                        reader.Close();
                        reader = null;
                    }

                    // Stop Task timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmuserpref,Summary,Invalid values");
                }


                // Check for duplicate values that should be unique
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesNotRequired))
                {
                    // Start Task timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmuserpref,Summary,Duplicates");

                    // The id duplicate check is skipped in a pre-migration health check. The
                    // contid check below still runs in that case.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping returns one row for each repeated id value together with its
                        // count, so each duplicated value is logged once, however many copies of
                        // it there are.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmuserpref GROUP BY id HAVING count(*) > 1", "dmuserpref", "");
                        if (reader != null)
                        {
                            int feedbackIndex = 0;
                            while (reader.Read())
                            {
                                // Only the first duplicate row gets the feedback header. Because
                                // the counter goes back to zero at 100000, the header is written
                                // again at the start of each 100000 rows.
                                HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", feedbackIndex == 0);
                                feedbackIndex++;
                                if (feedbackIndex == 100000)
                                    feedbackIndex = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // This check runs even when the id check was skipped. It needs only the contid
                    // column to be present.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // contid is treated as unique, which means the table holds at most one
                        // preferences row per contact.
                        OleDbDataReader reader = Database.GetDataReader("SELECT contid, count(*) FROM dmuserpref GROUP BY contid HAVING count(*) > 1", "dmuserpref", "");
                        if (reader != null)
                        {
                            int feedbackIndex = 0;
                            while (reader.Read())
                            {
                                // contid duplicates are keyed and labelled by contid rather than
                                // by id.
                                HealthCheckerFeedback.LogTableError("dmuserpref", reader, "Duplicate values '" + reader.GetExpression("contid") + "' found in 'contid'. This should be unique.", "contid", "Contact Id", feedbackIndex == 0);
                                feedbackIndex++;
                                if (feedbackIndex == 100000)
                                    feedbackIndex = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Stop Task timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmuserpref,Summary,Duplicates");
                }
            }

            // This matches the LogPhaseStart call at the top of the method and always runs,
            // whatever the checks found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
