using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>The Health Checker for the Opera 3 SE Foxpro Company Database</summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>Validates the "dmtemplate" table</summary>
        private void ValidateTable_dmtemplate()
        {
            // The phase is opened before the existence check, so a missing table still produces a
            // phase with no findings.
            HealthCheckerFeedback.LogPhaseStart("Table dmtemplate", "dmtemplate", "Mail Merge Templates");
            if (Database.DoesTableExist("dmtemplate"))
            {
                // Get an array of field names for all fields that exist within the table.
                // Needed for fields that only exist for particular versions
                string[] fieldNames = Database.GetAllFieldNames("dmtemplate");

                List<string> priorToMigrationPKFields = new List<string>();
                List<KeyValuePair<int, string>> MandatoryDateFields = new List<KeyValuePair<int, string>>();
                // The "id" column is test-read for unreadable values only when the primary key
                // rule is enabled and the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultPrimaryKeyRule) && fieldNames.Contains("id"))
                {
                    priorToMigrationPKFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultInvalidDatesRule) && fieldNames.Contains("datecreated"))
                {
                    // The stored ordinal is the column's index in fieldNames plus 1, because the
                    // reader's first column is the RecNo() value. For example, if "datecreated" is
                    // third in fieldNames (index 2), the reader reads it at ordinal 3.
                    MandatoryDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1,"datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DefaultInvalidDatesRule) && fieldNames.Contains("datemodified"))
                {
                    MandatoryDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                {
                    // Keys here are reader ordinals shifted by one for the leading recno column.
                    // Each field is added only if the table has it, so older table layouts that
                    // lack a column are never read by ordinal.
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                }
                if (fieldNames.Contains("datecreated"))
                {
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (fieldNames.Contains("datemodified"))
                {
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (fieldNames.Contains("state"))
                {
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                }
                if (fieldNames.Contains("code"))
                {
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("code") + 1, "code"));
                }
                if (fieldNames.Contains("descript"))
                {
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("descript") + 1, "descript"));
                }

                // The record scan runs only when at least one field list is non-empty, which
                // avoids a full table read when there is nothing to check.
                if (priorToMigrationPKFields.Count > 0 || MandatoryDateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtemplate,Summary,Invalid values");
                    // The query puts RecNo() first, so every table column sits one ordinal after
                    // its position in fieldNames. That is why the ordinals stored in
                    // MandatoryDateFields and mandatoryFields add 1.
                    OleDbDataReader recordReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmtemplate", "dmtemplate");
                    // A null reader skips the scan, but the end time is still logged so the start
                    // and end timings stay paired.
                    if (recordReader != null)
                    {
                        int counter = 0;
                        bool isFirstRecord = true;
                        int batch = 0;
                        string failingValue = String.Empty;

                        // Cancellation is checked before each record is read, so a cancel stops
                        // the scan between records and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && recordReader.Read())
                        {
                            // The list is recreated for every record, so a read failure on one
                            // record never suppresses checks on later records.
                            List<string> nonDecimalDateFieldNames = new List<string>();
                            foreach (string fieldName in priorToMigrationPKFields)
                            {
                                try
                                {
                                    failingValue = recordReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException oioEx)
                                {
                                    // This provider message is matched by its start so that
                                    // numeric overflow gets a clearer explanation. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (oioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Cannot read value from 'dmtemplate." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Template Code", isFirstRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Cannot read value from 'dmtemplate." + fieldName + "'. Reason: " + oioEx.Message + ".", "code", "Template Code", isFirstRecord);
                                    }
                                    // Fields whose read raised an InvalidOperationException are
                                    // remembered for this record only. The mandatory-field loop
                                    // then skips them, so the same unreadable value is not read
                                    // again or reported a second time.
                                    nonDecimalDateFieldNames.Add(fieldName);
                                    // After the first logged finding, later findings pass false
                                    // for the flag. The feedback layer receives true only for the
                                    // first finding it logs through this path.
                                    isFirstRecord = false;
                                }
                                catch (System.Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Cannot read value from 'dmtemplate." + fieldName + "'. Reason: " + ex.Message + ".", "code", "Template Code", isFirstRecord);
                                    isFirstRecord = false;
                                }

                                counter++;
                                // Every 100000 increments a batch progress message is logged and
                                // the counter restarts. Batch numbers start at 1.
                                if (counter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
                                    counter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateFieldName in MandatoryDateFields)
                            {
                                // Only non-null dates before 1899 are examined. Years before 1753
                                // are logged as errors and years 1753 to 1898 as warnings, so
                                // 01/01/1700 is an error and 01/01/1850 is a warning.
                                if (recordReader.IsDBNull(dateFieldName.Key) == false
                                    && recordReader.GetDateTime(dateFieldName.Key).Year < 1899)
                                {
                                    DateTime dateValue = recordReader.GetDateTime(dateFieldName.Key);
                                    // 1753 is the error boundary. A date in that year or later
                                    // still triggers only a warning, because it is already known
                                    // to be before 1899.
                                    if (dateValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #region Check Conditional Mandatory Fields

                            // A record counts as posted only when the table has a "state" column
                            // and its value is "2". Posted records have their empty mandatory
                            // fields logged as warnings rather than errors.
                            bool isPosted = (fieldNames.Contains("state") && recordReader["state"].ToString() == "2");

                            #endregion

                            foreach (KeyValuePair<int, string> fieldNameKvp in mandatoryFields)
                            {
                                // Confirm that the record is not in the list of failing records
                                if (!nonDecimalDateFieldNames.Contains(fieldNameKvp.Value))
                                {
                                    switch (fieldNameKvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultMandatoryFieldsRule))
                                            {
                                                // A zero id counts as empty only outside a
                                                // pre-migration check. A null id counts as empty in
                                                // both modes.
                                                if (recordReader.IsDBNull(fieldNameKvp.Key) || (recordReader.GetDecimalSafe(fieldNameKvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Field 'dmtemplate.id' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Field 'dmtemplate.id' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    isFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultMandatoryFieldsRule))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as null, as an empty value.
                                                if (recordReader.IsDBNull(fieldNameKvp.Key) || recordReader.GetDateTime(fieldNameKvp.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Field 'dmtemplate.datecreated' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Field 'dmtemplate.datecreated' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    isFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultMandatoryFieldsRule))
                                            {
                                                if (recordReader.IsDBNull(fieldNameKvp.Key) || recordReader.GetDateTime(fieldNameKvp.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Field 'dmtemplate.datemodified' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Field 'dmtemplate.datemodified' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    isFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultMandatoryFieldsRule))
                                            {
                                                // A state of 0 is treated as empty, like null.
                                                if (recordReader.IsDBNull(fieldNameKvp.Key) || recordReader.GetInt16Safe(fieldNameKvp.Key) == 0)
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Field 'dmtemplate.state' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Field 'dmtemplate.state' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    isFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultMandatoryFieldsRule))
                                            {
                                                // An empty string counts as missing, the same as
                                                // null.
                                                if (recordReader.IsDBNull(fieldNameKvp.Key) || recordReader.GetStringSafe(fieldNameKvp.Key) == "")
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Field 'dmtemplate.code' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Field 'dmtemplate.code' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    isFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "descript":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultMandatoryFieldsRule))
                                            {
                                                if (recordReader.IsDBNull(fieldNameKvp.Key) || recordReader.GetStringSafe(fieldNameKvp.Key) == "")
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", recordReader, "Field 'dmtemplate.descript' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Field 'dmtemplate.descript' value is empty but should have a value", "code", "Template Code", isFirstRecord);
                                                    }
                                                    isFirstRecord = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate queries open their own readers
                        // on the same table.
                        recordReader.Close();
                        recordReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtemplate,Summary,Invalid values");
                }

                // Both duplicate checks run only when the duplicate rule is enabled. Each query
                // returns one row per value that occurs more than once, so a code used three times
                // produces one finding.
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultDuplicateValuesRule))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtemplate,Summary,Duplicates");
                    // Cancellation is checked before each duplicate query rather than between
                    // rows, so a query that has started is read to its end.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false
                        && fieldNames.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader recordReader = Database.GetDataReader("SELECT code, count(*) FROM dmtemplate GROUP BY code HAVING count(*) > 1", "dmtemplate");
                        if (recordReader != null)
                        {
                            int counter = 0;
                            while (recordReader.Read())
                            {
                                // The flag is true for the first group returned, and again after
                                // every 100000 groups when the counter restarts.
                                HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Duplicate values '" + recordReader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Template Code", counter == 0);
                                counter++;
                                if (counter == 100000)
                                {
                                    counter = 0;
                                }
                            }

                            recordReader.Close();
                            recordReader = null;
                        }
                    }

                    // Duplicate ids are not checked during a pre-migration check, which matches
                    // the zero-id exemption above.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false
                        && IsPreMigrationHealthCheck == false
                        && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader recordReader = Database.GetDataReader("SELECT id, count(*) FROM dmtemplate GROUP BY id HAVING count(*) > 1", "dmtemplate");
                        if (recordReader != null)
                        {
                            int counter = 0;
                            while (recordReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmtemplate", recordReader, "Duplicate values '" + recordReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                counter++;
                                if (counter == 100000)
                                {
                                    counter = 0;
                                }
                            }

                            recordReader.Close();
                            recordReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtemplate,Summary,Duplicates");
                }
            }

            // The phase end is logged even when the table does not exist, so every LogPhaseStart
            // has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
