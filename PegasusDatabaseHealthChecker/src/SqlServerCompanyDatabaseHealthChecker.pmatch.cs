/*
 * Checks the pmatch table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. It reads the table's column names once, then builds lists of columns to
 * test based on which rule types are enabled and which columns exist. One pass over every row
 * checks for unreadable values, very old dates, empty required fields and out-of-range numbers.
 * Separate queries then look for duplicate ids and for rows whose references have no parent in
 * phead or doline. Each stage is bracketed by timing calls, and the cancellation flag is checked
 * before each later stage and on every row of the main pass.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation Methods

        /// <summary>
        /// Runs every pmatch check in a fixed order: invalid values, duplicates, then orphans. All
        /// checks are skipped when the table is absent, and any check whose columns are missing is
        /// skipped too.
        /// </summary>
        private void ValidateTable_pmatch()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method; that close runs
            // even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table pmatch", "pmatch", "PIR Match Table");

            if (Database.DoesTableExist("pmatch"))
            {
                // Column names are fetched once and reused throughout, so every check can test
                // arrFields.Contains and skip columns this table lacks instead of failing on them.
                string[] arrFields = Database.GetAllFieldNames("pmatch", "");

                //alphaNumFields
                List<string> alphaNumFields = new List<string>();
                // These columns are read by name only to see whether the value can be fetched at
                // all; they are listed only when the InvalidData rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && arrFields.Contains("id")) alphaNumFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && arrFields.Contains("pm_plline")) alphaNumFields.Add("pm_plline");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && arrFields.Contains("pm_dcline")) alphaNumFields.Add("pm_dcline");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && arrFields.Contains("pm_qty")) alphaNumFields.Add("pm_qty");

                //dateFields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The ordinal from GetArrayIndex is later passed to IsDBNull and GetDateTime, so
                // it relies on GetAllFieldNames returning columns in the same order as the SELECT
                // * reader.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && arrFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && arrFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && arrFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("sq_crdate"), "sq_crdate"));

                //notEmptyFields
                List<KeyValuePair<int, string>> notEmptyFields = new List<KeyValuePair<int, string>>();
                // Unlike the other lists, this one is filled without testing any rule; each switch
                // case below checks NotEmpty, MinRange or MaxRange itself. The numeric columns in
                // it get range checks rather than emptiness checks.
                if (arrFields.Contains("id")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("id"), "id"));
                if (arrFields.Contains("datecreated")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated"), "datecreated"));
                if (arrFields.Contains("datemodified")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified"), "datemodified"));
                if (arrFields.Contains("state")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("state"), "state"));
                if (arrFields.Contains("pm_plline")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pm_plline"), "pm_plline"));
                if (arrFields.Contains("pm_dcline")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pm_dcline"), "pm_dcline"));
                if (arrFields.Contains("pm_qty")) notEmptyFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pm_qty"), "pm_qty"));

                // Because notEmptyFields is filled whenever its columns exist, the full-table pass
                // usually runs even when all the per-field rules are disabled.
                if (alphaNumFields.Count > 0 || dateFields.Count > 0 || notEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,Summary,Invalid values");

                    // A null reader skips the row pass, but the end time below is still logged.
                    SqlDataReader drInvalidValues = Database.GetDataReader("SELECT * FROM [pmatch]", "pmatch", "");
                    if (drInvalidValues != null)
                    {
                        // loopNo counts field reads, not rows, and batchNo numbers the progress
                        // messages. firstRow is passed to the logging calls and stays true only
                        // until the first issue of this pass has been logged.
                        int loopNo = 0;
                        bool firstRow = true;
                        int batchNo = 0;
                        string sValue = string.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops
                        // part-way and falls through to closing the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && drInvalidValues.Read())
                        {
                            // Collects the columns whose read failed on this row, so the checks
                            // further down skip them instead of reading the same bad value again.
                            List<string> invalidFields = new List<string>();
                            foreach (string fld in alphaNumFields)
                            {
                                try
                                {
                                    // The value is discarded; calling ToString forces the provider
                                    // to convert the column, which is where a bad stored value
                                    // throws.
                                    sValue = drInvalidValues[fld].ToString(); //just checking error handling
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal conversion failure is matched by its
                                    // message prefix and reported with a clearer explanation that
                                    // the stored value is too large; other
                                    // InvalidOperationException messages are reported as they are.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Cannot read value from 'pmatch." + fld + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Cannot read value from 'pmatch." + fld + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);

                                    // Only this branch marks the field as invalid, so the later
                                    // empty and range checks for it are skipped on this row.
                                    invalidFields.Add(fld);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged but the field is not added to
                                    // invalidFields, so the later checks will still try to read
                                    // it.
                                    HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Cannot read value from 'pmatch." + fld + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // The counter advances once per alphanumeric field read. For
                                // example, with all four fields present, the batch message appears
                                // about every 25,000 rows. With no alphanumeric fields listed, no
                                // batch messages appear.
                                loopNo++;
                                if (loopNo == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    loopNo = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Null dates are not reported here; whether a null is acceptable
                                // is decided by the not-empty checks.
                                if (!drInvalidValues.IsDBNull(field.Key)) //ignore null values
                                {
                                    // Only years before 1899 are examined. Before 1753, which is
                                    // below the SQL Server datetime minimum, the value is an
                                    // error. From 1753 to 1898 it is a warning. For example,
                                    // 1700-03-01 is an error and 1800-05-01 is a warning.
                                    if (drInvalidValues.GetDateTime(field.Key).Year < 1899)
                                    {
                                        // These messages always pass true for the first-row flag
                                        // and do not clear firstRow.
                                        DateTime dateFieldValue = drInvalidValues.GetDateTime(field.Key);
                                        if (dateFieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Invalid date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("pmatch", drInvalidValues, "Suspect date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // When state is "2", an empty required field is logged as a warning
                            // instead of an error. This applies only to the emptiness checks;
                            // range violations are always errors.
                            bool warnEmptyError = false;
                            if (arrFields.Contains("state") && drInvalidValues["state"].ToString() == "2")
                            {
                                warnEmptyError = true;
                            }

                            //Check fields that are supposed to have data in them are not empty
                            foreach (KeyValuePair<int, string> field in notEmptyFields)
                            {
                                // Fields that threw during the unreadable-value pass are skipped
                                // here to avoid reading them again.
                                if (!invalidFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // outside a pre-migration check. For example, id 0
                                                // during pre-migration is not reported, but a null
                                                // id is.
                                                if (drInvalidValues.IsDBNull(field.Key) || drInvalidValues.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false) //ignoring pre migration chk to avoid irrelevent errors, as it would have empty id fields at that state
                                                {
                                                    // This warning-or-error choice, followed by clearing
                                                    // firstRow, is repeated for each emptiness case
                                                    // below.
                                                    if (warnEmptyError)
                                                        HealthCheckerFeedback.LogTableWarning("pmatch", drInvalidValues, "Field 'pmatch.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Field 'pmatch.id' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if (drInvalidValues.IsDBNull(field.Key) || drInvalidValues.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (warnEmptyError)
                                                        HealthCheckerFeedback.LogTableWarning("pmatch", drInvalidValues, "Field 'pmatch.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Field 'pmatch.datecreated' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // Same emptiness rule as datecreated, applied to
                                                // datemodified.
                                                if (drInvalidValues.IsDBNull(field.Key) || drInvalidValues.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (warnEmptyError)
                                                        HealthCheckerFeedback.LogTableWarning("pmatch", drInvalidValues, "Field 'pmatch.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Field 'pmatch.datemodified' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // A state that is null or zero counts as empty.
                                                if (drInvalidValues.IsDBNull(field.Key) || drInvalidValues.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (warnEmptyError)
                                                        HealthCheckerFeedback.LogTableWarning("pmatch", drInvalidValues, "Field 'pmatch.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, "Field 'pmatch.state' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "pm_plline":
                                            // pm_plline must lie between -999999 and 9999999; a
                                            // zero value is exempt from both bounds. The
                                            // comparison is made through FieldValueIsLess on the
                                            // reader, while fldValue is only used in the message.
                                            // For example, -1000000 is reported and -999999 is
                                            // not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                            {
                                                if (!drInvalidValues.IsDBNull(field.Key))
                                                {
                                                    decimal fldValue = drInvalidValues.GetDecimalSafe(field.Key);
                                                    if (fldValue != 0 && drInvalidValues.FieldValueIsLess(field.Key, -999999M))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, string.Format("Field 'pmatch.pm_plline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum check is governed by its own rule, so
                                            // either bound can be enabled alone. For example,
                                            // 10000000 is reported and 9999999 is not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                            {
                                                if (!drInvalidValues.IsDBNull(field.Key))
                                                {
                                                    decimal fldValue = drInvalidValues.GetDecimalSafe(field.Key);
                                                    if (fldValue != 0 && drInvalidValues.FieldValueIsGreater(field.Key, 9999999M))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, string.Format("Field 'pmatch.pm_plline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pm_dcline":
                                            // pm_dcline uses the same bounds and zero exemption as
                                            // pm_plline.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                            {
                                                if (!drInvalidValues.IsDBNull(field.Key))
                                                {
                                                    decimal fldValue = drInvalidValues.GetDecimalSafe(field.Key);
                                                    if (fldValue != 0 && drInvalidValues.FieldValueIsLess(field.Key, -999999M))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, string.Format("Field 'pmatch.pm_dcline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                            {
                                                if (!drInvalidValues.IsDBNull(field.Key))
                                                {
                                                    decimal fldValue = drInvalidValues.GetDecimalSafe(field.Key);
                                                    if (fldValue != 0 && drInvalidValues.FieldValueIsGreater(field.Key, 9999999M))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, string.Format("Field 'pmatch.pm_dcline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pm_qty":
                                            // pm_qty has wider bounds, -99999999 to 999999999,
                                            // again with zero exempt from both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinRange))
                                            {
                                                if (!drInvalidValues.IsDBNull(field.Key))
                                                {
                                                    decimal fldValue = drInvalidValues.GetDecimalSafe(field.Key);
                                                    if (fldValue != 0 && drInvalidValues.FieldValueIsLess(field.Key, -99999999M))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, string.Format("Field 'pmatch.pm_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxRange))
                                            {
                                                if (!drInvalidValues.IsDBNull(field.Key))
                                                {
                                                    decimal fldValue = drInvalidValues.GetDecimalSafe(field.Key);
                                                    // For example, a pm_qty of 1000000000 exceeds
                                                    // 999999999 and is logged as an error.
                                                    if (fldValue != 0 && drInvalidValues.FieldValueIsGreater(field.Key, 999999999M))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pmatch", drInvalidValues, string.Format("Field 'pmatch.pm_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fldValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop, whether the loop ended at the last
                        // row or through cancellation.
                        drInvalidValues.Close();
                        drInvalidValues = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,Summary,Invalid values");
                }

                // The duplicate check runs only when the Duplicates rule is enabled, and its
                // timing is logged even if cancellation skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The check is skipped during a pre-migration check and when the table has
                        // no id column.
                        if (!IsPreMigrationHealthCheck && arrFields.Contains("id")) //ignoring pre migration chk to avoid irrelevent errors, as it would have empty id fields at that state
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The grouping returns one row per id value that occurs more than
                            // once. For example, id 5 stored three times produces a single row,
                            // and the count column is not used.
                            SqlDataReader drDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [pmatch] GROUP BY [id] HAVING count(*) > 1", "pmatch", "");
                            if (drDuplicates != null)
                            {
                                int loopNo = 0;
                                while (drDuplicates.Read())
                                {
                                    // loopNo == 0 is true for the first row and again after each
                                    // reset, so the first-row flag is passed as true on rows 1,
                                    // 100001, 200001 and so on.
                                    HealthCheckerFeedback.LogTableError("pmatch", drDuplicates, "Duplicate values '" + drDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", loopNo == 0);

                                    loopNo++;
                                    // The counter only wraps; no progress message is logged in
                                    // this loop.
                                    if (loopNo == 100000)
                                    { loopNo = 0; }
                                }

                                drDuplicates.Close();
                                drDuplicates = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,Summary,Duplicates");
                }

                // The two orphan checks below are independent: each needs its own child columns
                // and parent columns, and each re-checks cancellation before it starts.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecord))
                {
                    //check phead relationship
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("pm_plref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,phead,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's columns are read so the join is attempted only when
                        // phead has ph_trref.
                        string[] parentFields = Database.GetAllFieldNames("phead", "pmatch");
                        if (parentFields.Contains("ph_trref"))
                        {
                            // The left join keeps child rows with no matching parent. Rows whose
                            // pm_plref is empty or null fail the <> '' test and are excluded, so
                            // only non-blank references are tested.
                            SqlDataReader drOrphanedRecords = Database.GetDataReader("SELECT child.* FROM [pmatch] child LEFT OUTER JOIN [phead] parent on child.[pm_plref] = parent.[ph_trref] where parent.[ph_trref] is null and (child.[pm_plref] <> '') ", "pmatch", "");
                            if (drOrphanedRecords != null)
                            {
                                int loopNo = 0;
                                while (drOrphanedRecords.Read())
                                {
                                    // Each orphan is reported against the child row, with the
                                    // foreign key shown through ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("pmatch", drOrphanedRecords, "Referential integrity issue. No matching record can be found in 'phead' for foreign key '" + drOrphanedRecords["pm_plref"].ToKeyDisplayText() + "'", "id", "Id", loopNo == 0);

                                    loopNo++;
                                    // The counter wraps so that the first-row flag is true again
                                    // after every 100,000 reported rows, as in the duplicate loop.
                                    if (loopNo == 100000)
                                    { loopNo = 0; }
                                }

                                drOrphanedRecords.Close();
                                drOrphanedRecords = null;
                            }
                        }

                        // This end time is logged only when the phead check was started; a skipped
                        // check logs no timing.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,phead,Orphans");
                    }

                    //check doline relationship
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("pm_dcref") && arrFields.Contains("pm_dcline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,doline,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("doline", "pmatch");
                        // Both parent key columns must exist in doline, or the query is skipped.
                        if (parentFields.Contains("do_dcref") && parentFields.Contains("do_dcline"))
                        {
                            SqlDataReader drOrphanedRecords = Database.GetDataReader("SELECT child.* FROM [pmatch] child LEFT OUTER JOIN [doline] parent on child.[pm_dcref] = parent.[do_dcref] and child.[pm_dcline] = parent.[do_dcline] where parent.[do_dcref] is null and (child.[pm_dcref] <> '' or child.[pm_dcline] <> (0)) ", "pmatch", "");
                            if (drOrphanedRecords != null)
                            {
                                int loopNo = 0;
                                while (drOrphanedRecords.Read())
                                {
                                    // The composite key is shown as ref|line in the message.
                                    HealthCheckerFeedback.LogTableError("pmatch", drOrphanedRecords, "Referential integrity issue. No matching record can be found in 'doline' for foreign key '" + drOrphanedRecords["pm_dcref"].ToKeyDisplayText() + "|" + drOrphanedRecords["pm_dcline"].ToKeyDisplayText() + "'", "id", "Id", loopNo == 0);

                                    loopNo++;
                                    if (loopNo == 100000)
                                    { loopNo = 0; }
                                }

                                drOrphanedRecords.Close();
                                drOrphanedRecords = null;
                            }
                        }

                        // As with phead, this end time is logged only when the doline check was
                        // started.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,doline,Orphans");
                    }

                    // This end time is logged whenever the OrphanedRecord rule is enabled, even
                    // when cancellation or missing columns skipped both orphan checks.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,Orphans");
                }
            }

            // Closes the phase opened at the start on every path, including when pmatch does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
