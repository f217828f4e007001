/*
 * Validates the Opera 3 SE subcontractor transactions table "jsctr" on SQL Server as one phase of
 * the partial health checker class, and reports problems through HealthCheckerFeedback. The method
 * first reads the table's column names and builds three lists (numeric, date and must-have-value
 * columns), keeping only columns that exist and, for the numeric and date lists, whose rule is
 * switched on. It then streams every row once through a single reader, running all of the per-row
 * checks together. After that it runs two set-based SQL queries, one for duplicate ids and one for
 * subcontractor keys with no matching "jscon" record. Each section is bracketed by paired
 * LogStartTime/LogEndTime calls with the same key, and the whole method by
 * LogPhaseStart/LogPhaseEnd.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker that is specific to one 
    /// version of Opera 3 SE and one database connection type.
    /// We will place all logic in here that verify the integrity of the 
    /// data is correct and up to the required standard expected.
    /// We are checking for values in the incorrect fields or 
    /// tables that contain invalid, corrupted or incorrect values.
    /// We will report these as errors and give the user the opportunity 
    /// to fix these errors before committing the data migration
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Jsctr Table : Subcontractor transactions - Validate the fields to check for any errors and remedy where possible
        /// </summary>
        private void ValidateTable_jsctr()
        {
            // The phase is opened before the existence test, so a database without "jsctr" still
            // records a start and an end for this phase with no checks in between.
            HealthCheckerFeedback.LogPhaseStart("Table jsctr", "jsctr", "Subcontractor Trans");

            // Every check below depends on the column list, so if the table is missing the method
            // goes straight to LogPhaseEnd.
            if (Database.DoesTableExist("jsctr"))
            {
                // Get all the available fields in this table first, we will check column availability for this file
                string[] tableFields = Database.GetAllFieldNames("jsctr", "");

                // Create a list of all the numeric fields in this table that need checking for invalid values
                var numericFields = new List<string>();
                // A numeric column is listed only when it exists and the NumericSize rule is on.
                // The values are not compared here: each listed column is read once per row to
                // catch values the provider cannot convert.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericSize) && tableFields.Contains("id"))
                    numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericSize) && tableFields.Contains("ju_payval"))
                    numericFields.Add("ju_payval");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericSize) && tableFields.Contains("ju_taxheld"))
                    numericFields.Add("ju_taxheld");

                // Create a list of all the date fields in this table that need checking for invalid values
                var dateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position in tableFields with its name, and that
                // position is later passed straight to the reader as an ordinal. This relies on
                // GetAllFieldNames returning the columns in the same order as "SELECT *" does.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && tableFields.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && tableFields.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && tableFields.Contains("ju_trdate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("ju_trdate"), "ju_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && tableFields.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && tableFields.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Create a list of all the fields in this table that should not be empty to be check for empty values
                var nonEmptyFields = new List<KeyValuePair<int, string>>();
                // Unlike the numeric and date lists, these entries are added whatever the rules
                // say. The matching rule (EmptyValue, or SignedMinValue/SignedMaxValue for the two
                // money columns) is tested per row inside the switch below.
                if (tableFields.Contains("id"))
                    nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated"))
                    nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified"))
                    nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state"))
                    nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("ju_payval"))
                    nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("ju_payval"), "ju_payval"));
                if (tableFields.Contains("ju_taxheld"))
                    nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("ju_taxheld"), "ju_taxheld"));

                // The full-table scan runs only when at least one list has an entry, so a table
                // holding none of these columns is never read row by row.
                if ((numericFields.Count > 0) || (dateFields.Count > 0) || nonEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime call after the scan. That call runs even
                    // if the reader could not be opened, so the timing pair always closes.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jsctr,Summary,Invalid values");

                    // The query selects every column so that all three kinds of check can run on
                    // the same row without a second read of the table.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [jsctr]", "jsctr", "");
                    if (reader != null)
                    {
                        // batchCounter and batchNumber only drive progress messages. firstLoop
                        // stays true until the first error or warning of the scan is logged
                        // through a call that passes it.
                        var batchCounter = 0;
                        var firstLoop = true;
                        var batchNumber = 0;
                        var currentValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel stops the
                        // scan after the current row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // The list is rebuilt for each row. It holds numeric columns whose
                            // value could not be read in this row, so the later checks skip them
                            // and do not try a second failing read.
                            List<string> skipFieldNames = new List<string>();

                            foreach (var fieldName in numericFields)
                            {
                                try
                                {
                                    // Get value stored in numeric fields
                                    currentValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's decimal-conversion message is matched by its
                                    // opening text and replaced with a plainer explanation. Any
                                    // other InvalidOperationException is reported with its own
                                    // message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Cannot read value from '" + "jsctr" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstLoop);
                                    else
                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Cannot read value from '" + "jsctr" + "." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstLoop);

                                    // Only this catch marks the column as skipped. A failure
                                    // caught by the general handler below is logged, but the
                                    // column is still checked again later in the same row.
                                    skipFieldNames.Add(fieldName);
                                    firstLoop = false;
                                }
                                catch (Exception e)
                                {
                                    // Some other error occured, log and continue
                                    HealthCheckerFeedback.LogTableError("jsctr", reader, "Cannot read value from '" + "jsctr" + "." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstLoop);
                                    // No skip entry is added on this path, so the emptiness or
                                    // range checks below may read the column again for this row.
                                    firstLoop = false;
                                }

                                // The counter counts field reads, not rows. With three numeric
                                // columns, 33,333 rows give 99,999 reads, so the first batch
                                // message appears during row 33,334. With no numeric columns
                                // listed, no batch messages appear at all.
                                batchCounter++;
                                if (batchCounter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCounter = 0;
                                }
                            }

                            // Check the dates field for a range of errors
                            foreach (var field in dateFields)
                            {
                                // Check for negative number dates, any dates prior to 01/01/1899
                                if ((!reader.IsDBNull(field.Key)) && (reader.GetDateTime(field.Key).Year < 1899))
                                {
                                    // Dates from 01/01/1753 up to the end of 1898 are logged as
                                    // warnings, and anything earlier as an error. For example,
                                    // 15/06/1700 is an error and 15/06/1850 is a warning. These
                                    // calls always pass true as the last argument, not firstLoop,
                                    // and do not change firstLoop.
                                    DateTime date = reader.GetDateTime(field.Key);
                                    // Report very low dates as errors
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check the stored value is equal or greater (depending whether its signed or not) than the minimum value
                            // In this case we are only going to check against empty fields, we know numeric values are reasonably negative
                            // and this is so small that its not worthwhile checking against

                            // Test for custodian
                            var Custodian = tableFields.Contains("state") && reader["state"].ToString() == "2";
                            // A row counts as Custodian when its state column reads exactly "2".
                            // For such rows every empty-value problem below is logged as a warning
                            // instead of an error, while the range checks log warnings either way.
                            foreach (var field in nonEmptyFields)
                            {
                                // Fields in skipFieldNames failed to read for this row, and
                                // reading them again would only repeat the failure.
                                if (!skipFieldNames.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // Because && binds tighter than ||, a NULL id is
                                                // always reported, but a zero id only outside a
                                                // pre-migration check. For example, id 0 during a
                                                // pre-migration check raises nothing, while NULL
                                                // still raises a problem.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetInt32Safe(field.Key) == 0) && !IsPreMigrationHealthCheck)
                                                {
                                                    if (Custodian)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field 'jsctr.id' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Field 'jsctr.id' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A date counts as empty when it is NULL or equal to
                                                // VariantBlankDate. Any other date, including the
                                                // very old ones flagged above, passes this test.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (Custodian)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field 'jsctr.datecreated' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Field 'jsctr.datecreated' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (Custodian)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field 'jsctr.datemodified' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Field 'jsctr.datemodified' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A state of 0 or NULL is reported. Such a row can
                                                // never be Custodian, because that needs state "2",
                                                // so this problem is always logged as an error.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (Custodian)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field 'jsctr.state' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", reader, "Field 'jsctr.state' value is empty but should have a value", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            break;
                                        // Although this column is in the non-empty list, it is
                                        // tested only for its allowed range. A zero or NULL value
                                        // raises nothing here.
                                        case "ju_payval":
                                            // Check the minimum value of this field against the stored value
                                            if ((DoCheckRule(HealthCheckerRuleTypes.SignedMinValue)) && (!reader.IsDBNull(field.Key)))
                                            {
                                                // A zero is never compared, and the lower limit is
                                                // -99,999,999,999. For example, -100,000,000,000
                                                // produces a warning and -99,999,999,999 does not.
                                                Decimal value = reader.GetDecimalSafe(field.Key);
                                                Decimal minimumValue = -99999999999; // 11 9's 
                                                if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field '" + "jsctr" + "." + field.Value + "' value '" + value + "' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            // Check the maximum value of this field against the stored value
                                            if ((DoCheckRule(HealthCheckerRuleTypes.SignedMaxValue)) && (!reader.IsDBNull(field.Key)))
                                            {
                                                // The value is read again because each range check
                                                // is guarded by its own rule. The upper limit is
                                                // 999,999,999,999, so 1,000,000,000,000 produces a
                                                // warning.
                                                Decimal value = reader.GetDecimalSafe(field.Key);
                                                Decimal maximumValue = 999999999999; // 12 9's 
                                                if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field '" + "jsctr" + "." + field.Value + "' value '" + value + "' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            break;
                                        // Same range test as ju_payval, with the same limits and
                                        // the same rule switches. Zero or NULL values are not
                                        // reported.
                                        case "ju_taxheld":
                                            // Check the minimum value of this field against the stored value
                                            if ((DoCheckRule(HealthCheckerRuleTypes.SignedMinValue)) && (!reader.IsDBNull(field.Key)))
                                            {
                                                Decimal value = reader.GetDecimalSafe(field.Key);
                                                Decimal minimumValue = -99999999999; // 11 9's 
                                                // The zero test comes first, so a zero value never
                                                // reaches the range comparison.
                                                if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field '" + "jsctr" + "." + field.Value + "' value '" + value + "' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            // Check the maximum value of this field against the stored value
                                            if ((DoCheckRule(HealthCheckerRuleTypes.SignedMaxValue)) && (!reader.IsDBNull(field.Key)))
                                            {
                                                Decimal value = reader.GetDecimalSafe(field.Key);
                                                Decimal maximumValue = 999999999999; // 12 9's 
                                                // This upper limit is one digit longer than the
                                                // lower limit is wide, as in the ju_payval check.
                                                if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("jsctr", reader, "Field '" + "jsctr" + "." + field.Value + "' value '" + value + "' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstLoop);
                                                    firstLoop = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate and orphan queries open
                        // readers of their own.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,Summary,Invalid values");
                }

                //
                // Check referential integrity of duplicate id's in same table are caught first ...
                //

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeys))
                {
                    // The timing key is opened whenever the rule is on, even if the query below is
                    // skipped for cancellation, a pre-migration check or a missing id column. This
                    // keeps the LogStartTime/LogEndTime pair balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jsctr,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        // Check id for duplicates
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, so an id
                        // used three times is reported once, not three times.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [jsctr] GROUP BY [id] HAVING count(*) > 1", "jsctr", "");
                        if (reader != null)
                        {
                            var counter = 0;
                            while (reader.Read())
                            {
                                // True is passed for the first row returned. Because the counter
                                // goes back to zero after 100,000 rows, true is also passed at
                                // rows 100,001, 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("jsctr", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (counter == 0));
                                counter++;
                                if (counter == 100000) counter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,Summary,Duplicates");
                }

                //
                // Check referential integrity of foreign keys
                //
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // jscon
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("ju_subcnt"))
                    {
                        // The jscon check runs only when the child column exists here. The query
                        // itself is also skipped if the parent column js_subcnt is missing from
                        // "jscon".
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jsctr,jscon,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] tableFields_jscon = Database.GetAllFieldNames("jscon", "jsctr");
                        if (tableFields_jscon.Contains("js_subcnt"))
                        {
                            // The outer join keeps child rows with no matching parent. Rows whose
                            // ju_subcnt is empty are left out, and so are NULL keys, because
                            // comparing NULL with '' is not true in SQL.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [jsctr] child LEFT OUTER JOIN [jscon] parent on child.[ju_subcnt] = parent.[js_subcnt] where parent.[js_subcnt] is null and (child.[ju_subcnt] <> '') ", "jsctr", "");
                            if (reader != null)
                            {
                                var counter = 0;
                                while (reader.Read())
                                {
                                    // Only the foreign key value is shown in the message. The row
                                    // itself is identified through the "id" column passed to
                                    // LogTableError.
                                    HealthCheckerFeedback.LogTableError("jsctr", reader, "Referential integrity issue. No matching record can be found in 'jscon' for foreign key '" + reader["ju_subcnt"].ToKeyDisplayText() + "'", "id", "Unique ID", (counter == 0));
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,jscon,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,Orphans");
                }
            }
            // Runs whether or not the table existed, so it closes the phase opened at the start of
            // the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
