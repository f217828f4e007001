/*
 * Checks the FoxPro table wpdept for unreadable values, out-of-range dates, empty required fields
 * and duplicate keys, and reports each finding through HealthCheckerFeedback. One method runs the
 * work as a single logged phase: it reads the table's field names, builds lists of the checks that
 * apply to the fields present and the rules enabled, then makes one pass over every record with a
 * data reader. After that pass it runs separate grouped queries to find repeated values.
 * Cancellation is checked between records and before each duplicate query, so a cancelled run ends
 * early but still closes its phase.
 */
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
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Every check is gated twice: by DoCheckRule for the rule type, and by the field actually
        /// appearing in the table. A table missing a field silently skips the checks for that
        /// field.
        /// </summary>
        private void ValidateTable_wpdept()
        {
            // This opens a phase that the LogPhaseEnd call at the bottom closes. That call sits
            // outside the table-exists test, so the phase is closed even when wpdept is absent.
            HealthCheckerFeedback.LogPhaseStart("Table wpdept", "wpdept", "PWX Departments");
            if (Database.DoesTableExist("wpdept"))
            {
                string[] tableFields = Database.GetAllFieldNames("wpdept");
                List<string> corruptableFields = new List<string>();

                // Corruptable fields are only read as text in the record loop; a value the
                // provider cannot convert throws, which is how corruption is detected.
                if (DoCheckRule(HealthCheckerRuleTypes.Corrupt_Fields) && tableFields.Contains("id")) corruptableFields.Add("id");

                List<KeyValuePair<int, string>> validatableDates = new List<KeyValuePair<int, string>> { };
                // The key is a reader column ordinal, not a field-name index, so one is added for
                // the recno column that the SELECT below puts first. For example, if datecreated
                // is at index 1 in tableFields, the reader reads it from column 2.
                if (DoCheckRule(HealthCheckerRuleTypes.Validate_Date) && tableFields.Contains("datecreated")) validatableDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Validate_Date) && tableFields.Contains("datemodified")) validatableDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> emptiableFields = new List<KeyValuePair<int, string>>();
                // Unlike the lists above, this list is filled regardless of rules; the
                // Empty_Fields rule is tested per value inside the loop instead.
                if (tableFields.Contains("id")) emptiableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) emptiableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) emptiableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) emptiableFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));

                // The reader is only opened when at least one list has work, avoiding a full table
                // scan otherwise.
                if ((corruptableFields.Count > 0) || (validatableDates.Count > 0) || (emptiableFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpdept,Summary,Invalid values");
                    // RecNo() is the FoxPro physical record number, returned as column 0, which is
                    // why the ordinals above are shifted by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpdept", "wpdept");
                    if (reader != null)
                    {
                        int recordCount = 0;
                        // Stays true until the first error is logged from the value checks, then
                        // is passed as false to every later LogTableError call that takes it.
                        bool firstError = true;

                        int j = 0;
                        string str = string.Empty;

                        // Cancellation is checked before each Read, so a cancel request stops the
                        // scan at the next record boundary.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every record; it holds the fields that failed to read,
                            // so the empty-value checks below skip them instead of touching the
                            // same bad value again.
                            List<string> badFields = new List<string> { };

                            foreach (string corruptable in corruptableFields)
                            {
                                try
                                {
                                    str = reader[corruptable].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix picks out the provider's decimal
                                    // conversion failure so the report can give a likelier cause
                                    // than the raw exception text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("wpdept", reader, "Cannot read value from 'wpdept." + corruptable + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    else HealthCheckerFeedback.LogTableError("wpdept", reader, "Cannot read value from 'wpdept." + corruptable + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    // Only this InvalidOperationException branch marks the field
                                    // as bad; the general catch below logs the error without
                                    // adding to badFields.
                                    badFields.Add(corruptable);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wpdept", reader, "Cannot read value from 'wpdept." + corruptable + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    firstError = false;
                                }
                                // The counter rises once per corruptable field read; at 100000 the
                                // batch number j increases, a progress message is logged and the
                                // counter restarts from zero.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    j++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", j));
                                    recordCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> validatableDate in validatableDates)
                            {
                                if (!reader.IsDBNull(validatableDate.Key))
                                {
                                    // Dates from 1899 onward pass. Below that, a year before 1753
                                    // is logged as an error and 1753 to 1898 as a warning; for
                                    // example 1700 gives an error and 1850 a warning.
                                    if (reader.GetDateTime(validatableDate.Key).Year < 1899)
                                    {
                                        DateTime dt = reader.GetDateTime(validatableDate.Key);
                                        if (dt.Year < 1753) HealthCheckerFeedback.LogTableError("wpdept", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + validatableDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + validatableDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of "2" relaxes the empty checks below so empty values are
                            // logged as warnings instead of errors. If the table has no state
                            // field, empties are always errors.
                            bool blankAllowed = ((tableFields.Contains("state")) && (reader["state"].ToString() == "2"));

                            foreach (KeyValuePair<int, string> emptiable in emptiableFields)
                            {
                                // The switch handles only the four names this list can hold.
                                if (!badFields.Contains(emptiable.Value))
                                {
                                    switch (emptiable.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_Fields))
                                                if ((reader.IsDBNull(emptiable.Key)) || ((reader.GetDecimalSafe(emptiable.Key) == 0M) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (blankAllowed)
                                                        HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_Fields))
                                                if ((reader.IsDBNull(emptiable.Key)) || (reader.GetDateTime(emptiable.Key) == VariantBlankDate))
                                                {
                                                    if (blankAllowed)
                                                        HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_Fields))
                                                if ((reader.IsDBNull(emptiable.Key)) || (reader.GetDateTime(emptiable.Key) == VariantBlankDate))
                                                {
                                                    if (blankAllowed)
                                                        HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_Fields))
                                                if ((reader.IsDBNull(emptiable.Key)) || (reader.GetInt16Safe(emptiable.Key) == 0))
                                                {
                                                    if (blankAllowed)
                                                        HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed as soon as the scan ends, including after a
                        // cancellation, before any duplicate query opens another reader.
                        reader.Close();
                        reader = null;
                    }
                    // This end time pairs with the start time above under the same key, so the
                    // invalid-values step is timed as one unit.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpdept,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate_Values))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpdept,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if ((!IsPreMigrationHealthCheck) && tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // GROUP BY with HAVING count(*) > 1 returns one row per repeated id
                            // value, not one row per duplicate record.
                            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM wpdept GROUP BY id HAVING count(*) > 1", "wpdept");
                            if (reader != null)
                            {
                                int recordCount = 0;

                                while (reader.Read())
                                {
                                    // recordCount == 0 is true for the first duplicate row and
                                    // again each time the counter wraps at 100000; this value is
                                    // passed as the last argument to LogTableError.
                                    HealthCheckerFeedback.LogTableError("wpdept", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (tableFields.Contains("wpss_dept"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader reader = Database.GetDataReader("SELECT wpss_dept, count(*) FROM wpdept GROUP BY wpss_dept HAVING count(*) > 1", "wpdept");
                            if (reader != null)
                            {
                                int recordCount = 0;

                                while (reader.Read())
                                {
                                    // The report names wpss_dept as the key field, not id, since
                                    // each grouped row carries only the duplicated department code
                                    // and its count.
                                    HealthCheckerFeedback.LogTableError("wpdept", reader, "Duplicate values '" + reader.GetExpression("wpss_dept") + "' found in 'wpss_dept'. This should be unique.", "wpss_dept", "PSS Department Code", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    // The duplicates timing closes even when cancellation skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpdept,Summary,Duplicates");
                }
            }
            // Runs whether or not the table exists, closing the phase opened by LogPhaseStart.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
