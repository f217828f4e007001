/*
 * Checks the dmremlog table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. If the table exists, its field names decide which checks apply, and the
 * enabled rules decide which fields go into the lists. One pass over every row then tests integer
 * reads, very old dates and empty required values. A second query, run only when duplicate
 * checking applies, reports ids that occur more than once. The phase start and end calls bracket
 * all of this, and each pass sits between start and end timing calls that share one key string.
 */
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
        /// Stops reading rows as soon as Result.ProcessCancelled is set. Phase start and end are
        /// logged even when the table is missing.
        /// </summary>
        private void ValidateTable_dmremlog()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmremlog", "dmremlog", "Remote Audit Log");

            // When the table is missing, no check runs and only the phase end is logged.
            if (Database.DoesTableExist("dmremlog"))
            {
                // These names serve two purposes: they say which checks apply, and GetArrayIndex
                // gives each field's position for reading by ordinal.
                string[] passedFieldNames = Database.GetAllFieldNames("dmremlog", "");

                // Integer fields are read by name, so they need no ordinal. A field is listed only
                // when the FieldTypeInt rule is on and the field exists.
                List<string> intFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeInt) && passedFieldNames.Contains("id")) intFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeInt) && passedFieldNames.Contains("remlogid")) intFields.Add("remlogid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeInt) && passedFieldNames.Contains("contid")) intFields.Add("contid");

                // The key is the reader ordinal, which is the name index plus one because the
                // query puts recno at ordinal 0. For example, if datecreated is the third name
                // (index 2), it is read at ordinal 3.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDate) && passedFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(passedFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldTypeDate) && passedFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(passedFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> notEmptyFields = new List<KeyValuePair<int, string>>();
                // These fields are listed whatever the rules are. The NonEmptyRequired rule is
                // checked for each field inside the switch below.
                if (passedFieldNames.Contains("id")) notEmptyFields.Add(new KeyValuePair<int, string>(passedFieldNames.GetArrayIndex("id") + 1, "id"));
                if (passedFieldNames.Contains("datecreated")) notEmptyFields.Add(new KeyValuePair<int, string>(passedFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (passedFieldNames.Contains("datemodified")) notEmptyFields.Add(new KeyValuePair<int, string>(passedFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (passedFieldNames.Contains("state")) notEmptyFields.Add(new KeyValuePair<int, string>(passedFieldNames.GetArrayIndex("state") + 1, "state"));



                // The full table scan is skipped when there is nothing field-level to test.
                if (intFields.Count > 0 || dateFields.Count > 0 ||
                    notEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmremlog,Summary,Invalid values");

                    // RecNo() is prepended as the first column, which is what shifts every field
                    // ordinal up by one.
                    OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmremlog", "dmremlog", "");

                    // A null reader skips the scan, but the end time is still logged so the timing
                    // pair stays matched.
                    if (dbReader != null)
                    {
                        // recordCounter is increased once per integer field checked, not once per
                        // row. With all three integer fields present, a batch message therefore
                        // comes about every 33,334 rows, and with none there are no batch messages
                        // at all.
                        int recordCounter = 0;
                        // firstError is passed to the log calls and becomes false after the first
                        // logged error, so only that error gets true. The date checks pass true
                        // every time.
                        bool firstError = true;
                        int debugProgressCounter = 0;

                        string fieldValue = string.Empty;

                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between rows. The loop also ends when the reader runs out of rows.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            if (!dbReader.Read()) break;

                            // Collects fields whose read threw InvalidOperationException, so that
                            // the empty-value checks below do not read them again. Other
                            // exceptions are logged but do not add the field here.
                            List<string> columnsWithValueReadError = new List<string>();

                            foreach (string intField in intFields)
                            {
                                try
                                {
                                    fieldValue = dbReader[intField].ToString();
                                }
                                catch (InvalidOperationException exDecimalVariant)
                                {
                                    // A match on the message prefix picks a more specific
                                    // explanation, that the stored value is too large for the
                                    // field. Any other InvalidOperationException reports the
                                    // provider's own message.
                                    if (exDecimalVariant.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Cannot read value from 'dmremlog." + intField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Cannot read value from 'dmremlog." + intField + "'. Reason: " + exDecimalVariant.Message + ".", "id", "Id", firstError);
                                    columnsWithValueReadError.Add(intField);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {

                                    HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Cannot read value from 'dmremlog." + intField + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                recordCounter++;
                                if (recordCounter == 100000)
                                {
                                    debugProgressCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", debugProgressCounter));
                                    recordCounter = 0;
                                }
                            }
                            foreach (var dateField in dateFields)
                            {

                                // Null dates are skipped. A year before 1899 is reported, either
                                // as an error or as a warning. For example, 1700 is below 1753 and
                                // gives an error, while 1800 is between 1753 and 1898 and gives a
                                // warning.
                                if (!dbReader.IsDBNull(dateField.Key) && dbReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = dbReader.GetDateTime(dateField.Key);
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmremlog", dbReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A state of 2 turns the empty-value errors for this row into
                            // warnings. Because the test compares the ToString text, a null state
                            // gives an empty string and does not match.
                            bool DoStateDependentTest = passedFieldNames.Contains("state") && dbReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> requiredField in notEmptyFields)
                            {
                                // Fields that already failed to read are skipped, so a failed read
                                // is not reported a second time as an empty value.
                                if (!columnsWithValueReadError.Contains(requiredField.Value))
                                {
                                    bool isEmpty;
                                    switch (requiredField.Value)
                                    {
                                        case "id":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyRequired))
                                                break;

                                            // id counts as empty when it is null or zero. Zero is
                                            // accepted during a pre-migration check, and only null
                                            // counts as empty then.
                                            isEmpty = dbReader.IsDBNull(requiredField.Key) ||
                                                        (dbReader.GetDecimalSafe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck);
                                            if (isEmpty)
                                            {
                                                if (DoStateDependentTest)
                                                    HealthCheckerFeedback.LogTableWarning("dmremlog", dbReader, "Field 'dmremlog.id' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Field 'dmremlog.id' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                            break;

                                        case "datecreated":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyRequired))
                                                break;
                                            // A date counts as empty when it is null or equals
                                            // VariantBlankDate, the value treated as a blank date.
                                            isEmpty = dbReader.IsDBNull(requiredField.Key) ||
                                                        dbReader.GetDateTime(requiredField.Key) == VariantBlankDate;
                                            if (isEmpty)
                                            {
                                                if (DoStateDependentTest)
                                                    HealthCheckerFeedback.LogTableWarning("dmremlog", dbReader, "Field 'dmremlog.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Field 'dmremlog.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                            break;

                                        case "datemodified":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyRequired))
                                                break;
                                            isEmpty = dbReader.IsDBNull(requiredField.Key) ||
                                                        dbReader.GetDateTime(requiredField.Key) == VariantBlankDate;
                                            if (isEmpty)
                                            {
                                                if (DoStateDependentTest)
                                                    HealthCheckerFeedback.LogTableWarning("dmremlog", dbReader, "Field 'dmremlog.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Field 'dmremlog.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                            break;

                                        case "state":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyRequired))
                                                continue; // Check the next item in the list
                                            // state counts as empty when it is null or zero.
                                            isEmpty = dbReader.IsDBNull(requiredField.Key) ||
                                                        dbReader.GetInt16Safe(requiredField.Key) == 0;
                                            if (isEmpty)
                                            {
                                                if (DoStateDependentTest)
                                                    HealthCheckerFeedback.LogTableWarning("dmremlog", dbReader, "Field 'dmremlog.state' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Field 'dmremlog.state' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicates pass opens its own reader on
                        // the same table.
                        dbReader.Close();
                        dbReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmremlog,Summary,Invalid values");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmremlog,Summary,Duplicates");

                    // The duplicate query is skipped when the run is cancelled, during a
                    // pre-migration check, or when there is no id field. The start and end times
                    // are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck &&
                        passedFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that appears more than once, so each
                        // repeated id is reported once however many copies exist.
                        OleDbDataReader dbReader = Database.GetDataReader("SELECT id, count(*) FROM dmremlog GROUP BY id HAVING count(*) > 1", "dmremlog", "");
                        if (dbReader != null)
                        {

                            int recordCounter = 0;
                            while (dbReader.Read())
                            {
                                // recordCounter == 0 is true for the first duplicate, and again
                                // after every reset. The counter returns to 0 after 100000 rows,
                                // so row 100001 passes true again.
                                HealthCheckerFeedback.LogTableError("dmremlog", dbReader, "Duplicate values '" + dbReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCounter == 0);
                                recordCounter++;
                                if (recordCounter == 100000) recordCounter = 0;
                            }

                            dbReader.Close();
                            dbReader = null;


                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmremlog,Summary,Duplicates");
                }
            }

            // Ends the phase in every case, including when the table is missing or the run was
            // cancelled.
            HealthCheckerFeedback.LogPhaseEnd();

        }

    }
}
