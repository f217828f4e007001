/*
 * Checks the dmstype table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. When the table exists, it builds lists of columns to check from the
 * table's field names and the enabled rule types. It then reads every row once to report
 * undecodable decimal values, dates before 1899 and empty mandatory fields. After that, grouped
 * queries report repeated code and id values. Rows whose state is "2" get warnings instead of
 * errors for empty fields, cancellation stops the row scan and skips the duplicate queries, and
 * LogPhaseEnd closes the phase even when the table is missing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Runs the whole dmstype check in one pass: build the column lists, scan the rows, then
        /// query for duplicates. Each finding is logged with the table name, the current reader and
        /// a key column with its label, so the feedback layer can identify the record.
        /// </summary>
        private void ValidateTable_dmstype()
        {
            #region dmstype

            // Opens the feedback phase that the LogPhaseEnd call at the bottom of the method
            // closes.
            HealthCheckerFeedback.LogPhaseStart("Table dmstype", "dmstype", "Sales Opp.Type");
            // A missing table skips every check, but the phase is still ended below.
            if (Database.DoesTableExist("dmstype"))
            {
                // The field list serves two purposes: Contains decides which checks apply, and
                // GetArrayIndex gives the positions later used as column ordinals on the SELECT *
                // reader, so those positions must match that reader's column order.
                var schemaValues = Database.GetAllFieldNames("dmstype");
                // Decimal fields are read by name rather than ordinal, and only id is ever added
                // here.
                var decimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                {
                    if (schemaValues.Contains("id"))
                        decimalFields.Add("id");
                }
                // Each entry pairs a column ordinal (Key) with its name (Value); the ordinal
                // drives IsDBNull and GetDateTime in the row loop.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (schemaValues.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("datecreated"), "datecreated"));
                }
                // Both date columns sit behind the same InvalidDates rule, so enabling that rule
                // checks whichever of them exist.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (schemaValues.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("datemodified"), "datemodified"));
                }
                // Mandatory columns are collected without consulting any rule; the MandatoryFields
                // rule is tested per row inside the switch. The scan can therefore run even when
                // that rule is off, as long as one of these columns exists.
                var mandatoryFields = new List<KeyValuePair<int, string>>();
                if (schemaValues.Contains("id"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("id"), "id"));
                if (schemaValues.Contains("datecreated"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("datecreated"), "datecreated"));
                if (schemaValues.Contains("datemodified"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("datemodified"), "datemodified"));
                if (schemaValues.Contains("state"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("state"), "state"));
                if (schemaValues.Contains("code"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("code"), "code"));
                if (schemaValues.Contains("descript"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(schemaValues.GetArrayIndex("descript"), "descript"));

                // The full table read only happens when at least one list has something to check.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    SqlDataReader dataRead;

                    // get summary figures
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime call below, which runs even if no
                    // reader was returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmstype,Summary,Invalid values");
                    // A null reader means the query could not be run, and the row checks are
                    // skipped.
                    dataRead = Database.GetDataReader("SELECT * FROM [dmstype]", "dmstype");
                    if (dataRead != null)
                    {
                        // Counts field reads in the decimal loop, not rows. With only id in the
                        // list that equals rows: after 100000 reads the batch number becomes 1, a
                        // progress message is logged and the counter restarts at 0.
                        var recordCount = 0;
                        // Passed to most LogTableError and LogTableWarning calls and cleared after
                        // the first one, so only the first logged problem of the scan carries
                        // true.
                        var firstError = true;
                        var batchNo = 0;
                        var tempValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel request
                        // stops the scan at a row boundary.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataRead.Read())
                        {
                            // Recreated for every row, so a bad value in one row does not suppress
                            // mandatory checks on later rows.
                            var troublesomeFields = new List<string>();
                            // check decimal fields
                            foreach (var fieldName in decimalFields)
                            {
                                try
                                {
                                    // Reading the value through ToString forces the provider to
                                    // decode it, and that is where an overflowing decimal raises
                                    // InvalidOperationException.
                                    tempValue = dataRead[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The message prefix separates the overflow case, which gets a
                                    // friendlier explanation, from other invalid-operation
                                    // failures.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Cannot read value from 'dmstype." + fieldName +
                                                                                                 "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Sales Type Code", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Cannot read value from 'dmstype." + fieldName +
                                                                                                 "'. Reason: " + e.Message + ".", "code", "Sales Type Code", firstError);
                                    // record field as being troublesome - more checks later 
                                    troublesomeFields.Add(fieldName);
                                    // Marking the field as troublesome makes the mandatory-field
                                    // loop skip it for this row, so one bad value is not also
                                    // reported as empty.
                                    firstError = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged but not marked troublesome, so
                                    // the mandatory check still runs on that field.
                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Cannot read value from 'dmstype." + fieldName +
                                                                                             "'. Reason: " + e.Message + ".", "code", "Sales Type Code", firstError);
                                    firstError = false;
                                }
                                // Runs once per decimal field per row, inside the field loop.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    recordCount = 0;
                                }
                            }

                            // check for very old dates
                            foreach (var dateField in dateFields)
                            {
                                // Flags only non-null dates before 1899. A year of 1700 is below
                                // 1753, the lowest year a SQL Server datetime accepts, and is
                                // logged as an error. A year of 1850 is only logged as a
                                // suspect-date warning.
                                if (!dataRead.IsDBNull(dateField.Key) && dataRead.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // These date messages are keyed by id rather than code and
                                    // always pass true as the first-error flag, unlike the other
                                    // checks.
                                    var fieldDateValue = dataRead.GetDateTime(dateField.Key);
                                    if (fieldDateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Invalid date '" + fieldDateValue.ToString("dd/MM/yyyy") +
                                                                                                 "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Suspect date '" + fieldDateValue.ToString("dd/MM/yyyy") +
                                                                                                   "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record counts as deleted only when a state column exists and its
                            // text is exactly "2". Such records get warnings instead of errors for
                            // empty mandatory fields.
                            var isConsideredDeleted = schemaValues.Contains("state") && dataRead["state"].ToString() == "2";
                            // check mandatory fields (take into account valid values only)
                            foreach (var mandatoryField in mandatoryFields)
                            {
                                // if we can't trust the value - then don't bother checking for more problems.
                                if (troublesomeFields.Contains(mandatoryField.Value))
                                    continue;
                                // Each case re-checks the MandatoryFields rule, so this loop logs
                                // nothing when that rule is disabled.
                                switch (mandatoryField.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                        {
                                            // Null always counts as empty. Zero counts as empty
                                            // only outside a pre-migration check, so a zero id
                                            // passes when IsPreMigrationHealthCheck is set.
                                            if (dataRead.IsDBNull(mandatoryField.Key) || (dataRead.GetInt32Safe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isConsideredDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Field 'dmstype.id' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Field 'dmstype.id' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                        {
                                            // A date equal to VariantBlankDate is treated the same
                                            // as a null date.
                                            if (dataRead.IsDBNull(mandatoryField.Key) || dataRead.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                            {
                                                if (isConsideredDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Field 'dmstype.datecreated' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Field 'dmstype.datecreated' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                        {
                                            // Uses the same test as datecreated: null, or equal to
                                            // VariantBlankDate.
                                            if (dataRead.IsDBNull(mandatoryField.Key) || dataRead.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                            {
                                                if (isConsideredDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Field 'dmstype.datemodified' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Field 'dmstype.datemodified' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                        {
                                            // A state of 0 counts as empty. Such a row is never
                                            // "2", so this case always logs an error rather than a
                                            // warning.
                                            if (dataRead.IsDBNull(mandatoryField.Key) || dataRead.GetInt16Safe(mandatoryField.Key) == 0)
                                            {
                                                if (isConsideredDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Field 'dmstype.state' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Field 'dmstype.state' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                        {
                                            // Only a value that compares equal to the empty string
                                            // counts as empty here.
                                            if (dataRead.IsDBNull(mandatoryField.Key) || dataRead.GetStringSafe(mandatoryField.Key) == "")
                                            {
                                                if (isConsideredDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Field 'dmstype.code' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Field 'dmstype.code' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "descript":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                        {
                                            // Uses the same empty-string test as code.
                                            if (dataRead.IsDBNull(mandatoryField.Key) || dataRead.GetStringSafe(mandatoryField.Key) == "")
                                            {
                                                if (isConsideredDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmstype", dataRead, "Field 'dmstype.descript' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmstype", dataRead, "Field 'dmstype.descript' value is empty but should have a value", "code", "Sales Type Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate queries below open
                        // readers of their own.
                        dataRead.Close();
                        dataRead = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmstype,Summary,Invalid values");
                }

                // The duplicate checks are independent of the row scan and run whenever their rule
                // is enabled, even if no row checks applied.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmstype,Summary,Duplicates");
                    // Cancellation is checked again before each duplicate query, so a cancel
                    // during the scan skips both.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (schemaValues.Contains("code"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per repeated code. If code 'A' appears in three
                            // records, a single row comes back for 'A', producing one error.
                            var dataReadDuplicates = Database.GetDataReader("SELECT [code], count(*) FROM [dmstype] GROUP BY [code] HAVING count(*) > 1", "dmstype");
                            if (dataReadDuplicates != null)
                            {
                                var recordCount = 0;
                                while (dataReadDuplicates.Read())
                                {
                                    // The first-error flag is true for the first duplicate and
                                    // again each time the counter wraps back to 0 after 100000
                                    // rows.
                                    HealthCheckerFeedback.LogTableError("dmstype", dataReadDuplicates, "Duplicate values '" + dataReadDuplicates.GetExpression("code") + "' found in 'code'. This should be unique.",
                                                                        "code", "Sales Type Code", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                dataReadDuplicates.Close();
                                dataReadDuplicates = null;
                            }
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The id duplicate check is skipped before migration, in line with the
                        // relaxed zero-id rule above.
                        if (!IsPreMigrationHealthCheck && schemaValues.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that appears in more than one record.
                            var dataReadDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [dmstype] GROUP BY [id] HAVING count(*) > 1", "dmstype");
                            if (dataReadDuplicates != null)
                            {
                                var recordCount = 0;
                                while (dataReadDuplicates.Read())
                                {
                                    // Logged against the id column with the label "Id", where code
                                    // duplicates use "Sales Type Code".
                                    HealthCheckerFeedback.LogTableError("dmstype", dataReadDuplicates, "Duplicate values '" + dataReadDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                        "id", "Id", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                dataReadDuplicates.Close();
                                dataReadDuplicates = null;
                            }
                        }
                    }

                    // Closes the duplicates timing even when cancellation skipped the queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmstype,Summary,Duplicates");
                }
            }
            // Ends the phase opened at the start, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
            #endregion
        }
    }
}
