using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates table zwxtskmp in phases. Invalid values are checked first, then duplicate
        /// ids. Nothing is checked when the table is missing, but the phase start and end are still
        /// logged.
        /// </summary>
        private void ValidateTable_zwxtskmp()
        {
            // Phase start
            HealthCheckerFeedback.LogPhaseStart("Table zwxtskmp", "zwxtskmp", "Task Mapping");

            // Check that the table exists
            if (Database.DoesTableExist("zwxtskmp"))
            {
                // Get the fields that exist in the table
                string[] sFields = Database.GetAllFieldNames("zwxtskmp", string.Empty);

                // Note: The order in which the data is validated is important. The logging of table errors
                //       record the order in which data is validated and the UI supports reading the data in sorted order.
                //       For example: If we logged the character fields first followed by the numeric, the error files and
                //       summary data would also list them in the order the data is processed.

                //---------------------------------------------------------
                // Create the data lists
                //---------------------------------------------------------

                // Character fields
                List<string> cCharacterFieldList = new List<string>();
                // Each rule type is tested when the list is built, so a rule that is turned off
                // leaves its list empty. Columns missing from the table are left out.
                if (DoCheckRule(HealthCheckerRuleTypes.Validation) && sFields.Contains("id")) { cCharacterFieldList.Add("id"); } // 30 A-HexNumeric
                if (DoCheckRule(HealthCheckerRuleTypes.Validation) && sFields.Contains("ztm_taskid")) { cCharacterFieldList.Add("ztm_taskid"); } // 20 C
                if (DoCheckRule(HealthCheckerRuleTypes.Validation) && sFields.Contains("ztm_shiftid")) { cCharacterFieldList.Add("ztm_shiftid"); } // 20 C

                // Date fields
                List<KeyValuePair<int, string>> cDateFields = new List<KeyValuePair<int, string>>();
                // The reader's column ordinals are one higher than the positions in sFields
                // because the query puts RecNo() in column 0 before "*". For example, if
                // datecreated is at index 2 of sFields, it is read at ordinal 3. The same offset
                // applies to every Key in cDateFields and cFields.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && sFields.Contains("datecreated")) { cDateFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datecreated") + 1, "datecreated")); } // 14 A-System
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && sFields.Contains("datemodified")) { cDateFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datemodified") + 1, "datemodified")); } // 14 A-System
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && sFields.Contains("sq_crdate")) { cDateFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate")); } // 8 D
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && sFields.Contains("sq_amdate")) { cDateFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate")); } // 8 D

                // Custom fields, e.g. numeric, logical, date, etc
                // Format: column number, column name
                List<KeyValuePair<int, string>> cFields = new List<KeyValuePair<int, string>>();
                // This list is built without rule tests, because the rules are tested per case
                // inside the switch. The list order sets the order in which problems are logged.
                if (sFields.Contains("id")) { cFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("id") + 1, "id")); } // 30 A-HexNumeric
                if (sFields.Contains("datecreated")) { cFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datecreated") + 1, "datecreated")); } // 14 A-System
                if (sFields.Contains("datemodified")) { cFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datemodified") + 1, "datemodified")); } // 14 A-System
                if (sFields.Contains("state")) { cFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("state") + 1, "state")); } // 1 N
                if (sFields.Contains("ztm_taskid")) { cFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("ztm_taskid") + 1, "ztm_taskid")); } // 20 C
                if (sFields.Contains("ztm_shiftid")) { cFields.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("ztm_shiftid") + 1, "ztm_shiftid")); } // 20 C

                // Check if any checks have been defined for this table
                if (cCharacterFieldList.Count > 0 ||
                    cDateFields.Count > 0 ||
                    cFields.Count > 0)
                {
                    //---------------------------------------------------------
                    // Process the data
                    //---------------------------------------------------------

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the one passed to LogEndTime below so the phase can be
                    // timed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwxtskmp,Summary,Invalid values");

                    // Get the data to validate
                    OleDbDataReader pDataReader = (OleDbDataReader)Database.GetDataReader("SELECT RecNo() as recno, * FROM zwxtskmp", "zwxtskmp", "");

                    // Check that records exists
                    if (pDataReader != null)
                    {
                        // Check for blank values
                        int iCounter = 0;
                        // firstError is shared by all records and fields, so only the first logged
                        // problem in this scan passes true.
                        bool firstError = true;
                        int nbatch = 0;
                        string sValue = string.Empty;
                        // Cancellation is checked once per record. Only the records read so far
                        // are checked, but the end time is still logged below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && pDataReader.Read())
                        {
                            // Track any fields that we need to skip checking because we could not read the value
                            List<string> cExceptions = new List<string>();

                            //---------------------------------------------------------
                            // Check character values
                            //---------------------------------------------------------

                            for (int iIndex = 0; iIndex < cCharacterFieldList.Count; iIndex++)
                            {
                                //---------------------------------------------------------
                                // Read a value that is NOT a Date, Logical or Currency type
                                //---------------------------------------------------------
                                try
                                {
                                    // Reading the value as a string is the check. A value that
                                    // cannot be converted throws and is reported below.
                                    sValue = pDataReader[cCharacterFieldList[iIndex]].ToString();
                                }
                                catch (InvalidOperationException pOleDbException)
                                {
                                    // Special case: Currency check, should not really get this but just incase
                                    if (pOleDbException.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Cannot read value from 'zwxtskmp." + cCharacterFieldList[iIndex] + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Cannot read value from 'zwxtskmp." + cCharacterFieldList[iIndex] + "'. Reason: " + pOleDbException.Message + ".", "id", "Id", firstError);
                                    }
                                    // A field whose value could not be read is listed here so the
                                    // switch further down skips it for this record. That avoids a
                                    // second failure on the same value.
                                    cExceptions.Add(cCharacterFieldList[iIndex]);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // In this branch the field is not added to cExceptions, so the
                                    // switch still reads it for this record.
                                    HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Cannot read value from 'zwxtskmp." + cCharacterFieldList[iIndex] + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }
                                // update the progress every x number of records
                                iCounter++;
                                // iCounter counts character field reads, not records. With three
                                // character fields, the batch message comes about every 33,334
                                // records. If no character field is checked, no batch message is
                                // shown.
                                if (iCounter == 100000)
                                {
                                    nbatch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {nbatch}");
                                    iCounter = 0;
                                }

                            }// for Character fields

                            //---------------------------------------------------------
                            // Check date values
                            //---------------------------------------------------------

                            for (int iIndex = 0; iIndex < cDateFields.Count; iIndex++)
                            {
                                //---------------------------------------------------------
                                // Read a Date value
                                //---------------------------------------------------------
                                // Check the value assigned is not null and is not a clean date which we use
                                // as the scan is on a SQL backend so it would return 01/01/1900. This date is DateTime.MinValue in FoxPro
                                if (!pDataReader.IsDBNull(cDateFields[iIndex].Key) && pDataReader.GetDateTime(cDateFields[iIndex].Key).Year < 1899)
                                {
                                    var cValue = pDataReader.GetDateTime(cDateFields[iIndex].Key);
                                    // Years 1753 to 1898 are only warnings, and years before 1753
                                    // are errors. For example, 1600 gives an error and 1850 gives
                                    // a warning. 1753 is the earliest year a SQL Server datetime
                                    // can hold.
                                    if (cValue.Year < 1753)
                                    {
                                        // Date messages always pass true as the last argument,
                                        // unlike the other messages, which pass the running
                                        // firstError flag.
                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Invalid date '" + cValue.ToString("dd/MM/yyyy") + "' in field '" + cDateFields[iIndex].Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("zwxtskmp", pDataReader, "Suspect date '" + cValue.ToString("dd/MM/yyyy") + "' in field '" + cDateFields[iIndex].Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }// for Date fields

                            //---------------------------------------------------------
                            // Check the remaining field types
                            //
                            // e.g. Integer, Smallint, Logical, etc
                            //---------------------------------------------------------

                            // Records with a state of 2 are reported as warnings
                            bool damageOnly = sFields.Contains("state") && pDataReader["state"].ToString() == "2";

                            for (int iIndex = 0; iIndex < cFields.Count; iIndex++)
                            {
                                // Ignore if this is an exception value
                                if (!cExceptions.Contains(cFields[iIndex].Value))
                                {
                                    switch (cFields[iIndex].Value)
                                    {
                                        case "id":
                                            // An id of zero counts as empty. GetDecimalSafe is
                                            // used because the id column is read as a number here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // Report null values and empty values
                                                if (pDataReader.IsDBNull(cFields[iIndex].Key) || pDataReader.GetDecimalSafe(cFields[iIndex].Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Report as a warning when the state is 2
                                                    if (damageOnly)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwxtskmp", pDataReader, "Field 'zwxtskmp.id' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Field 'zwxtskmp.id' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        //---------------------------------------------------------
                                        // Meta data fields
                                        //---------------------------------------------------------

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // Report null values and empty values
                                                if (pDataReader.IsDBNull(cFields[iIndex].Key) || pDataReader.GetDateTime(cFields[iIndex].Key) == VariantBlankDate)
                                                {
                                                    // Report as a warning when the state is 2
                                                    if (damageOnly)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwxtskmp", pDataReader, "Field 'zwxtskmp.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Field 'zwxtskmp.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // Report null values and empty values
                                                if (pDataReader.IsDBNull(cFields[iIndex].Key) || pDataReader.GetDateTime(cFields[iIndex].Key) == VariantBlankDate)
                                                {
                                                    // Report as a warning when the state is 2
                                                    if (damageOnly)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwxtskmp", pDataReader, "Field 'zwxtskmp.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Field 'zwxtskmp.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // Report null values and empty values
                                                if (pDataReader.IsDBNull(cFields[iIndex].Key) || pDataReader.GetInt16Safe(cFields[iIndex].Key) == 0)
                                                {
                                                    // Report as a warning when the state is 2
                                                    if (damageOnly)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwxtskmp", pDataReader, "Field 'zwxtskmp.state' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Field 'zwxtskmp.state' value is empty but should have a value", "id", "Id", firstError);
                                                    }
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        //---------------------------------------------------------
                                        // Data fields
                                        //---------------------------------------------------------

                                        case "ztm_taskid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberRangeLower))
                                            {
                                                // Null values cannot be compared, so they are
                                                // skipped here. A null taskid is never reported by
                                                // the range checks.
                                                if (!pDataReader.IsDBNull(cFields[iIndex].Key))
                                                {
                                                    // Check that this is not a null value, we don't allow null values in the database and cannot compare them
                                                    Decimal fValue = pDataReader.GetDecimalSafe(cFields[iIndex].Key);
                                                    Decimal fMinimumValue = -999999999; // 20

                                                    // Check for zero, need to check if the field is an empty value for Currency fields
                                                    if (fValue != 0 && pDataReader.FieldValueIsLess(cFields[iIndex].Key, fMinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, string.Format("Field 'zwxtskmp.ztm_taskid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberRangeUpper))
                                            {
                                                if (!pDataReader.IsDBNull(cFields[iIndex].Key))
                                                {
                                                    // Check that this is not a null value, we don't allow null values in the database and cannot compare them
                                                    Decimal fValue = pDataReader.GetDecimalSafe(cFields[iIndex].Key);
                                                    Decimal fMaximumValue = 9999999999; // 20

                                                    // Check for zero, need to check if the field is an empty value for Currency fields
                                                    if (fValue != 0 && pDataReader.FieldValueIsGreater(cFields[iIndex].Key, fMaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, string.Format("Field 'zwxtskmp.ztm_taskid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ztm_shiftid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberRangeLower))
                                            {
                                                // The same bounds and zero rule as ztm_taskid apply
                                                // to ztm_shiftid.
                                                if (!pDataReader.IsDBNull(cFields[iIndex].Key))
                                                {
                                                    // Check that this is not a null value, we don't allow null values in the database and cannot compare them
                                                    Decimal fValue = pDataReader.GetDecimalSafe(cFields[iIndex].Key);
                                                    Decimal fMinimumValue = -999999999; // 20

                                                    // Check for zero, need to check if the field is an empty value for Currency fields
                                                    if (fValue != 0 && pDataReader.FieldValueIsLess(cFields[iIndex].Key, fMinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, string.Format("Field 'zwxtskmp.ztm_shiftid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberRangeUpper))
                                            {
                                                if (!pDataReader.IsDBNull(cFields[iIndex].Key))
                                                {
                                                    // Check that this is not a null value, we don't allow null values in the database and cannot compare them
                                                    Decimal fValue = pDataReader.GetDecimalSafe(cFields[iIndex].Key);
                                                    Decimal fMaximumValue = 9999999999; // 20

                                                    // Check for zero, need to check if the field is an empty value for Currency fields
                                                    if (fValue != 0 && pDataReader.FieldValueIsGreater(cFields[iIndex].Key, fMaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, string.Format("Field 'zwxtskmp.ztm_shiftid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }//switch
                                }
                            }// for non exception Fields

                        }// While records

                        // Close the reader
                        pDataReader.Close();
                        // The reader is closed before the duplicate query opens a new reader on
                        // the same table.
                        pDataReader = null;

                    }// OleDbDataReader

                    // The end time is logged even when the reader was null or the run was
                    // cancelled, so every start time has an end time.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwxtskmp,Summary,Invalid values");

                }// There are items to check

                //---------------------------------------------------------
                // Duplicate primary key check
                //---------------------------------------------------------

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    // Add phase topic
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwxtskmp,Summary,Duplicates");

                    // Check the process was not cancelled and that we have the id field available for analysis
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && sFields.Contains("id"))
                    {
                        // Add phase topic
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Select the records that have duplicate values
                        OleDbDataReader pDataReader = (OleDbDataReader)Database.GetDataReader("SELECT id, count(*) FROM zwxtskmp GROUP BY id HAVING count(*) > 1", "zwxtskmp", "");

                        if (pDataReader != null)
                        {
                            int iCounter = 0;
                            while (pDataReader.Read())
                            {
                                // The first row passes true, and after that every 100,000th row
                                // passes true again.
                                HealthCheckerFeedback.LogTableError("zwxtskmp", pDataReader, "Duplicate values '" + pDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iCounter == 0));
                                iCounter++;
                                // Resetting the counter passes true as the first flag again on
                                // every 100,000th duplicate row.
                                if (iCounter == 100000) iCounter = 0; // every 100000 reset to zero to trigger first value again for the multiple 100000's crossed in the result set
                            }

                            // The reader is closed here so the table is not held open after the
                            // phase ends.
                            pDataReader.Close();
                            pDataReader = null;
                        }

                    }// id

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwxtskmp,Summary,Duplicates");
                }// Duplicate

            }// Check the table exists

            // Phase end
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
