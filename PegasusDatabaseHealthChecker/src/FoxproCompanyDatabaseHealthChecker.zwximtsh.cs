/*
 * Checks the FoxPro table zwximtsh and reports each problem through HealthCheckerFeedback as a
 * table error or warning. When the table is missing, the method closes its feedback phase and
 * returns at once. Otherwise it reads the column list and uses it to decide which checks can run.
 * One pass over every row then tests whether key and numeric fields can be read, whether dates are
 * too old, whether mandatory fields are empty and whether zs_hours lies within its range. Separate
 * queries follow for duplicate id values and for zs_eeid values with no matching id in zwximtse.
 * Individual checks are gated by DoCheckRule, each stage's timing is bracketed by LogStartTime and
 * LogEndTime under a shared key, and cancellation stops the row pass and skips the later queries.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate the table (zwximtsh).
        /// </summary>       
        private void ValidateTable_zwximtsh()
        {
            // Start
            HealthCheckerFeedback.LogPhaseStart("Table zwximtsh", "zwximtsh", "Tsheet Paymnt/Deduct");

            // does the table exist?
            bool tableExists = Database.DoesTableExist("zwximtsh");

            // A missing table is not itself reported, but the phase opened above must still be
            // closed, so LogPhaseEnd is called before the early return to keep phase start and end
            // calls paired.
            if (!tableExists)
            {
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // get all the field names
            string[] fieldNames = Database.GetAllFieldNames("zwximtsh", "");

            // These Fields are Validated on every initial lookup of the table data
            // These are used primarily for Index, Foreign Key and Referential Integrity (Orphan) Checking
            List<string> referentialIntegrityFields = new List<string>();
            // Reading these columns in the row pass forces the provider to convert each stored
            // value, which is how values too large for their field type come to light. A column
            // absent from the table is never added, so later lookups by name cannot fail on a
            // missing column.
            if (DoCheckRule(HealthCheckerRuleTypes.Default) && fieldNames.Contains("id"))
                referentialIntegrityFields.Add("id");
            if (DoCheckRule(HealthCheckerRuleTypes.Default) && fieldNames.Contains("zs_eeid"))
                referentialIntegrityFields.Add("zs_eeid");
            if (DoCheckRule(HealthCheckerRuleTypes.Default) && fieldNames.Contains("zs_hours"))
                referentialIntegrityFields.Add("zs_hours");


            // Date fields are validated on every initial lookup of the table data
            List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
            // Ordinals must line up with the reader built from SELECT RecNo() as recno, *, so if
            // datecreated is at index 3 of fieldNames it is read at ordinal 4. This holds only
            // while fieldNames lists columns in the table's own order.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated"))
                dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // +1 for the new Recno column
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified"))
                dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // +1 for the new Recno column

            // Fields to check for empty values
            List<KeyValuePair<int, string>> emptyFields = new List<KeyValuePair<int, string>>();
            // These entries are added without a rule test, because each case in the row loop tests
            // its own rule. A field listed here may therefore still be skipped at run time.
            if (fieldNames.Contains("id"))
                emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id")); // +1 for the new Recno column
            if (fieldNames.Contains("datecreated"))
                emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // +1 for the new Recno column
            if (fieldNames.Contains("datemodified"))
                emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // +1 for the new Recno column
            if (fieldNames.Contains("state"))
                emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state")); // +1 for the new Recno column
            if (fieldNames.Contains("zs_hours"))
                emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("zs_hours") + 1, "zs_hours")); // +1 for the new Recno column

            // read the table data            
            if (referentialIntegrityFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
            {
                // All the row-level checks share one sequential read of the table rather than one
                // scan per check.
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtsh,Summary,Invalid values");
                // A null reader means nothing is checked: the block is skipped, but the timer is
                // still ended below.
                OleDbDataReader tableData = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximtsh", "zwximtsh", "");
                if (tableData != null)
                {
                    // rowNumber and batchNumber only drive progress messages. firstError starts
                    // true and is cleared after the first issue logged through it in this pass, so
                    // only the first such call receives true.
                    int rowNumber = 0;
                    bool firstError = true;
                    int batchNumber = 0;
                    string value = string.Empty;
                    // Cancellation is tested before each Read, so a cancelled run stops between
                    // rows and still falls through to close the reader.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && tableData.Read())
                    {
                        List<string> columnsWithInvalidData = new List<string>();

                        // This first section is searching for database values that may cause a problem if ever we need to read the value itself
                        foreach (string name in referentialIntegrityFields)
                        {
                            // The string in value is discarded: the read itself is the test,
                            // because a stored value the provider cannot convert throws here.
                            try
                            {
                                // Check the UNIQUE IDENTIFIER field loads (it should always be a good value)
                                value = tableData[name].ToString();
                            }
                            catch (System.InvalidOperationException ex)
                            {
                                // The provider's decimal-overflow message is matched by its prefix
                                // and replaced with a plainer explanation, while any other
                                // InvalidOperationException message is passed through as it is.
                                if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Cannot read value from 'zwximtsh." + name + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                else
                                    HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Cannot read value from 'zwximtsh." + name + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);

                                // Marking the column stops the empty-value checks below from
                                // reading it again for this row; of these fields, only id and
                                // zs_hours also appear in emptyFields. Exceptions of other types
                                // reach the next handler, which logs them but does not mark the
                                // column.
                                columnsWithInvalidData.Add(name);
                                firstError = false;
                            }
                            catch (Exception ex)
                            {
                                HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Cannot read value from 'zwximtsh." + name + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                firstError = false;
                            }


                            // initiate a "fake" breaking so that long running processes show progress...
                            rowNumber++;
                            // The counter advances once per field read rather than once per row.
                            // With id, zs_eeid and zs_hours all present, the batch message appears
                            // every 100000 reads, which is about every 33,334 rows.
                            if ((rowNumber) == 100000)
                            {
                                batchNumber++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                rowNumber = 0;
                            }
                        }

                        // This second section is searching for date values that may cause a problem if ever we need to read the value itself
                        // Date values prior to 01/01/1753 will cause a problem for SQL when read
                        foreach (KeyValuePair<int, string> item in dateFields)
                        {
                            // Null dates are left to the empty-value checks, so only non-null
                            // values are converted here.
                            if (!tableData.IsDBNull(item.Key))
                            {
                                // Getting the actual DateTime value is expensive as it uses reflection, so only do this lookup when necessary
                                if (tableData.GetDateTime(item.Key).Year < 1899)
                                {
                                    // Only dates before 1899 are read a second time and
                                    // classified: a year of 1752 gives an error, a year of 1850
                                    // gives a warning, and 1899 or later passes silently. These
                                    // date findings always pass true as the first-error flag and
                                    // do not clear firstError.
                                    DateTime temp = tableData.GetDateTime(item.Key);

                                    // 01/01/1753 (which is important because this is the start of the Gregorian Calendar and the earliest date supported by SQL)
                                    // https://msdn.microsoft.com/en-gb/library/system.data.sqldbtype%28v=vs.110%29.aspx
                                    if (temp.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Invalid date '" + temp.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, "Suspect date '" + temp.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                        }

                        // This section tests for invalid database values
                        bool stateIsDeleted = fieldNames.Contains("state") ? tableData["state"].ToString() == "2" : false;
                        // stateIsDeleted, worked out once per row above, is true only when the
                        // table has a state column whose text is "2". It turns every empty-value
                        // error below into a warning, while range findings on zs_hours are
                        // warnings either way.
                        foreach (KeyValuePair<int, string> item in emptyFields)
                        {
                            // Columns that failed to read in the first section are skipped, so the
                            // same bad value is not read and reported twice.
                            if (!columnsWithInvalidData.Contains(item.Value))
                            {
                                switch (item.Value)
                                {
                                    // Check for mandatory fields that shouldn't be empty
                                    case "id":
                                        // Zero counts as empty as well as null, except in a
                                        // pre-migration check, where only null is reported. For
                                        // example, an id of 0 is logged in a normal run but
                                        // ignored before migration.
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidNull))
                                        {
                                            // Added the check for zero here, to handle where the value is 0 but the field is not NULL
                                            if (tableData.IsDBNull(item.Key) || (tableData.GetDecimalSafe(item.Key) == 0.0M && !IsPreMigrationHealthCheck))
                                            {
                                                if (stateIsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, "Field 'zwximtsh.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Field 'zwximtsh.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    // datecreated and datemodified treat a stored value equal to
                                    // VariantBlankDate the same as null.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidNull))
                                        {
                                            // Added to handle if value is a date of 0 (as used in foxpro), but the value is NULL
                                            if (tableData.IsDBNull(item.Key) || tableData.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (stateIsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, "Field 'zwximtsh.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Field 'zwximtsh.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidNull))
                                        {
                                            // Added to handle if value is a date of 0 (as used in foxpro), but the value is NULL
                                            if (tableData.IsDBNull(item.Key) || tableData.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (stateIsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, "Field 'zwximtsh.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Field 'zwximtsh.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidNull))
                                        {
                                            // state counts as empty when it is null or zero. A row
                                            // whose state is 0 cannot have stateIsDeleted set, so
                                            // it is always logged as an error.
                                            if (tableData.IsDBNull(item.Key) || tableData.GetInt16Safe(item.Key) == 0)
                                            {
                                                if (stateIsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, "Field 'zwximtsh.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Field 'zwximtsh.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "zs_hours":
                                        // zs_hours is range-checked, not null-checked: null and
                                        // zero values are skipped, and any other value outside
                                        // -99999 to 999999 is logged as a warning, never an error.
                                        // For example, -100000 raises the minimum warning, 1000000
                                        // raises the maximum warning, and 500 passes.
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimum))
                                        {
                                            if (!tableData.IsDBNull(item.Key))
                                            {
                                                decimal existingValue = tableData.GetDecimalSafe(item.Key);
                                                decimal minValue = -99999;
                                                if (existingValue != 0.0M && tableData.FieldValueIsLess<decimal>(item.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, string.Format("Field 'zwximtsh.zs_hours' value '{0}' is less than the expected minimum value '{1}' for this field", existingValue, minValue), "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        // The maximum check runs independently of the minimum
                                        // check and reads the value again under its own rule.
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximum))
                                        {
                                            if (!tableData.IsDBNull(item.Key))
                                            {
                                                decimal existingValue = tableData.GetDecimalSafe(item.Key);
                                                decimal maxValue = 999999;
                                                if (existingValue != 0.0M && tableData.FieldValueIsGreater<decimal>(item.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwximtsh", tableData, string.Format("Field 'zwximtsh.zs_hours' value '{0}' is greater than the expected maximum value '{1}' for this field", existingValue, maxValue), "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // The reader is closed once the loop ends, whether it ran out of rows or was
                    // cancelled.
                    tableData.Close();
                    tableData = null;
                }

                // Ends the timer started with the same key, including when the reader came back
                // null.
                HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,Summary,Invalid values");
            }

            // Now test for Duplicate Entries
            if (DoCheckRule(HealthCheckerRuleTypes.Index))
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtsh,Summary,Duplicates");

                // Duplicate Table Check
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                {
                    // Duplicates are not checked in a pre-migration check or when the table has no
                    // id column. The query returns one row per repeated id, so an id stored three
                    // times produces a single error.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    OleDbDataReader tableData = Database.GetDataReader("SELECT id, count(*) FROM zwximtsh GROUP BY id HAVING count(*) > 1", "zwximtsh", "");
                    if (tableData != null)
                    {
                        int rowNumber = 0;
                        while (tableData.Read())
                        {
                            // rowNumber == 0 makes the first duplicate the one logged with the
                            // first-error flag set.
                            HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Duplicate values '" + tableData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowNumber == 0);
                            rowNumber++;
                            // Resetting to 0 means the 100001st duplicate, and each 100000th after
                            // it, is also logged with the first-error flag set.
                            if ((rowNumber) == 100000)
                                rowNumber = 0; // initiate a "fake" breaking so that long running processes show progress...
                        }
                        tableData.Close();
                        tableData = null;
                    }
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,Summary,Duplicates");
            }

            // And finally any orphaned records in this table
            if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
            {
                // Orphaned records present an issue where the table relies on another table to define the actual data being used
                // Where a parent record cannot be found, the child record is effectively an orphan and should not be in existance

                #region Foreign Key Orphans
                if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("zs_eeid"))
                {
                    // The orphan check needs zs_eeid in this table and an id column in zwximtse.
                    // Its timer starts once the first condition holds and is ended whether or not
                    // the parent table has id.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtsh,zwximtse,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                    string[] parentFieldNames = Database.GetAllFieldNames("zwximtse", "zwximtsh");

                    // Referential integrity check on index 1 (unique identifier)
                    if (parentFieldNames.Contains("id"))
                    {
                        // The left outer join keeps child rows that have no parent whose id equals
                        // zs_eeid, and IsNull(parent.id) selects exactly those. Rows whose zs_eeid
                        // is 0 are excluded, so a zero key is not treated as an orphan; RecNo() is
                        // selected first, as in the main pass.
                        OleDbDataReader tableData = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zwximtsh child LEFT OUTER JOIN zwximtse parent on child.zs_eeid == parent.id where IsNull(parent.id) and (child.zs_eeid != 0) ", "zwximtsh", "");
                        if (tableData != null)
                        {
                            int rowNumber = 0;

                            while (tableData.Read())
                            {
                                // Each orphan is reported as an error naming the unmatched key,
                                // formatted by ToKeyDisplayText.
                                HealthCheckerFeedback.LogTableError("zwximtsh", tableData, "Referential integrity issue. No matching record can be found in 'zwximtse' for foreign key '" + tableData["zs_eeid"].ToKeyDisplayText() + "'", "id", "Unique ID", rowNumber == 0);
                                rowNumber++;

                                if ((rowNumber) == 100000)
                                    rowNumber = 0; // initiate a "fake" breaking so that long running processes show progress...
                            }
                            // The reader is closed after every orphan row has been read; this loop
                            // does not test for cancellation between rows.
                            tableData.Close();
                            tableData = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,zwximtse,Orphans");
                }
                #endregion

                HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtsh,Orphans");
            }

            // Closes the phase opened at the start. Every path that gets past the table-existence
            // check reaches this call.
            HealthCheckerFeedback.LogPhaseEnd();
        }


    }
}
