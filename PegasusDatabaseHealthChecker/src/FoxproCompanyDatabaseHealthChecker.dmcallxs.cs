using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks dmcallxs in up to two passes: a record-by-record scan for unreadable text values,
        /// old dates and empty mandatory fields, then a grouped query for duplicate ids. If the
        /// table does not exist, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_dmcallxs()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcallxs", "dmcallxs", "HDC Accessories");

            if (Database.DoesTableExist("dmcallxs"))
            {
                // Contains on the array is an exact, case-sensitive match, so a field only counts
                // when its name is written exactly as below.
                string[] fieldNames = Database.GetAllFieldNames("dmcallxs");

                List<string> textFieldsToCheck = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_InvalidChars) && fieldNames.Contains("id")) textFieldsToCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_InvalidChars) && fieldNames.Contains("callxsid")) textFieldsToCheck.Add("callxsid");
                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_InvalidChars) && fieldNames.Contains("helpid")) textFieldsToCheck.Add("helpid");

                List<KeyValuePair<int, string>> dateFieldsToCheck = new List<KeyValuePair<int, string>>();

                // The key is the reader ordinal. RecNo() is selected first, so each field sits one
                // place after its index in fieldNames; for example, index 3 is read at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_Dates) && fieldNames.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_Dates) && fieldNames.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> blankInvalidFieldsToCheck = new List<KeyValuePair<int, string>>();

                // These four are added whatever rules are on. Each case below checks
                // Integrity_MandatoryFields again, so with that rule off they are listed but never
                // tested.
                if (fieldNames.Contains("id")) blankInvalidFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) blankInvalidFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) blankInvalidFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) blankInvalidFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // The blank list fills from field presence alone, so this scan runs whenever any
                // of those four fields exists, even with every rule switched off.
                if (textFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || blankInvalidFieldsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcallxs,Summary,Invalid values");

                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcallxs");

                    // A null reader skips the scan, but the end time below is still logged, so
                    // start and end always pair.
                    if (reader != null)
                    {
                        int counter = 0;
                        bool firstRow = true;

                        int batch = 0;

                        string value = string.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Keep a track of which text fields had a problem, so we dont check them again
                            List<string> badFields = new List<string>();

                            foreach (string fieldName in textFieldsToCheck)
                            {
                                // Get the field value
                                try
                                {
                                    value = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Cannot read value from '{"dmcallxs" + "." + fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Cannot read value from '{"dmcallxs" + "." + fieldName}'. Reason: {ex.Message}.", "id", "Id", firstRow);
                                    }

                                    // Only fields that fail with InvalidOperationException go into
                                    // badFields. A field that fails with any other exception is
                                    // still read in the blank check below.
                                    badFields.Add(fieldName);

                                    // This is so the details appear in a nice big red banner, and not lots of little ones.
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Cannot read value from '{"dmcallxs" + "." + fieldName}'. Reason: {ex.Message}.", "id", "Id", firstRow);

                                    // This is so the details appear in a nice big red banner, and not lots of little ones.
                                    firstRow = false;
                                }

                                // The counter goes up once per text field read, not once per
                                // record. A batch message therefore marks 100000 reads, which is
                                // about 33334 records when all three text fields are present.
                                counter++;

                                if (counter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    counter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in dateFieldsToCheck)
                            {
                                // A null date is left to the blank check. Years 1753 to 1898 give
                                // a warning and earlier years give an error; for example,
                                // 15/06/1850 warns and 01/01/1700 errors.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime dateValue = reader.GetDateTime(field.Key);

                                    if (dateValue.Year < 1753)
                                    {
                                        // Date findings always pass true and never clear firstRow,
                                        // unlike every other finding in this scan.
                                        HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // INTEGRITY CHECK #3a
                            // Check for blank/invalid values where the field value is essential for the functionality of Opera. Identifies invalid (null) values that SHOULD exist but dont.
                            // Check for blank/invalid values where the field value is essential for the functionality of Opera. Identifies invalid (zero) values that are technically valid but still not allowed.

                            bool OpenOrder = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // When state is "2", OpenOrder turns every empty-field finding below
                            // into a warning instead of an error.
                            foreach (KeyValuePair<int, string> field in blankInvalidFieldsToCheck)
                            {
                                // A field already reported as unreadable is skipped, since reading
                                // it again would throw the same exception.
                                if (!badFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_MandatoryFields))
                                                {
                                                    // && binds tighter than ||, so a null id is always
                                                    // reported, but a zero id is reported only outside a
                                                    // pre-migration check.
                                                    if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == decimal.Zero && !IsPreMigrationHealthCheck)
                                                    {
                                                        if (OpenOrder)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, $"Field 'dmcallxs.id' value is empty but should have a value", "id", "Id", firstRow);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Field 'dmcallxs.id' value is empty but should have a value", "id", "Id", firstRow);
                                                        }

                                                        firstRow = false;
                                                    }
                                                }

                                                break;
                                            }

                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_MandatoryFields))
                                                {
                                                    // A date equal to VariantBlankDate counts as empty,
                                                    // the same as a null.
                                                    if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                    {
                                                        if (OpenOrder)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, $"Field 'dmcallxs.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Field 'dmcallxs.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                        }

                                                        firstRow = false;
                                                    }
                                                }

                                                break;
                                            }

                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_MandatoryFields))
                                                {
                                                    if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                    {
                                                        if (OpenOrder)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, $"Field 'dmcallxs.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Field 'dmcallxs.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                        }

                                                        firstRow = false;
                                                    }
                                                }

                                                break;
                                            }

                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_MandatoryFields))
                                                {
                                                    // A state of 0 counts as empty, the same as a null.
                                                    if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                    {
                                                        if (OpenOrder)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, $"Field 'dmcallxs.state' value is empty but should have a value", "id", "Id", firstRow);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Field 'dmcallxs.state' value is empty but should have a value", "id", "Id", firstRow);
                                                        }

                                                        firstRow = false;
                                                    }
                                                }

                                                break;
                                            }
                                    }
                                }
                            }
                        }

                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcallxs,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Integrity_Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcallxs,Summary,Duplicates");

                    // Duplicate ids are not checked in a pre-migration health check. The timer is
                    // still started and ended when the check is skipped.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");

                            // One row comes back per repeated id value, not one per record.
                            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmcallxs GROUP BY id HAVING count(*) > 1");

                            if (reader != null)
                            {
                                int counter = 0;

                                // Cancellation is not checked inside this loop, so once the query
                                // has run, all of its rows are logged.
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, $"Duplicate values '" + reader.GetExpression("id") + $"' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                    counter++;

                                    // counter only decides the header flag. Resetting it at 100000
                                    // starts a new header every 100000 rows.
                                    if (counter == 100000) counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcallxs,Summary,Duplicates");
                }
            }

            // Reached whether or not the table exists, so it always pairs with LogPhaseStart.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
