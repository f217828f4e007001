using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for a company's SQL server database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Health check routines


        #region wsspt - SSP Tables

        /// <summary>
        /// Validates the table 'wsspt'
        /// </summary>
        private void ValidateTable_wsspt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wsspt", "wsspt", "SSP Tables");
            if (Database.DoesTableExist("wsspt"))
            {
                string[] tableFieldNames = Database.GetAllFieldNames("wsspt", "");

                List<string> fieldsToCheckForDataTypeSize = new List<string>();
                // The size-ceiling check reads each listed field as text once per record, so any
                // value the provider cannot convert is caught and reported before the content
                // checks run.
                if (DoCheckRule( HealthCheckerRuleTypes.DataTypeSizeCeiling) && tableFieldNames.Contains("id")) fieldsToCheckForDataTypeSize.Add("id");
                if (DoCheckRule( HealthCheckerRuleTypes.DataTypeSizeCeiling) && tableFieldNames.Contains("ws_number")) fieldsToCheckForDataTypeSize.Add("ws_number");
                if (DoCheckRule( HealthCheckerRuleTypes.DataTypeSizeCeiling) && tableFieldNames.Contains("ws_ssprt")) fieldsToCheckForDataTypeSize.Add("ws_ssprt");
                if (DoCheckRule( HealthCheckerRuleTypes.DataTypeSizeCeiling) && tableFieldNames.Contains("ws_ssprg")) fieldsToCheckForDataTypeSize.Add("ws_ssprg");

                // Date and content checks hold the column ordinal with the name, so the per-record
                // loop reads by index and does not look the column up by name each time.
                List<KeyValuePair<int, string>> fieldsToCheckForDateRange = new List<KeyValuePair<int, string>>();
                if (DoCheckRule( HealthCheckerRuleTypes.SmallDateRange) && tableFieldNames.Contains("datecreated")) fieldsToCheckForDateRange.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule( HealthCheckerRuleTypes.SmallDateRange) && tableFieldNames.Contains("datemodified")) fieldsToCheckForDateRange.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                List<KeyValuePair<int, string>> fieldsToCheckForContents = new List<KeyValuePair<int, string>>();
                if (tableFieldNames.Contains("id")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("ws_number")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ws_number"), "ws_number"));
                if (tableFieldNames.Contains("ws_ssprt")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ws_ssprt"), "ws_ssprt"));
                if (tableFieldNames.Contains("ws_ssprg")) fieldsToCheckForContents.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ws_ssprg"), "ws_ssprg"));

                if ((fieldsToCheckForDataTypeSize.Count > 0) || (fieldsToCheckForDateRange.Count > 0) || (fieldsToCheckForContents.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsspt,Summary,Invalid values");

                    // Every row and column is streamed once; all the checks for a record are made
                    // while the reader sits on that row.
                    var reader = this.Database.GetDataReader("SELECT * FROM [wsspt]", "wsspt", "");
                    if (reader != null)
                    {
                        int recordsRead = 0;
                        bool firstRead = true;
                        int batch = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops at a
                        // record boundary and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            List<string> invalidDatatypeSizeFields = new List<string>();
                            foreach (string fieldName in fieldsToCheckForDataTypeSize)
                            {
                                try
                                {
                                    fieldValue = reader[fieldName].ToString();
                                } 
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is matched by its text to give a
                                    // friendlier explanation for a stored decimal too large for
                                    // the field; any other InvalidOperationException is reported
                                    // with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Cannot read value from 'wsspt." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", firstRead);
                                    else
                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Cannot read value from 'wsspt." + fieldName + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", firstRead);
                                    // Only InvalidOperationException failures mark the field as
                                    // unreadable; a field that fails with another exception is
                                    // still passed to the content checks.
                                    invalidDatatypeSizeFields.Add(fieldName);
                                    // firstRead is cleared once anything is logged for the table,
                                    // so only the first logged entry is flagged as the first.
                                    firstRead = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wsspt", reader, "Cannot read value from 'wsspt." + fieldName + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", firstRead);
                                    firstRead = false;
                                }

                                // Give feedback on our progress every now and then
                                recordsRead++;
                                // The counter is reset on reaching 100000 so it never grows past
                                // that, and batch counts the blocks done; batch 3 means about
                                // 300,000 field reads.
                                if (recordsRead == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordsRead = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForDateRange)
                            {
                                // The first read of the year only gates the check; non-null dates
                                // before 1899 are reported, with years before 1753 as errors and
                                // years 1753 to 1898 only as warnings.
                                if (!reader.IsDBNull(fieldToCheck.Key) && (reader.GetDateTime(fieldToCheck.Key).Year < 1899))
                                {
                                    DateTime dateToCheck = reader.GetDateTime(fieldToCheck.Key);
                                    if (dateToCheck.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Invalid date '" + dateToCheck.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, "Suspect date '" + dateToCheck.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record counts as deleted only when a 'state' column exists and its
                            // text is exactly "2"; missing values on deleted records are
                            // downgraded from errors to warnings below.
                            bool isDeleted = (tableFieldNames.Contains("state") && (reader["state"].ToString() == "2"));

                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForContents)
                            {
                                // Fields whose value could not be read in the size check are
                                // skipped here, so one unreadable value yields a single error
                                // rather than a second one from reading it again.
                                if (!invalidDatatypeSizeFields.Contains(fieldToCheck.Value))
                                {
                                    switch (fieldToCheck.Value)
                                    {
                                        #region id
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingEssentialValue))
                                            {
                                                // A zero id is treated as empty only outside a
                                                // pre-migration check; a null id is always treated
                                                // as empty.
                                                if (reader.IsDBNull(fieldToCheck.Key) || ((reader.GetInt32Safe(fieldToCheck.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, "Field 'wsspt.id' value is empty but should have a value", "id", "Id", firstRead);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Field 'wsspt.id' value is empty but should have a value", "id", "Id", firstRead);
                                                    firstRead = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datecreated
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingEssentialValue))
                                            {
                                                // DateTime variables are never null
                                                if (reader.IsDBNull(fieldToCheck.Key) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, "Field 'wsspt.datecreated' value is empty but should have a value", "id", "Id", firstRead);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Field 'wsspt.datecreated' value is empty but should have a value", "id", "Id", firstRead);
                                                    firstRead = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datemodified
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingEssentialValue))
                                            {
                                                // DateTime variables are never null
                                                if (reader.IsDBNull(fieldToCheck.Key) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, "Field 'wsspt.datemodified' value is empty but should have a value", "id", "Id", firstRead);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Field 'wsspt.datemodified' value is empty but should have a value", "id", "Id", firstRead);
                                                    firstRead = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region state
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingEssentialValue))
                                            {
                                                // A state of zero is treated as a missing value, in
                                                // the same way as a null.
                                                if (reader.IsDBNull(fieldToCheck.Key) || (reader.GetInt16Safe(fieldToCheck.Key) == 0))
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, "Field 'wsspt.state' value is empty but should have a value", "id", "Id", firstRead);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wsspt", reader, "Field 'wsspt.state' value is empty but should have a value", "id", "Id", firstRead);
                                                    firstRead = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region ws_number
                                        case "ws_number":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueUnderflow))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    Decimal fieldValueAsNumber = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    Decimal minFieldValueAllowed = -9;
                                                    // Zero is never reported, whatever the limits; the
                                                    // comparison is made on the raw reader value through
                                                    // FieldValueIsLess rather than on the converted
                                                    // decimal.
                                                    if ((fieldValueAsNumber != 0) && reader.FieldValueIsLess(fieldToCheck.Key, minFieldValueAllowed))
                                                    {
                                                        // Out-of-range ws_number values are errors, while
                                                        // ws_ssprt and ws_ssprg out of range are only
                                                        // warnings.
                                                        HealthCheckerFeedback.LogTableError("wsspt", reader, string.Format("Field 'wsspt.ws_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                            fieldValueAsNumber), "id", "Id", firstRead);
                                                        firstRead = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueOverflow))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    Decimal fieldValueAsNumber = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    Decimal maxFieldValueAllowed = 99;
                                                    if ((fieldValueAsNumber != 0) && reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wsspt", reader, string.Format("Field 'wsspt.ws_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                            fieldValueAsNumber), "id", "Id", firstRead);
                                                        firstRead = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region ws_ssprt
                                        case "ws_ssprt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueUnderflow))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    Decimal fieldValueAsNumber = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    // For ws_ssprt and ws_ssprg the lower limit has nine
                                                    // digits but the upper has ten, so -1000000000 is
                                                    // reported while 9999999999 is not.
                                                    Decimal minFieldValueAllowed = -999999999;
                                                    if ((fieldValueAsNumber != 0) && reader.FieldValueIsLess(fieldToCheck.Key, minFieldValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, string.Format("Field 'wsspt.ws_ssprt' value '{0}' is less than the expected minimum value '-999999999' for this field",
                                                            fieldValueAsNumber), "id", "Id", firstRead);
                                                        firstRead = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueOverflow))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    Decimal fieldValueAsNumber = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    Decimal maxFieldValueAllowed = 9999999999;
                                                    if ((fieldValueAsNumber != 0) && reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, string.Format("Field 'wsspt.ws_ssprt' value '{0}' is greater than the expected maximum value '9999999999' for this field",
                                                            fieldValueAsNumber), "id", "Id", firstRead);
                                                        firstRead = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region ws_ssprg
                                        case "ws_ssprg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueUnderflow))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    Decimal fieldValueAsNumber = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    Decimal minFieldValueAllowed = -999999999;
                                                    if ((fieldValueAsNumber != 0) && reader.FieldValueIsLess(fieldToCheck.Key, minFieldValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, string.Format("Field 'wsspt.ws_ssprg' value '{0}' is less than the expected minimum value '-999999999' for this field",
                                                            fieldValueAsNumber), "id", "Id", firstRead);
                                                        firstRead = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueOverflow))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    Decimal fieldValueAsNumber = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    Decimal maxFieldValueAllowed = 9999999999;
                                                    if ((fieldValueAsNumber != 0) && reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wsspt", reader, string.Format("Field 'wsspt.ws_ssprg' value '{0}' is greater than the expected maximum value '9999999999' for this field",
                                                            fieldValueAsNumber), "id", "Id", firstRead);
                                                        firstRead = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                    
                                }
                                
                            }
                        }
                        // The reader is closed before the duplicate query opens a new one on the
                        // same database.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsspt,Summary,Invalid values");
                }

                #region duplicate keys
                if (DoCheckRule( HealthCheckerRuleTypes.DuplicateKeyValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsspt,Summary,Duplicates");

                    // The duplicate check is skipped on a pre-migration check, after a
                    // cancellation, or when the table has no 'id' column, but its start and end
                    // times are always logged when the rule is on.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                         HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so an id
                        // stored three times gives a single error.
                        var reader = this.Database.GetDataReader("SELECT [id], count(*) FROM [wsspt] GROUP BY [id] HAVING count(*) > 1", "wsspt", "");
                        if (reader != null)
                        {
                            int loop = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("wsspt", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id", loop == 0);

                                loop++;
                                if (loop == 100000) loop = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsspt,Summary,Duplicates");
                }
                #endregion


            }
            // The phase ends whether or not the table exists, so every LogPhaseStart is matched by
            // one LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion


        #endregion
    }
}
