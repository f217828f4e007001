using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the dmestruc table. It reports unreadable values, very old dates, blank required
        /// fields, quantities out of range and duplicate ids. Each check runs only when its rule is
        /// enabled and its field exists.
        /// </summary>
        private void ValidateTable_dmestruc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmestruc", "dmestruc", "Equipment Components");

            // If the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("dmestruc"))
            {
                string[] fieldNames = Database.GetAllFieldNames("dmestruc", "");

                List<string> readSuitableFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ReadField) && fieldNames.Contains("id")) readSuitableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ReadField) && fieldNames.Contains("estrucid")) readSuitableFields.Add("estrucid");
                if (DoCheckRule(HealthCheckerRuleTypes.ReadField) && fieldNames.Contains("eregid")) readSuitableFields.Add("eregid");
                if (DoCheckRule(HealthCheckerRuleTypes.ReadField) && fieldNames.Contains("quantity")) readSuitableFields.Add("quantity");
                if (DoCheckRule(HealthCheckerRuleTypes.ReadField) && fieldNames.Contains("createdid")) readSuitableFields.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.ReadField) && fieldNames.Contains("helpid")) readSuitableFields.Add("helpid");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The ordinal is the field's index plus one because the reader query puts RecNo()
                // in column 0, ahead of every table column. This relies on GetAllFieldNames
                // returning fields in the same order as "SELECT *".
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDateField) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDateField) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDateField) && fieldNames.Contains("effdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("effdate") + 1, "effdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDateField) && fieldNames.Contains("warrexp")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("warrexp") + 1, "warrexp"));

                List<KeyValuePair<int, string>> validateFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("quantity")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("quantity") + 1, "quantity"));

                // The full-table reader is opened only when at least one field has something to
                // check.
                if (readSuitableFields.Count > 0 || dateFields.Count > 0 || validateFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmestruc,Summary,Invalid values");
                    // The leading recno column shifts every table column one ordinal to the right,
                    // which is where the "+ 1" in the date and validate lists comes from.
                    System.Data.OleDb.OleDbDataReader dbTable = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmestruc", "dmestruc", "");
                    if (dbTable != null)
                    {
                        int count = 0;
                        bool isFirstError = true;
                        int useCount = 0;
                        string value = String.Empty;
                        // Cancellation is checked before each row. Stopping early still closes the
                        // reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dbTable.Read())
                        {
                            // This list is rebuilt for each row. A field whose read failed with
                            // InvalidOperationException is skipped by the validation switch for
                            // that row, so the same unreadable value is not read and reported
                            // again. Fields that fail with any other exception are not added, and
                            // are still validated.
                            List<string> dontExtendFieldNames = new List<string>();
                            foreach (string fieldName in readSuitableFields)
                            {
                                try
                                {
                                    value = dbTable[fieldName].ToString();
                                }
                                catch (InvalidOperationException iEx)
                                {
                                    // The provider raises this message when a stored numeric value
                                    // does not fit the field's declared size, so it gets a more
                                    // specific explanation.
                                    if (iEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Cannot read value from 'dmestruc." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Cannot read value from 'dmestruc." + fieldName + "'. Reason: " + iEx.Message + ".", "id", "Id", isFirstError);

                                    dontExtendFieldNames.Add(fieldName);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Cannot read value from 'dmestruc." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
                                    isFirstError = false;
                                }
                                // The counter advances once per field read, not per row. With all
                                // six read fields present, a batch message appears about every
                                // 16,667 rows (100000 / 6).
                                count++;
                                if (count == 100000)
                                {
                                    useCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", useCount));
                                    count = 0;
                                }
                            }

                            foreach (var dateField in dateFields)
                            {
                                // Only years before 1899 are examined. Before 1753 is an error and
                                // 1753 to 1898 is a warning. These calls always pass true as the
                                // first-error flag and never clear isFirstError.
                                if (!dbTable.IsDBNull(dateField.Key) && dbTable.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = dbTable.GetDateTime(dateField.Key);
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmestruc", dbTable, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" marks the record as voided. Blank-value findings on a
                            // voided record are logged as warnings instead of errors.
                            bool recordIsVoided = fieldNames.Contains("state") && dbTable["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> validateField in validateFields)
                            {
                                if (!dontExtendFieldNames.Contains(validateField.Value))
                                {
                                    switch (validateField.Value)
                                    {
                                        case "id":
                                            // Because && binds tighter than ||, a null id is
                                            // always reported. A zero id is reported only when
                                            // this is not a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlank) && (dbTable.IsDBNull(validateField.Key) || dbTable.GetDecimalSafe(validateField.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (recordIsVoided) HealthCheckerFeedback.LogTableWarning("dmestruc", dbTable, "Field 'dmestruc.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Field 'dmestruc.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as blank when it is null or equals
                                            // VariantBlankDate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlank) && (dbTable.IsDBNull(validateField.Key) || dbTable.GetDateTime(validateField.Key) == VariantBlankDate))
                                            {
                                                if (recordIsVoided) HealthCheckerFeedback.LogTableWarning("dmestruc", dbTable, "Field 'dmestruc.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Field 'dmestruc.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlank) && (dbTable.IsDBNull(validateField.Key) || dbTable.GetDateTime(validateField.Key) == VariantBlankDate))
                                            {
                                                if (recordIsVoided) HealthCheckerFeedback.LogTableWarning("dmestruc", dbTable, "Field 'dmestruc.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Field 'dmestruc.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of 0 counts as blank, the same as null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlank) && (dbTable.IsDBNull(validateField.Key) || dbTable.GetInt16Safe(validateField.Key) == 0))
                                            {
                                                if (recordIsVoided) HealthCheckerFeedback.LogTableWarning("dmestruc", dbTable, "Field 'dmestruc.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Field 'dmestruc.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "quantity":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue) && !dbTable.IsDBNull(validateField.Key))
                                            {
                                                decimal value1 = dbTable.GetDecimalSafe(validateField.Key);
                                                // The minimum check compares against -99999999999
                                                // through FieldValueIsLess, not against value1.
                                                decimal rangeValue = -99999999999;
                                                // A zero quantity is never flagged, because the
                                                // comparison is skipped when value1 is 0.
                                                bool value2 = value1 != 0 && dbTable.FieldValueIsLess(validateField.Key, rangeValue);
                                                if (value2)
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmestruc", dbTable, String.Format("Field 'dmestruc.quantity' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value1), "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !dbTable.IsDBNull(validateField.Key))
                                            {
                                                decimal value1 = dbTable.GetDecimalSafe(validateField.Key);
                                                // The maximum check compares against 999999999999,
                                                // one digit longer than the minimum bound.
                                                decimal rangeValue = 999999999999;
                                                bool value2 = value1 != 0 && dbTable.FieldValueIsGreater(validateField.Key, rangeValue);
                                                if (value2)
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmestruc", dbTable, String.Format("Field 'dmestruc.quantity' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value1), "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }

                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        dbTable.Close();
                        dbTable = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmestruc,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmestruc,Summary,Duplicates");
                    // Duplicate ids are not checked on a pre-migration run, because a zero id is
                    // also tolerated then. Cancellation is tested only before the query runs, not
                    // between rows.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        System.Data.OleDb.OleDbDataReader dbTable = Database.GetDataReader("SELECT id, count(*) FROM dmestruc GROUP BY id HAVING count(*) > 1", "dmestruc", "");
                        if (dbTable != null)
                        {
                            int count = 0;
                            while (dbTable.Read())
                            {
                                // The first-error flag is true only when count is 0, so it is set
                                // for the first duplicate and again after every 100000 duplicates,
                                // when count resets.
                                HealthCheckerFeedback.LogTableError("dmestruc", dbTable, "Duplicate values '" + dbTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }
                            dbTable.Close();
                            dbTable = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmestruc,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
