/*
 * Validates the jbhead batch-header table of a SQL Server company database and reports each
 * problem found as an error or warning through HealthCheckerFeedback. The method first reads the
 * table's column names and builds three lists of columns to inspect, gated by the rule types that
 * DoCheckRule enables. It then makes a single forward pass over every row with SELECT *, and after
 * that runs GROUP BY queries to look for duplicate keys. State it depends on from the rest of the
 * class includes Database, DoCheckRule, IsPreMigrationHealthCheck, VariantBlankDate and the shared
 * cancellation flag in HealthCheckerFeedback.Result.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Linq;
using System.Data.SqlClient;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region [ Header Batch Table Validation ]

        /// <summary>
        /// Runs every jbhead check in a fixed order: schema lookup, then the invalid-value row
        /// scan, then the duplicate queries. If the table does not exist, only the phase start and
        /// end are logged, so a missing table produces no errors from this method.
        /// </summary>
        private void ValidateTable_jbhead()
        {
            // Opens the feedback phase for this table. LogPhaseEnd at the bottom closes it on
            // every path, including when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table jbhead", "jbhead", "Batch Headers");

            // Check jbhead for any invalid values
            if (Database.DoesTableExist("jbhead"))
            {
                // The columns are looked up once and reused for every check below. Each column is
                // added to a list only if it is present, so an older or partial schema skips the
                // checks for missing columns instead of failing on an unknown column name.
                string[] fieldNames = Database.GetAllFieldNames("jbhead", "");

                // Numeric field types to check
                List<string> numericFields = new List<string>();
                // These columns are only read inside a try block during the scan, to detect values
                // the provider cannot convert. A column that fails here is recorded for that row
                // so that the later checks skip it. The same rule is tested again before each
                // column is added.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                    if (fieldNames.Contains("id"))
                        numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                    if (fieldNames.Contains("jg_status"))
                        numericFields.Add("jg_status");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                    if (fieldNames.Contains("jg_btype"))
                        numericFields.Add("jg_btype");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                    if (fieldNames.Contains("jg_hrsmin"))
                        numericFields.Add("jg_hrsmin");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                    if (fieldNames.Contains("jg_total"))
                        numericFields.Add("jg_total");

                // Date field types to check
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date entry pairs the column's position in fieldNames with its name. The
                // scan uses that position as the ordinal on the SELECT * reader, so it relies on
                // GetAllFieldNames returning columns in the same order the query does.
                if (DoCheckRule(HealthCheckerRuleTypes.PreNineteenHundredDate))
                    if (fieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.PreNineteenHundredDate))
                    if (fieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.PreNineteenHundredDate))
                    if (fieldNames.Contains("sq_crdate"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.PreNineteenHundredDate))
                    if (fieldNames.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Every column that has a per-column rule in the switch below is listed here
                // without any rule gating; each case tests its own rule with DoCheckRule.
                // sq_crdate and sq_amdate are only checked as dates and are not listed here.
                List<KeyValuePair<int, string>> existingFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("jg_status"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jg_status"), "jg_status"));
                if (fieldNames.Contains("jg_btype"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jg_btype"), "jg_btype"));
                if (fieldNames.Contains("jg_hrsmin"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jg_hrsmin"), "jg_hrsmin"));
                if (fieldNames.Contains("jg_total"))
                    existingFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jg_total"), "jg_total"));

                // The full-table scan is skipped only when none of the listed columns exist, or
                // when the rules leave all three lists empty.
                if (numericFields.Count > 0 || dateFields.Count > 0 || existingFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two calls
                    // must stay matched if the key changes.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jbhead,Summary,Invalid values");
                    // Reads the whole table. A null reader skips the scan, but the end time is
                    // still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [jbhead]", "jbhead", "");
                    if (reader != null)
                    {
                        // batchCount drives the progress messages and batchNum numbers them;
                        // neither affects validation.
                        int batchCount = 0;
                        // rowValid is passed as the last argument to every log call during the
                        // scan and is cleared whenever a problem is reported.
                        bool rowValid = true;
                        int batchNum = 0;
                        // Holds the last value read from a numeric column. It is used only to test
                        // that the value can be read.
                        string currentvalue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops between rows and still reaches the Close call below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects, for this row, the numeric columns whose value threw
                            // InvalidOperationException, so the switch below does not try to read
                            // them again with typed getters.
                            List<string> invalidFields = new List<string>();
                            foreach (string fieldName in numericFields)
                            {
                                // Check numeric field type
                                try
                                {
                                    // Converting the column to a string forces the provider to
                                    // materialise the value. This is where an out-of-range decimal
                                    // surfaces as an exception.
                                    currentvalue = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion failure gets a friendlier
                                    // message that points to a value too large for the column. Any
                                    // other InvalidOperationException is reported with its own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        /*
                                            Catches the following:
                                            "The provider could not determine the Decimal value. For example, the row just obtained may not be the most recently inserted or updated row, or the command may not generate a single-row result set."
                                        */
                                        HealthCheckerFeedback.LogTableError("jbhead", reader, "Cannot read value from 'jbhead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jg_batch", "Batch", rowValid);
                                    else
                                        HealthCheckerFeedback.LogTableError("jbhead", reader, "Cannot read value from 'jbhead." + fieldName + "'. Reason: " + ex.Message + ".", "jg_batch", "Batch", rowValid);

                                    // Only InvalidOperationException marks the column as
                                    // unreadable for later checks. The general catch below logs
                                    // the error but leaves the column in play.
                                    invalidFields.Add(fieldName);
                                    rowValid = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged and the row is marked invalid,
                                    // but the column is not added to invalidFields, so its rule
                                    // checks in the switch still run.
                                    HealthCheckerFeedback.LogTableError("jbhead", reader, "Cannot read value from 'jbhead." + fieldName + "'. Reason: " + ex.Message + ".", "jg_batch", "Batch", rowValid);
                                    rowValid = false;
                                }

                                // The counter goes up once per numeric column per row, not once
                                // per row. For example, with five numeric columns a message
                                // appears every 20,000 rows, and the counter resets to 0 after
                                // each message.
                                batchCount++;
                                // Report batch 
                                if (batchCount == 100000)
                                {
                                    batchNum++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNum));
                                    batchCount = 0;
                                }
                            }
                            // Date checks read by ordinal outside any try block. A NULL date is
                            // allowed and skipped, because some of these columns accept NULL.
                            foreach (KeyValuePair<int, string> valPair in dateFields)
                            {
                                // Validate pre 1899 dates.
                                // Check that our date is not NULL, some fields allow NULL dates.
                                if (!reader.IsDBNull(valPair.Key))
                                {
                                    // Only years before 1899 are examined. For example, a date in
                                    // 1899 or 1900 passes, 1850 becomes a warning and 1700 becomes
                                    // an error. These messages are keyed on id rather than
                                    // jg_batch and always pass true as the final argument.
                                    if (reader.GetDateTime(valPair.Key).Year < 1899)
                                    {
                                        DateTime checkDate = reader.GetDateTime(valPair.Key);
                                        // 1753 is the earliest year the SQL Server datetime type
                                        // can hold. Years from 1753 to 1898 are only flagged as
                                        // suspect.
                                        if (checkDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jbhead", reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + valPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + valPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check for demo / tutorial company
                            bool demoCompany = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Check existing fields for bad/invalid data
                            foreach (KeyValuePair<int, string> valPair in existingFields)
                            {
                                // Columns that failed to read in this row are skipped. Only
                                // numeric columns can be in invalidFields, so the date and state
                                // cases always run. Just before this loop, demoCompany is worked
                                // out from the row's state value being "2"; for the empty-value
                                // cases it turns errors into warnings.
                                if (!invalidFields.Contains(valPair.Value))
                                {
                                    switch (valPair.Value)
                                    {
                                        // A NULL id is always reported. A zero id is reported only
                                        // outside a pre-migration check, which matches the
                                        // duplicate-id query below also being skipped in that
                                        // mode.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BadData))
                                                if (reader.IsDBNull(valPair.Key) || (reader.GetInt32Safe(valPair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (demoCompany)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Field 'jbhead.id' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, "Field 'jbhead.id' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    rowValid = false;
                                                }
                                            break;
                                        // A creation date counts as empty when it is NULL or equal
                                        // to VariantBlankDate, which the class defines elsewhere.
                                        // datemodified below uses the same test.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BadData))
                                                if (reader.IsDBNull(valPair.Key) || reader.GetDateTime(valPair.Key) == VariantBlankDate)
                                                {
                                                    if (demoCompany)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Field 'jbhead.datecreated' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, "Field 'jbhead.datecreated' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    rowValid = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BadData))
                                                if (reader.IsDBNull(valPair.Key) || reader.GetDateTime(valPair.Key) == VariantBlankDate)
                                                {
                                                    if (demoCompany)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Field 'jbhead.datemodified' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, "Field 'jbhead.datemodified' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    rowValid = false;
                                                }
                                            break;
                                        // A NULL or zero state is reported as empty. The demo test
                                        // only matches the string "2", so such a row is reported
                                        // as an error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BadData))
                                                if (reader.IsDBNull(valPair.Key) || reader.GetInt16Safe(valPair.Key) == 0)
                                                {
                                                    if (demoCompany)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Field 'jbhead.state' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, "Field 'jbhead.state' value is empty but should have a value", "jg_batch", "Batch", rowValid);
                                                    rowValid = false;
                                                }
                                            break;
                                        // The three jg_status checks run independently and each
                                        // re-reads the value. For example, 5 gives only an
                                        // unrecognized-code warning, 12 gives that warning plus a
                                        // maximum error, and 0 gives the code warning while both
                                        // boundary checks skip it.
                                        case "jg_status":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCode))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_statusVal = reader.GetDecimalSafe(valPair.Key);
                                                    // Anything other than 1, 2, 3 or 4 is an
                                                    // unrecognized code. This is only a warning, unlike
                                                    // the boundary breaches, which are errors.
                                                    if (jg_statusVal != 1 && jg_statusVal != 2 && jg_statusVal != 3 && jg_statusVal != 4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Unrecognized code '" + jg_statusVal.ToKeyDisplayText() + "' in field 'jbhead." + valPair.Value + "'. Recognized codes are '1, 2, 3, 4'", "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            // Zero is exempt from both boundary checks. The
                                            // comparison itself is done by FieldValueIsLess on the
                                            // reader's raw column, not on the decimal read above,
                                            // which is used only in the message text.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_statusVal = reader.GetDecimalSafe(valPair.Key);
                                                    decimal jg_statusMin = 0;
                                                    if (jg_statusVal != 0 && reader.FieldValueIsLess(valPair.Key, jg_statusMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, string.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "jbhead.jg_status", jg_statusVal, jg_statusMin), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_statusVal = reader.GetDecimalSafe(valPair.Key);
                                                    // The boundaries allow 0 to 9, which is wider than
                                                    // the recognised codes 1 to 4. A value from 5 to 9
                                                    // therefore gets only the code warning.
                                                    decimal jg_statusMax = 9;
                                                    if (jg_statusVal != 0 && reader.FieldValueIsGreater(valPair.Key, jg_statusMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, string.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "jbhead.jg_status", jg_statusVal, jg_statusMax), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            break;
                                        // jg_btype follows the same three-step pattern as
                                        // jg_status, but the recognised codes are only 1 and 2.
                                        // The boundaries stay 0 to 9, so for example 3 gives only
                                        // a code warning.
                                        case "jg_btype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCode))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_btypeVal = reader.GetDecimalSafe(valPair.Key);
                                                    if (jg_btypeVal != 1 && jg_btypeVal != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Unrecognized code '" + jg_btypeVal.ToKeyDisplayText() + "' in field 'jbhead." + valPair.Value + "'. Recognized codes are '1, 2'", "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_btypeVal = reader.GetDecimalSafe(valPair.Key);
                                                    decimal jg_btypeMin = 0;
                                                    if (jg_btypeVal != 0 && reader.FieldValueIsLess(valPair.Key, jg_btypeMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, string.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "jbhead.jg_btype", jg_btypeVal, jg_btypeMin), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_btypeVal = reader.GetDecimalSafe(valPair.Key);
                                                    decimal jg_btypeMax = 9;
                                                    if (jg_btypeVal != 0 && reader.FieldValueIsGreater(valPair.Key, jg_btypeMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, string.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "jbhead.jg_btype", jg_btypeVal, jg_btypeMax), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            break;
                                        // jg_hrsmin repeats the jg_btype pattern: codes 1 and 2,
                                        // boundaries 0 to 9, and zero exempt from the boundary
                                        // checks.
                                        case "jg_hrsmin":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCode))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_hrsminVal = reader.GetDecimalSafe(valPair.Key);
                                                    if (jg_hrsminVal != 1 && jg_hrsminVal != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, "Unrecognized code '" + jg_hrsminVal.ToKeyDisplayText() + "' in field 'jbhead." + valPair.Value + "'. Recognized codes are '1, 2'", "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_hrsminVal = reader.GetDecimalSafe(valPair.Key);
                                                    decimal jg_hrsminMin = 0;
                                                    if (jg_hrsminVal != 0 && reader.FieldValueIsLess(valPair.Key, jg_hrsminMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, string.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "jbhead.jg_hrsmin", jg_hrsminVal, jg_hrsminMin), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_hrsminVal = reader.GetDecimalSafe(valPair.Key);
                                                    decimal jg_hrsminMax = 9;
                                                    if (jg_hrsminVal != 0 && reader.FieldValueIsGreater(valPair.Key, jg_hrsminMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", reader, string.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "jbhead.jg_hrsmin", jg_hrsminVal, jg_hrsminMax), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            break;
                                        // jg_total has no code check, only wide boundaries.
                                        // Breaches are logged as warnings about the expected range
                                        // rather than errors about the allowed range.
                                        case "jg_total":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_totalVal = reader.GetDecimalSafe(valPair.Key);
                                                    // The range runs from -99,999,999,999 to
                                                    // 999,999,999,999, so for example a total of
                                                    // 1,000,000,000,000 gives a warning. Zero is exempt,
                                                    // as it is for the other numeric columns.
                                                    decimal jg_totalMin = -99999999999;
                                                    if (jg_totalVal != 0 && reader.FieldValueIsLess(valPair.Key, jg_totalMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jbhead.jg_total", jg_totalVal, jg_totalMin), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxBoundary))
                                                if (!reader.IsDBNull(valPair.Key))
                                                {
                                                    decimal jg_totalVal = reader.GetDecimalSafe(valPair.Key);
                                                    decimal jg_totalMax = 999999999999;
                                                    if (jg_totalVal != 0 && reader.FieldValueIsGreater(valPair.Key, jg_totalMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", reader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jbhead.jg_total", jg_totalVal, jg_totalMax), "jg_batch", "Batch", rowValid);
                                                        rowValid = false;
                                                    }
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate queries open their own
                        // readers. This holds on cancellation too, because the loop exits
                        // normally.
                        reader.Close();
                        reader = null;
                    }
                    // Pairs with the LogStartTime key above. It runs even when the reader came
                    // back null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbhead,Summary,Invalid values");
                }

                // The duplicate search runs even if the row scan was cancelled, but each query
                // checks the cancellation flag before it starts.
                if (DoCheckRule(HealthCheckerRuleTypes.SearchDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jbhead,Summary,Duplicates");
                    // jg_batch is the key used in most messages above. Duplicates are found in one
                    // GROUP BY query instead of during the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jg_batch"))
                    {
                        // Check for duplicates
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row holds one repeated jg_batch value and its count. The
                        // count is not used; only the value is reported.
                        SqlDataReader reader2 = Database.GetDataReader("SELECT [jg_batch], count(*) FROM [jbhead] GROUP BY [jg_batch] HAVING count(*) > 1", "jbhead", "");
                        if (reader2 != null)
                        {
                            int batchCount = 0;
                            while (reader2.Read())
                            {
                                // The final argument is true only for the first duplicate and
                                // again each time the counter wraps at 100,000. For example, the
                                // 1st and 100,001st duplicates pass true and all others pass
                                // false.
                                HealthCheckerFeedback.LogTableError("jbhead", reader2, "Duplicate values '" + reader2.GetExpression("jg_batch") + "' found in 'jg_batch'. This should be unique.", "jg_batch", "Batch", batchCount == 0);
                                batchCount++;
                                // Resetting at 100,000 keeps the counter bounded and lets the
                                // first-message flag come round again. No progress message is
                                // logged here.
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            reader2.Close();
                            reader2 = null;
                        }
                    }
                    // Check for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // The id duplicate search is skipped in a pre-migration check and when the
                        // id column is absent. It reuses the same phase message as the jg_batch
                        // search.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Same query shape as the jg_batch search. Each duplicate id value is
                        // reported once, however many rows share it.
                        SqlDataReader reader2 = Database.GetDataReader("SELECT [id], count(*) FROM [jbhead] GROUP BY [id] HAVING count(*) > 1", "jbhead", "");
                        if (reader2 != null)
                        {
                            int batchCount = 0;
                            while (reader2.Read())
                            {
                                // These messages are keyed on id with the "Unique ID" label. The
                                // first-message flag follows the same 100,000 wrap as the jg_batch
                                // loop.
                                HealthCheckerFeedback.LogTableError("jbhead", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCount == 0);
                                batchCount++;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            reader2.Close();
                            reader2 = null;
                        }
                    }
                    // Closes the duplicate timing started above. It is logged even when both
                    // queries were skipped by cancellation or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbhead,Summary,Duplicates");
                }
            }

            // Always reached, whether or not the table existed, so every LogPhaseStart at the top
            // is matched by a phase end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
