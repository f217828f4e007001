/*
 * Checks the dmengskill (Engineer Skills) table of a FoxPro company database as one logged phase
 * of the health check. It reads the column names, then builds the lists of checks to run from the
 * enabled rules and the columns that are present. One reader then streams the records through
 * those checks, logging errors and warnings for unreadable, empty, very old or out-of-range
 * values. A grouped query then reports repeated id values. Phase start and end messages bracket
 * all the work, and start and end timing entries bracket each section.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        // Table: dmengskill
        void ValidateTable_dmengskill()
        {
            // Section feedback - phase start
            HealthCheckerFeedback.LogPhaseStart("Table dmengskill", "dmengskill", "Engineer Skills");

            // When the table is missing, no checks run and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dmengskill"))
            {
                // Get the table field names
                string[] fieldNames = Database.GetAllFieldNames("dmengskill");

                // Cannot be null
                var GenericNotNullableFields = new List<string>();
                // A column goes on a list only if the table has it, so a missing column is skipped
                // rather than making a named read throw later. The same rule test is repeated for
                // each column.
                if (DoCheckRule(HealthCheckerRuleTypes.GenericNotNullable) && fieldNames.Contains("id"))
                    GenericNotNullableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.GenericNotNullable) && fieldNames.Contains("contid"))
                    GenericNotNullableFields.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.GenericNotNullable) && fieldNames.Contains("skillrate"))
                    GenericNotNullableFields.Add("skillrate");


                // Cannot be earlier than 1753
                var GenericNotPreStartOfTimeDateTimeFields = new List<KeyValuePair<Int32, string>>();
                // Key is the reader ordinal, the field-name index plus one, because the query puts
                // RecNo() in column 0. Example: datecreated at index 3 in fieldNames is read at
                // ordinal 4. This holds only while GetAllFieldNames gives the columns in the same
                // order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.GenericNotPreStartOfTimeDateTime) && fieldNames.Contains("datecreated")) GenericNotPreStartOfTimeDateTimeFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.GenericNotPreStartOfTimeDateTime) && fieldNames.Contains("datemodified")) GenericNotPreStartOfTimeDateTimeFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));


                // Ordinal and name pairs for the specific field checks
                var SpecificDateTimeFieldsOrdinalNameValuePairs = new List<KeyValuePair<int, string>>();
                // Despite its name this list also holds id, state and skillrate, and each entry is
                // sent to its own case in the switch below. Entries are added whatever rules are
                // enabled, and each case then checks its own rule for every row.
                if (fieldNames.Contains("id"))
                    SpecificDateTimeFieldsOrdinalNameValuePairs.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    SpecificDateTimeFieldsOrdinalNameValuePairs.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    SpecificDateTimeFieldsOrdinalNameValuePairs.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    SpecificDateTimeFieldsOrdinalNameValuePairs.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("skillrate"))
                    SpecificDateTimeFieldsOrdinalNameValuePairs.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("skillrate") + 1, "skillrate"));

                // Only run through the table if there is at least one field to check
                if (GenericNotNullableFields.Count > 0 || GenericNotPreStartOfTimeDateTimeFields.Count > 0 || SpecificDateTimeFieldsOrdinalNameValuePairs.Count > 0)
                {
                    // The timing key must match the LogEndTime call made after the reader is
                    // closed.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengskill,Summary,Invalid values");

                    // The RecNo() column is the reason every ordinal stored above is offset by
                    // one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmengskill", "dmengskill");

                    // When no reader is returned, no rows are checked, but the end time is still
                    // logged.
                    if (reader != null)
                    {
                        // count goes up once for each not-null field read, not once for each row,
                        // and a batch message is logged at every 100000. Example: with all three
                        // not-null fields present, a batch message appears about every 33,334
                        // rows.
                        Int32 count = 0;
                        // Passed to each log call and cleared after the first error or warning
                        // that the not-null and specific checks log. The date checks pass true
                        // directly and leave it unchanged.
                        bool isFirstIteration = true;

                        Int32 batch = 0;
                        string currentString = string.Empty;

                        // Cancellation is tested before each row. Once it is set, the remaining
                        // rows are not read and the reader is closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Build a collection of fields that are to be checked
                            List<string> fieldsToBeIgnored = new List<string>();

                            //------------------
                            // Not null records
                            //------------------
                            foreach (String fieldName in GenericNotNullableFields)
                            {
                                // The read itself is the test. A value that reads successfully
                                // logs nothing here.
                                try
                                {
                                    currentString = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException x) 
                                {
                                    // This provider message for an unreadable decimal is replaced
                                    // with a plainer explanation that the stored value is too
                                    // large for the field.
                                    if (x.Message.StartsWith("The provider could not determine the Decimal value"))
                                         HealthCheckerFeedback.LogTableError("dmengskill", reader, "Cannot read value from 'dmengskill." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstIteration);
                                    else 
                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, "Cannot read value from 'dmengskill." + fieldName + "'. Reason: " + x.Message + ".", "id", "Id", isFirstIteration);

                                    // Only this exception type adds the field to
                                    // fieldsToBeIgnored, so the specific checks for that field are
                                    // skipped for this row only. Example: an unreadable skillrate
                                    // gets no bound checks.
                                    fieldsToBeIgnored.Add(fieldName);
                                    isFirstIteration = false;
                                }
                                catch (Exception x)
                                {
                                    // Other exceptions are logged but do not add the field to
                                    // fieldsToBeIgnored, so its specific checks still run on this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("dmengskill", reader, "Cannot read value from 'dmengskill." + fieldName + "'. Reason: " + x.Message + ".", "id", "Id", isFirstIteration);
                                    isFirstIteration = false;
                                }

                                // count increases even when the read failed, so the progress
                                // batches follow the number of reads attempted.
                                ++count;
                                if (count == 100000)
                                {
                                    ++batch;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    count = 0;
                                }
                            }

                            //------------------
                            // Pre SQL Date Time records
                            //------------------
                            foreach (KeyValuePair<Int32, string> ordinalNamePair in GenericNotPreStartOfTimeDateTimeFields)
                            {
                                // Only non-null dates before 1899 go further. Example: 01/01/1700
                                // is an error, 15/06/1850 is a warning, and any date from 1899
                                // onward logs nothing.
                                if (!(reader.IsDBNull(ordinalNamePair.Key)) && (reader.GetDateTime(ordinalNamePair.Key).Year < 1899))
                                {
                                    var fieldValue = reader.GetDateTime(ordinalNamePair.Key);
                                    if (fieldValue.Year < 1753) // Valid SQL Server DateTime type but Opera would have a conversion issue when wanting to look at this record via DateTime2 type
                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + ordinalNamePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmengskill", reader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + ordinalNamePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            //------------------
                            // Specific data field based checks and classifiers
                            //------------------
                            var isDeletedRecord = fieldNames.Contains("state") && (reader["state"]).ToString() == "2";
                            // isDeletedRecord is true when state reads as "2". In the empty-value
                            // cases below, such rows are logged as warnings instead of errors.
                            foreach (KeyValuePair<Int32, string> ordinalNamePair in SpecificDateTimeFieldsOrdinalNameValuePairs)
                            {
                                // Only process the checks for this field if we've not found a casting error for it
                                if (!fieldsToBeIgnored.Contains(ordinalNamePair.Value))
                                    switch (ordinalNamePair.Value)
                                    {
                                        //------------------ 
                                        // Not null and empty string records
                                        case "id":
                                            // An id counts as empty when it is null, or when it is
                                            // zero outside a pre-migration check. A pre-migration
                                            // run lets a zero id pass but still reports a null
                                            // one.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                if (reader.IsDBNull(ordinalNamePair.Key) || ((reader.GetDecimalSafe(ordinalNamePair.Key)) == Decimal.Zero && !IsPreMigrationHealthCheck))
                                                {
                                                    // Check to see if we're checking an inactive record.  If so then it should still be an error but we'll tag it as Warning. It's confusing for the client to see Error messages that they can't do anything about.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmengskill", reader, "Field 'dmengskill.id' value is empty but should have a value", "id", "Id", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, "Field 'dmengskill.id' value is empty but should have a value", "id", "Id", isFirstIteration);

                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // the class's VariantBlankDate value.
                                                if (reader.IsDBNull(ordinalNamePair.Key) || (reader.GetDateTime(ordinalNamePair.Key) == VariantBlankDate))
                                                {
                                                    // Check to see if we're checking an inactive record.  If so then it should still be an error but we'll tag it as Warning. It's confusing for the client to see Error messages that they can't do anything about.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmengskill", reader, "Field 'dmengskill.datecreated' value is empty but should have a value", "id", "Id", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, "Field 'dmengskill.datecreated' value is empty but should have a value", "id", "Id", isFirstIteration);

                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                if (reader.IsDBNull(ordinalNamePair.Key) || (reader.GetDateTime(ordinalNamePair.Key) == VariantBlankDate))
                                                {
                                                    // Check to see if we're checking an inactive record.  If so then it should still be an error but we'll tag it as Warning. It's confusing for the client to see Error messages that they can't do anything about.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmengskill", reader, "Field 'dmengskill.datemodified' value is empty but should have a value", "id", "Id", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, "Field 'dmengskill.datemodified' value is empty but should have a value", "id", "Id", isFirstIteration);

                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // A state counts as empty when it is null or reads
                                                // as zero through GetInt16Safe.
                                                if (reader.IsDBNull(ordinalNamePair.Key) || ((reader.GetInt16Safe(ordinalNamePair.Key)) == 0))
                                                {
                                                    // Check to see if we're checking an inactive record.  If so then it should still be an error but we'll tag it as Warning. It's confusing for the client to see Error messages that they can't do anything about.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmengskill", reader, "Field 'dmengskill.state' value is empty but should have a value", "id", "Id", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, "Field 'dmengskill.state' value is empty but should have a value", "id", "Id", isFirstIteration);

                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "skillrate":
                                            // skillrate must lie between -9 and 99. A null value
                                            // skips both bounds, and zero is always let through.
                                            // Example: -12 and 150 are errors, while 0 and 50
                                            // pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumBoundryCheck))
                                            {
                                                if (!reader.IsDBNull(ordinalNamePair.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(ordinalNamePair.Key);
                                                    var minimumValue = (Decimal)(-9);

                                                    // The value read as a decimal is used only for the
                                                    // zero test and the message. FieldValueIsLess makes
                                                    // the bound comparison from the column at this
                                                    // ordinal.
                                                    if (fieldValue != Decimal.Zero && reader.FieldValueIsLess(ordinalNamePair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, string.Format("Field 'dmengskill.skillrate' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }

                                            // This maximum check is separate from the minimum
                                            // check, so either rule can be turned off alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumBoundryCheck))
                                            {
                                                if (!reader.IsDBNull(ordinalNamePair.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(ordinalNamePair.Key);
                                                    var maximumValue = (Decimal)99;

                                                    if (fieldValue != Decimal.Zero && reader.FieldValueIsGreater(ordinalNamePair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmengskill", reader, string.Format("Field 'dmengskill.skillrate' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }

                            }
                        }
                        // The reader is closed only after the loop ends, whether the rows ran out
                        // or the run was cancelled.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengskill,Summary,Invalid values");
                }


                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The timing pair is logged whenever the Duplicates rule is on, even when
                    // cancellation or a pre-migration check skips the query itself.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengskill,Summary,Duplicates");
                    // A pre-migration health check skips the duplicate search entirely, just as it
                    // lets a zero id pass above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Without an id column there is nothing to group on, so no duplicates are
                        // reported.
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The query returns one row for each id value that appears more than
                            // once. The count column is not used in the message.
                            OleDbDataReader reader2 = Database.GetDataReader("SELECT id, count(*) FROM dmengskill GROUP BY id HAVING count(*) > 1", "dmengskill");
                            if (reader2 != null)
                            {
                                Int32 count2 = 0;
                                while (reader2.Read())
                                {
                                    // count2 == 0 marks the first duplicate group logged, and
                                    // again after every 100000 groups. Example: the 1st and
                                    // 100001st groups are logged with true.
                                    HealthCheckerFeedback.LogTableError("dmengskill", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count2 == 0);
                                    ++count2;
                                    // Resetting count2 at 100000 keeps it bounded and makes the
                                    // first-group flag repeat in blocks of that size.
                                    if (count2 == 100000) count2 = 0;
                                }
                                reader2.Close();
                                reader2 = null;
                            }
                        }
                    }
                    // Ends the duplicates timing that was started above, whether or not the query
                    // ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengskill,Summary,Duplicates");
                }
            }
            // Section Feedback - phase end
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
