using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        private void ValidateTable_dmsrvpo()
        {

            HealthCheckerFeedback.LogPhaseStart("Table dmsrvpo", "dmsrvpo", "Contract Purchase Or");

            // Table Structures

            // Only validate the table if it exists
            bool fileExists = Database.DoesTableExist("dmsrvpo");
            // When the table is missing, only the phase start and end are logged and no checks
            // run.
            if (fileExists)
            {
                // Get field names so we can check the existence of a field
                string[] tableFields = Database.GetAllFieldNames("dmsrvpo");

                // List of numeric fields that are 'not null'
                var fieldsNumberNotNull = new List<string>();
                // These fields are only read as text to find values the provider cannot convert.
                // Their emptiness is judged separately in the not-blank loop.
                if (DoCheckRule(HealthCheckerRuleTypes.NotBlank) && Array.IndexOf(tableFields, "id") >= 0) fieldsNumberNotNull.Add("id"); // idh
                if (DoCheckRule(HealthCheckerRuleTypes.NotBlank) && Array.IndexOf(tableFields, "servid") >= 0) fieldsNumberNotNull.Add("servid"); // dmsrv.servid

                // List of date fields
                var fieldsDate = new List<KeyValuePair<int, string>>();
                // The query puts recno ahead of the table's own columns, so each reader ordinal is
                // the field's position in tableFields plus one. Dropping the +1 would read the
                // column to the left of the intended one.
                if (DoCheckRule(HealthCheckerRuleTypes.NotOldThan1899) && Array.IndexOf(tableFields, "datecreated") >= 0) fieldsDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.NotOldThan1899) && Array.IndexOf(tableFields, "datemodified") >= 0) fieldsDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.NotOldThan1899) && Array.IndexOf(tableFields, "startdate") >= 0) fieldsDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("startdate") + 1, "startdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.NotOldThan1899) && Array.IndexOf(tableFields, "expiry") >= 0) fieldsDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("expiry") + 1, "expiry"));

                // List of non-blank fields
                var fieldsNotBlank = new List<KeyValuePair<int, string>>();
                // This list is filled whenever the columns exist, regardless of rules. Each case
                // below checks NoEmptyValues itself.
                if (Array.IndexOf(tableFields, "id") >= 0) fieldsNotBlank.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (Array.IndexOf(tableFields, "datecreated") >= 0) fieldsNotBlank.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (Array.IndexOf(tableFields, "datemodified") >= 0) fieldsNotBlank.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (Array.IndexOf(tableFields, "state") >= 0) fieldsNotBlank.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));

                // Because the not-blank list ignores the rules, the scan runs whenever any of its
                // columns exist, even if every rule is switched off.
                if (fieldsNumberNotNull.Count > 0 || fieldsDate.Count > 0 || fieldsNotBlank.Count > 0)
                {

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsrvpo,Summary,Invalid values");

                    OleDbDataReader rsTable = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsrvpo", "dmsrvpo");
                    if (rsTable != null)
                    {

                        int count = 0;
                        // The flag is passed to each log call and is true only until the first
                        // finding in this scan is logged. The date findings always pass true
                        // instead of using it.
                        bool first = true;
                        int batch = 0;

                        string fieldValueString = string.Empty;

                        // Cancellation is checked before each record, so a cancelled run stops
                        // between records and still closes the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (rsTable.Read()))
                        {

                            // Fields with unreadable values are ignored in the loops that follow
                            var fieldnamesToIgnore = new List<string>();

                            // Check the values in fields that should be numeric
                            foreach (string fieldName in fieldsNumberNotNull)
                            {
                                try
                                {
                                    fieldValueString = rsTable[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Cannot read value from 'dmsrvpo." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", first);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Cannot read value from 'dmsrvpo." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", first);
                                    // A field goes on the ignore list only after an
                                    // InvalidOperationException. Any other read failure is logged
                                    // but the field stays in the not-blank checks. The ignore list
                                    // has no effect on the date checks.
                                    fieldnamesToIgnore.Add(fieldName);
                                    first = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Cannot read value from 'dmsrvpo." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", first);
                                    first = false;
                                }
                                // The counter advances once per numeric field read, not once per
                                // record. So a batch message marks every 100000 field reads. With
                                // two numeric fields, that is every 50000 records.
                                count += 1;
                                if (count == 100000)
                                {
                                    batch += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    count = 0;
                                }
                            }

                            // Check the values in Date fields - can't be too old
                            foreach (KeyValuePair<int, string> field in fieldsDate)
                            {
                                // Add a check to avoid the "Data is Null. This method or property cannot be called on Null values." error message
                                if (!(rsTable.IsDBNull(field.Key)) && rsTable.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime fieldDate = rsTable.GetDateTime(field.Key);
                                    // Dates before 1753 are errors, since they fall below the
                                    // lower bound of a SQL Server datetime. Dates from 1753 to
                                    // 1898 are only warned about as suspect. For example, 1650 is
                                    // an error and 1880 is a warning.
                                    if (fieldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsrvpo", rsTable, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Handle rules for empty fields - effectively required fields
                            var isActiveRecord = Array.IndexOf(tableFields, "state") >= 0 && rsTable["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> field in fieldsNotBlank)
                            {
                                if (!fieldnamesToIgnore.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {

                                        case "id":

                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
                                            {
                                                // A null id is always reported. A zero id is treated
                                                // as empty only outside a pre-migration check, so
                                                // the lenient rules let zero ids through.
                                                if (((rsTable.IsDBNull(field.Key)) || ((rsTable.GetDecimalSafe(field.Key) == 0 && (!IsPreMigrationHealthCheck)))))
                                                {
                                                    // Records whose state reads "2" get a warning
                                                    // instead of an error for an empty required field.
                                                    // All other records, including those with no state
                                                    // field, get an error.
                                                    if (isActiveRecord) HealthCheckerFeedback.LogTableWarning("dmsrvpo", rsTable, "Field 'dmsrvpo.id' value is empty but should have a value", "id", "Id", first);
                                                    else HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Field 'dmsrvpo.id' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":

                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if ((rsTable.IsDBNull(field.Key)) || rsTable.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isActiveRecord) HealthCheckerFeedback.LogTableWarning("dmsrvpo", rsTable, "Field 'dmsrvpo.datecreated' value is empty but should have a value", "id", "Id", first);
                                                    else HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Field 'dmsrvpo.datecreated' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":

                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
                                            {
                                                if ((rsTable.IsDBNull(field.Key)) || rsTable.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isActiveRecord) HealthCheckerFeedback.LogTableWarning("dmsrvpo", rsTable, "Field 'dmsrvpo.datemodified' value is empty but should have a value", "id", "Id", first);
                                                    else HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Field 'dmsrvpo.datemodified' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }

                                            break;

                                        case "state":

                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
                                            {
                                                // A state of zero counts as empty, just like a null
                                                // state.
                                                if ((rsTable.IsDBNull(field.Key)) || (rsTable.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (isActiveRecord) HealthCheckerFeedback.LogTableWarning("dmsrvpo", rsTable, "Field 'dmsrvpo.state' value is empty but should have a value", "id", "Id", first);
                                                    else HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Field 'dmsrvpo.state' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }

                                            break;

                                    }

                                }

                            }

                        }
                        // The reader is closed before the duplicate query opens a second reader on
                        // the same table.
                        rsTable.Close();
                        rsTable = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsrvpo,Summary,Invalid values");
                }

                #region Duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsrvpo,Summary,Duplicates");
                    // Duplicate ids are not searched for during a pre-migration check, after
                    // cancellation, or when the table has no id column. The start and end times
                    // are still logged.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (Array.IndexOf(tableFields, "id") >= 0))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Only ids that occur more than once are returned, one row per distinct
                        // id. A null id may come back as its own group.
                        OleDbDataReader rsTable = Database.GetDataReader("SELECT id, count(*) FROM dmsrvpo GROUP BY id HAVING count(*) > 1", "dmsrvpo");
                        if (rsTable != null)
                        {
                            int count = 0;
                            while (rsTable.Read())
                            {

                                // Only the first duplicate logged passes true, and then again each
                                // time the counter wraps.
                                HealthCheckerFeedback.LogTableError("dmsrvpo", rsTable, "Duplicate values '" + rsTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                count += 1;
                                // Resetting the counter at 100000 makes the next duplicate pass
                                // true again, so the flag repeats every 100000 rows.
                                if (count == 100000) count = 0;

                            }
                            rsTable.Close();
                            rsTable = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsrvpo,Summary,Duplicates");
                }

                #endregion

            }

            // The phase is ended on every path, including a missing table or a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();

        }

    }
}
