using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_addegrp()

             {
                // Every message in this method is logged under the table name addegrp, using id as
                // the record identifier.
                HealthCheckerFeedback.LogPhaseStart("Table addegrp", "addegrp", "Report email groups");

                // If the table is missing, only the phase start and end are logged and no checks
                // run.
                if (Database.DoesTableExist("addegrp"))
                {
                    //Find all the fields from the table in the database
                    string[] dbFields = Database.GetAllFieldNames("addegrp");

                    //---Identity----------------------------------------------------------------------------------
                    //Fields check for empty
                    List<string> fieldsToCheckForEmpty = new List<string>();

                    if (DoCheckRule(HealthCheckerRuleTypes.FieldToCheckForEmpty) && dbFields.Contains("id")) fieldsToCheckForEmpty.Add("id");//--- Unique ID 
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldToCheckForEmpty) && dbFields.Contains("eg_order")) fieldsToCheckForEmpty.Add("eg_order");//--- Group order 

                    //Fields with dates to check for old data
                    List<KeyValuePair<int, string>> fieldsWithDatesToCheckForOldData = new List<KeyValuePair<int, string>>();
                    // The key is the reader ordinal, which is the dbFields index + 1 because of
                    // the leading recno column. For example, if datecreated is at index 3 in
                    // dbFields, it is read at ordinal 4.
                    if (DoCheckRule(HealthCheckerRuleTypes.DateFieldToValidate) && dbFields.Contains("datecreated")) fieldsWithDatesToCheckForOldData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datecreated") + 1, "datecreated"));//---Date created 
                    if (DoCheckRule(HealthCheckerRuleTypes.DateFieldToValidate) && dbFields.Contains("datemodified")) fieldsWithDatesToCheckForOldData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datemodified") + 1, "datemodified"));//---Last modified 

                    //Fields to check for invalid data
                    List<KeyValuePair<int, string>> fieldsToCheckForInvalidData = new List<KeyValuePair<int, string>>();
                    // These entries are added whatever the rules say. Each case in the switch
                    // below checks its own rule, so a field can be listed here and still never be
                    // checked.
                    if (dbFields.Contains("id")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("id") + 1, "id"));//---Unique ID 
                    if (dbFields.Contains("datecreated")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datecreated") + 1, "datecreated"));//---Date created 
                    if (dbFields.Contains("datemodified")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("datemodified") + 1, "datemodified"));//---Last modified 
                    if (dbFields.Contains("state")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("state") + 1, "state"));//---Record changed by process 
                    if (dbFields.Contains("eg_order")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(dbFields.GetArrayIndex("eg_order") + 1, "eg_order"));//--- Group order 

                    //Check for empty, old and invalid data
                    if (fieldsToCheckForEmpty.Count > 0 || fieldsWithDatesToCheckForOldData.Count > 0 || fieldsToCheckForInvalidData.Count > 0)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                        // This name must match the one passed to LogEndTime below so the two
                        // timing entries pair up.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.addegrp,Summary,Invalid values");

                        int checknum = 0;
                        // RecNo() is selected before *, so every table column sits one ordinal
                        // later in the reader than in dbFields. This is why the ordinals built
                        // above add 1 to GetArrayIndex. If the recno column is dropped or moved,
                        // every ordinal-based read here will hit the wrong column.
                        OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM addegrp", "addegrp");

                        if (reader != null)
                        {
                            int fieldNumber = 0;
                            // This stays true until the first problem is logged for this table,
                            // and every log call passes it. Only the first logged error or warning
                            // carries true; every later one, in any row, gets false.
                            bool genericError = true;
                            int batchCounter = 0;
                            string problemValue = string.Empty;

                            // Cancellation is only checked between rows. A row that has started is
                            // always finished.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                //Go through the reader object's fields that is have string data types to check for empty values
                                List<string> emptyFields = new List<string>();
                                foreach (string field in fieldsToCheckForEmpty)
                                {
                                    //Read the value for the field
                                    try
                                    {
                                        // The read is only a probe to see whether the value can be
                                        // fetched. The string itself is not compared against
                                        // anything here.
                                        problemValue = reader[field].ToString();
                                    }
                                    catch (InvalidOperationException ioEx)
                                    {
                                        // A decimal value that is too large for the provider shows
                                        // up as an InvalidOperationException with this message,
                                        // and it gets its own explanation in the report.
                                        if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("addegrp", reader, "Cannot read value from 'addegrp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", genericError);
                                        else
                                            HealthCheckerFeedback.LogTableError("addegrp", reader, "Cannot read value from 'addegrp." + field + "'. Reason: " + ioEx.Message + ".", "id", "Id", genericError);

                                        // A field that could not be read is recorded here so that
                                        // the invalid-value switch skips it for this row. The
                                        // switch would otherwise read the same failing value again
                                        // and log a second message.
                                        emptyFields.Add(field);

                                        genericError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Other read failures are logged with the provider's
                                        // message. This branch does not add the field to
                                        // emptyFields.
                                        HealthCheckerFeedback.LogTableError("addegrp", reader, "Cannot read value from 'addegrp." + field + "'. Reason: " + ex.Message + ".", "id", "Id", genericError);
                                        genericError = false;
                                    }

                                    // This counts field reads, not records. With both id and
                                    // eg_order in the list, a batch message appears about every
                                    // 50,000 rows. If no fields are checked for empty, no batch
                                    // message is ever logged.
                                    checknum++;

                                    //Log a message indicating another batch in case the number of records is big
                                    if (checknum == 100000)
                                    {
                                        batchCounter++;
                                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
                                        checknum = 0;
                                    }
                                }

                                //Go through the reader object's fields that are fields containing date values and check for very old date values
                                foreach (KeyValuePair<int, string> fieldWithDate in fieldsWithDatesToCheckForOldData)
                                {
                                    //Not null
                                    if (!reader.IsDBNull(fieldWithDate.Key))
                                    {
                                        //Very old dates
                                        if (reader.GetDateTime(fieldWithDate.Key).Year < 1899)
                                        {
                                            // The date is read again here so that both the error
                                            // and the warning messages can show it in dd/MM/yyyy
                                            // form.
                                            DateTime val = reader.GetDateTime(fieldWithDate.Key);

                                            if (val.Year < 1753)
                                                HealthCheckerFeedback.LogTableError("addegrp", reader, "Invalid date '" + val.ToString("dd/MM/yyyy") + "' in field '" + fieldWithDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                                HealthCheckerFeedback.LogTableWarning("addegrp", reader, "Suspect date '" + val.ToString("dd/MM/yyyy") + "' in field '" + fieldWithDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }

                                //Go through the reader object's fields to check for invalid values where expected values are not the norm
                                //Is the state field = 2, in which case the data is queried and validated and placed temporary tables...in which case we need to handle blanks differently
                                bool upfrontDataVersion = (dbFields.Contains("state") && reader["state"].ToString() == "2");

                                // Despite its name, this loop variable holds every field that
                                // needs a value check, not only the date fields.
                                foreach (KeyValuePair<int, string> dateField in fieldsToCheckForInvalidData)
                                {
                                    //Only check if the field reading has been successful and has not been added in the empty fields collection
                                    if (!emptyFields.Contains(dateField.Value))
                                    {
                                        switch (dateField.Value)
                                        {
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldToCheckMustHaveValue))
                                                {
                                                    //Not null or blank
                                                    if (reader.IsDBNull(dateField.Key) || (reader.GetDecimalSafe(dateField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                    {
                                                        if (upfrontDataVersion)//In the temporary tables flows of v6/v7, the fields default values are different from what they are in the file data
                                                            HealthCheckerFeedback.LogTableWarning("addegrp", reader, "Field 'addegrp.id' value is empty but should have a value", "id", "Id", genericError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("addegrp", reader, "Field 'addegrp.id' value is empty but should have a value", "id", "Id", genericError);

                                                        genericError = false;
                                                    }
                                                }
                                                // Each case ends with a break. Field names that are
                                                // not listed in the switch fall through without
                                                // being checked.
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldToCheckMustHaveValue))
                                                {
                                                    //Not null or blank
                                                    if (reader.IsDBNull(dateField.Key) || reader.GetDateTime(dateField.Key) == VariantBlankDate)
                                                    {
                                                        if (upfrontDataVersion)//In the temporary tables flows of v6/v7, the fields default values are different from what they are in the file data
                                                            HealthCheckerFeedback.LogTableWarning("addegrp", reader, "Field 'addegrp.datecreated' value is empty but should have a value", "id", "Id", genericError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("addegrp", reader, "Field 'addegrp.datecreated' value is empty but should have a value", "id", "Id", genericError);

                                                        genericError = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldToCheckMustHaveValue))
                                                {
                                                    //Not null or blank
                                                    if (reader.IsDBNull(dateField.Key) || reader.GetDateTime(dateField.Key) == VariantBlankDate)
                                                    {
                                                        if (upfrontDataVersion)//In the temporary tables flows of v6/v7, the fields default values are different from what they are in the file data
                                                            HealthCheckerFeedback.LogTableWarning("addegrp", reader, "Field 'addegrp.datemodified' value is empty but should have a value", "id", "Id", genericError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("addegrp", reader, "Field 'addegrp.datemodified' value is empty but should have a value", "id", "Id", genericError);

                                                        genericError = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldToCheckMustHaveValue))
                                                {
                                                    //Not null or blank
                                                    if (reader.IsDBNull(dateField.Key) || reader.GetInt16Safe(dateField.Key) == 0)
                                                    {
                                                        if (upfrontDataVersion)//In the temporary tables flows of v6/v7, the fields default values are different from what they are in the file data
                                                            HealthCheckerFeedback.LogTableWarning("addegrp", reader, "Field 'addegrp.state' value is empty but should have a value", "id", "Id", genericError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("addegrp", reader, "Field 'addegrp.state' value is empty but should have a value", "id", "Id", genericError);

                                                        genericError = false;
                                                    }
                                                }
                                                break;
                                            case "eg_order":
                                                // The minimum and maximum checks each depend on
                                                // their own rule, so either one can run without the
                                                // other.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
                                                {
                                                    //Minimum value check for Int fields
                                                    if (!reader.IsDBNull(dateField.Key))
                                                    {
                                                        decimal val = reader.GetDecimalSafe(dateField.Key);
                                                        decimal minValue = -99;
                                                        // Zero is never reported as out of range. The
                                                        // allowed range is -99 to 999, so -100 gives an
                                                        // error and -99 does not.
                                                        if (val != 0 && reader.FieldValueIsLess<decimal>(dateField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("addegrp", reader, string.Format("Field 'addegrp.eg_order' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", val), "id", "Id", genericError);
                                                            genericError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
                                                {
                                                    //Maximum value check for Int fields
                                                    if (!reader.IsDBNull(dateField.Key))
                                                    {
                                                        decimal val = reader.GetDecimalSafe(dateField.Key);
                                                        decimal maxValue = 999;
                                                        // The upper bound is inclusive: 999 passes and 1000
                                                        // gives an error. Zero is skipped here as well.
                                                        if (val != 0 && reader.FieldValueIsGreater<decimal>(dateField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("addegrp", reader, string.Format("Field 'addegrp.eg_order' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", val), "id", "Id", genericError);
                                                            genericError = false;
                                                        }
                                                    }
                                                }

                                                break;
                                        }
                                    }
                                }
                            }

                            // The reader is closed here so the table is not held open during the
                            // duplicate query below.
                            reader.Close();
                            reader = null;
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.addegrp,Summary,Invalid values");
                    }

                    //---Summary checks/Metadata - to find duplicates----------------------------------------------------------------		
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldWithDuplicate))//Check for duplicates
                    {
                        // This name must match the one passed to LogEndTime at the end of the
                        // duplicate block.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.addegrp,Summary,Duplicates");

                        // Duplicate ids are not looked for in a pre-migration check, or after the
                        // user has cancelled. The timing start and end entries are still logged in
                        // both cases.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        {
                            if (dbFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Only ids that occur more than once are returned, one row per id,
                                // so each duplicated id is reported once however many copies it
                                // has.
                                OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM addegrp GROUP BY id HAVING count(*) > 1", "addegrp");

                                if (reader != null)
                                {
                                    int loopCounter = 0;

                                    // Every row returned is a duplicated id, so each one is logged
                                    // as an error.
                                    while (reader.Read())
                                    {
                                        // The flag is true for the first duplicate and again every
                                        // 100,000 rows, when the counter wraps.
                                        HealthCheckerFeedback.LogTableError("addegrp", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (loopCounter == 0));

                                        loopCounter++;
                                        if (loopCounter == 100000) loopCounter = 0;
                                    }

                                    reader.Close();
                                    reader = null;
                                }
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.addegrp,Summary,Duplicates");
                    }
                }

                // This always pairs with the LogPhaseStart above, even when the table is missing
                // or the run was cancelled.
                HealthCheckerFeedback.LogPhaseEnd();
            }
    }
}
