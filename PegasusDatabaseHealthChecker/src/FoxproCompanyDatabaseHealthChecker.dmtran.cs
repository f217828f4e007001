using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System.ComponentModel.Composition;



namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_dmtran()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmtran", "dmtran", "Transaction Codes");

            // A missing table produces only the phase start and end entries.
            if (Database.DoesTableExist("dmtran"))
            {
                //
                // Get a list of all of the fields in the table.
                //
                var tableFields = Database.GetAllFieldNames("dmtran");

                //
                // Build a list of fields to process.
                //
                var nonBlankFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonBlankFields) && tableFields.Contains("id"))
                    nonBlankFields.Add("id");

                var validDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForValidDates) && tableFields.Contains("datecreated"))
                    validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForValidDates) && tableFields.Contains("datemodified"))
                    validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                var integrityFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id"))
                    integrityFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated"))
                    integrityFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified"))
                    integrityFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state"))
                    integrityFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));

                // The integrity list is filled whenever its columns exist, whatever the rules, so
                // the table is normally read even when every rule is off. The LogicalClash rule is
                // tested per row instead.
                if (nonBlankFields.Count > 0 || validDateFields.Count > 0 || integrityFields.Count > 0)
                {
                    //
                    // Open the table to check for invalid values.
                    //
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtran,Summary,Invalid values");
                    // The recno column comes first, so every table column sits one ordinal to the
                    // right of its field-list index, matching the keys built above.
                    OleDbDataReader odr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmtran", "dmtran", "");
                    // When no reader is returned, the invalid-value checks are skipped but the end
                    // time is still logged.
                    if (odr != null)
                    {
                        var counter = 0;
                        var firstRow = true;
                        var batchCount = 0;
                        var value = String.Empty;

                        // Cancelling stops reading at the next row, and the reader is still closed
                        // below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && odr.Read())
                        {
                            //
                            // Check for invalid values.
                            //
                            List<String> fieldAlreadyProcessed = new List<String>();
                            foreach (var fieldName in nonBlankFields)
                            {
                                try
                                {
                                    value = odr[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Cannot read value from 'dmtran." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Cannot read value from 'dmtran." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Id", firstRow);
                                    // Only a field that failed with InvalidOperationException is
                                    // recorded here, and the integrity checks below skip it for
                                    // this row. A field that failed with any other exception is
                                    // still checked below.
                                    fieldAlreadyProcessed.Add(fieldName);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmtran", odr, "Cannot read value from 'dmtran." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // The counter advances once per non-blank field read, not once per
                                // row. With only "id" checked, a batch message appears every
                                // 100,000 rows, so 250,000 rows give batches 1 and 2. With no
                                // non-blank fields, no batch message is shown.
                                counter++;
                                if (counter == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    counter = 0;
                                }
                            }

                            //
                            // Check for valid dates.
                            //
                            foreach (var item in validDateFields)
                            {
                                // Years before 1899 are reported. Years before 1753 are errors and
                                // years from 1753 to 1898 are warnings, so 1752 is an error, 1850
                                // a warning and 1899 passes. Null dates are skipped here.
                                if (!odr.IsDBNull(item.Key) && odr.GetDateTime(item.Key).Year < 1899)
                                {
                                    var badDate = odr.GetDateTime(item.Key);
                                    if (badDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmtran", odr, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The state is compared as text. A state of 2 marks the row deleted
                            // and turns the empty-value findings below into warnings, while other
                            // findings are unaffected.
                            var isDeleted = tableFields.Contains("state") && odr["state"].ToString() == "2";

                            //
                            // Check for integrity against other fields in the table.
                            //
                            foreach (var item in integrityFields)
                            {
                                if (!fieldAlreadyProcessed.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LogicalClash))
                                            {
                                                // A null id is always reported, but a zero id is
                                                // accepted during a pre-migration health check.
                                                if (odr.IsDBNull(item.Key) || (odr.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Mark defective records as Warning only if they are Deleted [state=2]
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmtran", odr, "Field 'dmtran.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Field 'dmtran.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    // Only the first issue logged for the table is
                                                    // flagged for immediate feedback; later issues are
                                                    // still logged, but without that flag.
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LogicalClash))
                                            {
                                                // VariantBlankDate counts as empty in the same way
                                                // as a null.
                                                if (odr.IsDBNull(item.Key) || odr.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    // Mark defective records as Warning only if they are Deleted [state=2]
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmtran", odr, "Field 'dmtran.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Field 'dmtran.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LogicalClash))
                                            {
                                                if (odr.IsDBNull(item.Key) || odr.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    // Mark defective records as Warning only if they are Deleted [state=2]
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmtran", odr, "Field 'dmtran.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Field 'dmtran.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LogicalClash))
                                            {
                                                // A state of zero counts as empty, as does a null.
                                                if (odr.IsDBNull(item.Key) || odr.GetInt16Safe(item.Key) == 0)
                                                {
                                                    // Mark defective records as Warning only if they are Deleted [state=2]
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmtran", odr, "Field 'dmtran.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmtran", odr, "Field 'dmtran.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        odr.Close();
                        odr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtran,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtran,Summary,Duplicates");
                    // Duplicates are not checked during a pre-migration health check or after
                    // cancellation, but the start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        //
                        // Check for duplicates
                        //
                        if (tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // This returns one row per id value that occurs more than once, so
                            // each duplicated value is reported once however many copies exist.
                            OleDbDataReader odr = Database.GetDataReader("SELECT id, count(*) FROM dmtran GROUP BY id HAVING count(*) > 1", "dmtran", "");
                            if (odr != null)
                            {
                                var counter = 0;
                                while (odr.Read())
                                {
                                    // The flag is true for the first duplicate and again after
                                    // each reset at 100,000, so rows 1, 100,001 and 200,001 get
                                    // immediate feedback.
                                    HealthCheckerFeedback.LogTableError("dmtran", odr, "Duplicate values '" + odr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }

                                odr.Close();
                                odr = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtran,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
