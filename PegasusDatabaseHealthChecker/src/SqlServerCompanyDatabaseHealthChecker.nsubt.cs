/*
 * Checks the nsubt table of a SQL Server company database and reports each problem row through
 * HealthCheckerFeedback, as one part of the partial SqlServerCompanyDatabaseHealthChecker.
 * ValidateTable_nsubt reads the table's column names first and uses them to decide which checks
 * can run. It then makes up to four passes, each gated by its rule type: a row-by-row scan for
 * unreadable values, very old dates and empty or out-of-range fields; grouped queries for
 * duplicate natural and id keys; and a join that finds ns_type values with no parent row in ntype.
 * The row scan stops between rows once cancellation is flagged, and every pass is bracketed by
 * start and end timing calls.
 */
#region Using Directives

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Entity Validation

        /// <summary>
        /// Runs every enabled check on nsubt inside one feedback phase. If the table is missing,
        /// only the phase start and end are logged and nothing else runs.
        /// </summary>
        private void ValidateTable_nsubt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nsubt", "nsubt", "Sub Types");
            if (Database.DoesTableExist("nsubt"))
            {
                // Column names drive everything below: a check is only set up for a column that is
                // present, so older or trimmed schemas skip checks instead of failing on missing
                // columns.
                string[] tableFieldNames = Database.GetAllFieldNames("nsubt", "");

                // Create descriptors for the validations that can be performed without extra context
                List<string> safetyCheckFields = new List<string>();
                // Safety fields are read by name in the row scan purely to see whether the value
                // can be read at all; id and ns_balance are the only ones checked this way.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleSafety) && tableFieldNames.Contains("id"))
                    safetyCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleSafety) && tableFieldNames.Contains("ns_balance"))
                    safetyCheckFields.Add("ns_balance");


                // Each entry pairs the column's position in tableFieldNames with its name. The
                // position is later passed straight to the reader as an ordinal, so it must match
                // the column order returned by SELECT * on the same table.
                List<KeyValuePair<int, string>> dateFieldsToValidate = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.RuleGDPR) && tableFieldNames.Contains("datecreated"))
                    dateFieldsToValidate.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleGDPR) && tableFieldNames.Contains("datemodified"))
                    dateFieldsToValidate.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Mandatory and range checks are collected whatever the rule settings; each case
                // below tests its own rule, so a listed field may still end up unchecked.
                List<KeyValuePair<int, string>> fieldsWithNoRuleViolations = new List<KeyValuePair<int, string>>();
                if (tableFieldNames.Contains("id"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("ns_subt"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ns_subt"), "ns_subt"));
                if (tableFieldNames.Contains("ns_desc"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ns_desc"), "ns_desc"));
                if (tableFieldNames.Contains("ns_type"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ns_type"), "ns_type"));
                if (tableFieldNames.Contains("ns_balance"))
                    fieldsWithNoRuleViolations.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ns_balance"), "ns_balance"));


                // The full-table scan only runs when at least one field has a check to apply; with
                // none of these columns present it is skipped with no timing entry.
                if (safetyCheckFields.Count > 0 || dateFieldsToValidate.Count > 0 || fieldsWithNoRuleViolations.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nsubt,Summary,Invalid values");
                    // A null reader skips the scan, but the end time below is still logged so the
                    // timing pair stays matched.
                    SqlDataReader tableData = Database.GetDataReader("SELECT * FROM [nsubt]", "nsubt", "");
                    if (tableData != null)
                    {
                        // Counts field reads, not rows, in the safety loop; at 100000 it logs a
                        // batch progress message and restarts at zero. With 2 safety fields that
                        // is one message per 50000 rows.
                        int checkCountdown = 0;
                        // Starts true and is switched off by the first error or warning raised
                        // through it, so only the first such report in the scan is passed true and
                        // all later ones false. It is never reset during the scan.
                        bool reportNextTableError = true;
                        int checkBatchNumber = 0;
                        string readErrorValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel ends the
                        // scan at a row boundary and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableData.Read())
                        {
                            // Step through the fields reporting the value error caused by reading the field
                            List<string> failedFieldReads = new List<string>();
                            foreach (string fieldName in safetyCheckFields)
                            {
                                try
                                {
                                    // The value is turned into a string only to force the read;
                                    // readErrorValue itself is not used afterwards.
                                    readErrorValue = tableData[fieldName].ToString();
                                }
                                catch (InvalidOperationException iexc)
                                {
                                    // A value too large to convert to decimal fails with this
                                    // message, so it gets a plain explanation instead of the
                                    // provider's own text.
                                    if (iexc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Cannot read value from 'nsubt." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                    else
                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Cannot read value from 'nsubt." + fieldName + "'. Reason: " + iexc.Message + ".", "ns_subt|ns_type", "SubType|Type", reportNextTableError);

                                    // Recording the field makes the rule checks later in this row
                                    // skip it, since reading it again through the typed getters
                                    // would hit the same conversion failure.
                                    failedFieldReads.Add(fieldName);
                                    reportNextTableError = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other read failures are reported with the raw exception
                                    // message; the field is not added to failedFieldReads here.
                                    HealthCheckerFeedback.LogTableError("nsubt", tableData, "Cannot read value from 'nsubt." + fieldName + "'. Reason: " + exc.Message + ".", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                    reportNextTableError = false;
                                }

                                // The progress count advances for every safety field read, whether
                                // or not the read succeeded.
                                checkCountdown += 1;
                                if (checkCountdown == 100000)
                                {
                                    checkBatchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", checkBatchNumber));
                                    checkCountdown = 0;
                                }
                            }

                            // Step through the date fields reporting invalid dates
                            foreach (KeyValuePair<int, string> fieldKey in dateFieldsToValidate)
                            {
                                // Null dates are left to the mandatory-field checks below; only
                                // non-null dates with a year before 1899 are reported here.
                                if (!tableData.IsDBNull(fieldKey.Key) && tableData.GetDateTime(fieldKey.Key).Year < 1899)
                                {
                                    DateTime offendingDate = tableData.GetDateTime(fieldKey.Key);
                                    // Years before 1753 are outside the SQL Server datetime range
                                    // and count as errors, while 1753 to 1898 only draws a
                                    // warning. A date in 1600 gives an error, one in 1850 a
                                    // warning. These reports always pass true as the last argument
                                    // and key the row by id instead of by ns_subt and ns_type.
                                    if (offendingDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Invalid date '" + offendingDate.ToString("dd/MM/yyyy") + "' in field '" + fieldKey.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Suspect date '" + offendingDate.ToString("dd/MM/yyyy") + "' in field '" + fieldKey.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check the field value rules
                            bool fieldStateIs2 = (tableFieldNames.Contains("state") && tableData["state"].ToString() == "2");
                            // Each field is looked up by the ordinal stored in its pair, and the
                            // switch on its name picks the rule to apply.
                            foreach (var postValueRuleField in fieldsWithNoRuleViolations)
                            {
                                // A field whose safety read failed in this row is skipped so its
                                // value is not read again.
                                if (!failedFieldReads.Contains(postValueRuleField.Value))
                                {
                                    switch (postValueRuleField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // Null always counts as empty. A zero id counts as
                                                // empty only outside a pre-migration check, so id 0
                                                // is accepted during pre-migration.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || (tableData.GetInt32Safe(postValueRuleField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Rows whose state is 2 have empty mandatory fields
                                                    // reported as warnings instead of errors; the same
                                                    // switch appears in every mandatory-field case
                                                    // below.
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.id' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.id' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // A date is empty when it is null or equals
                                                // VariantBlankDate, so a stored blank date value is
                                                // reported just like a missing one.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || tableData.GetDateTime(postValueRuleField.Key) == VariantBlankDate)
                                                {
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.datecreated' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.datecreated' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);

                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // Same empty-date test as datecreated, applied to
                                                // datemodified.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || tableData.GetDateTime(postValueRuleField.Key) == VariantBlankDate)
                                                {
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.datemodified' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.datemodified' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // A state of 0 is treated as empty, the same as
                                                // null. For such a row fieldStateIs2 is false, so
                                                // the report is always an error.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || tableData.GetInt16Safe(postValueRuleField.Key) == 0)
                                                {
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.state' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.state' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "ns_subt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // Null and empty string both count as a missing sub
                                                // type.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || tableData.GetStringSafe(postValueRuleField.Key) == "")
                                                {
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.ns_subt' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.ns_subt' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "ns_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // Null and empty string both count as a missing
                                                // description.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || tableData.GetStringSafe(postValueRuleField.Key) == "")
                                                {
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.ns_desc' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.ns_desc' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "ns_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMandatoryField))
                                            {
                                                // Null and empty string both count as a missing
                                                // type.
                                                if (tableData.IsDBNull(postValueRuleField.Key) || tableData.GetStringSafe(postValueRuleField.Key) == "")
                                                {
                                                    if (fieldStateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, "Field 'nsubt.ns_type' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", tableData, "Field 'nsubt.ns_type' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                    reportNextTableError = false;
                                                }
                                            }
                                            break;
                                        case "ns_balance":
                                            // Minimum and maximum are separate rules, so either
                                            // bound can be checked without the other. Null
                                            // balances are not range-checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMinimumValue))
                                            {
                                                if (!tableData.IsDBNull(postValueRuleField.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(postValueRuleField.Key);
                                                    decimal minimumAllowableValue = -9999999999999;
                                                    // Zero is skipped before the comparison. A balance
                                                    // of -10000000000000 is below -9999999999999 and
                                                    // draws a warning; -9999999999999 itself passes.
                                                    if (fieldValue != 0 && tableData.FieldValueIsLess<decimal>(postValueRuleField.Key, minimumAllowableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, string.Format("Field 'nsubt.ns_balance' value '{0}' is less than the expected minimum value '-9999999999999' for this field", fieldValue), "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                        reportNextTableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleMaximumValue))
                                            {
                                                if (!tableData.IsDBNull(postValueRuleField.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(postValueRuleField.Key);
                                                    decimal maximumAllowableValue = 99999999999999;
                                                    // The upper bound is 99999999999999, one digit
                                                    // longer than the lower bound's magnitude. A value
                                                    // of 100000000000000 draws a warning while
                                                    // 99999999999999 passes.
                                                    if (fieldValue != 0 && tableData.FieldValueIsGreater<decimal>(postValueRuleField.Key, maximumAllowableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", tableData, string.Format("Field 'nsubt.ns_balance' value '{0}' is greater than the expected maximum value '99999999999999' for this field", fieldValue), "ns_subt|ns_type", "SubType|Type", reportNextTableError);
                                                        reportNextTableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether all rows were read or
                        // the scan was cancelled.
                        tableData.Close();
                        tableData = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,Summary,Invalid values");
                }


                // Check for duplicate records
                if (DoCheckRule(HealthCheckerRuleTypes.RuleDuplicateRecord))
                {
                    // The duplicate timing entry is logged whenever the rule is enabled, even when
                    // both queries below are skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nsubt,Summary,Duplicates");

                    // Check natural primary keys for this table for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("ns_subt") && tableFieldNames.Contains("ns_type"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per ns_subt and ns_type pair that occurs more
                        // than once, so every duplicated pair is reported once, not once per copy.
                        SqlDataReader tableData = Database.GetDataReader("SELECT [ns_subt],[ns_type], count(*) FROM [nsubt] GROUP BY [ns_subt],[ns_type] HAVING count(*) > 1", "nsubt", "");
                        if (tableData != null)
                        {
                            int checkCountdown = 0;
                            // This loop does not check cancellation, so once the query has run
                            // every returned row is reported.
                            while (tableData.Read())
                            {
                                // The last argument is true on the first result row and again
                                // after each reset of the count, so rows 1, 100001, 200001 and so
                                // on are passed true.
                                HealthCheckerFeedback.LogTableError("nsubt", tableData, "Duplicate values '" + tableData.GetExpression("ns_subt|ns_type") + "' found in 'ns_subt|ns_type'. This should be unique.", "ns_subt|ns_type", "SubType|Type", checkCountdown == 0);
                                checkCountdown += 1;
                                if (checkCountdown == 100000)
                                    checkCountdown = 0;
                            }
                            tableData.Close();
                            tableData = null;
                        }
                    }

                    // Check duplicates for any defined primary key namely  id
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns each id value that appears on more than one row; nulls form
                        // their own group under GROUP BY.
                        SqlDataReader tableData = Database.GetDataReader("SELECT [id], count(*) FROM [nsubt] GROUP BY [id] HAVING count(*) > 1", "nsubt", "");
                        if (tableData != null)
                        {
                            int checkCountdown = 0;
                            while (tableData.Read())
                            {
                                // Unlike the other reports, duplicate ids are keyed by id alone
                                // with the caption "Id".
                                HealthCheckerFeedback.LogTableError("nsubt", tableData, "Duplicate values '" + tableData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", checkCountdown == 0);
                                checkCountdown += 1;
                                if (checkCountdown == 100000)
                                    checkCountdown = 0;
                            }
                            tableData.Close();
                            tableData = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,Summary,Duplicates");
                }


                // Check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.RuleOrphanedRecord))
                {
                    // Check that foreign key values exist in the primary key table   nsubt.ns_type ->  ntype.nt_type
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("ns_type"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nsubt,ntype,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // ntype's columns are read with nsubt as the second argument, and the join
                        // below only runs if nt_type exists there.
                        string[] parentTableFieldNames = Database.GetAllFieldNames("ntype", "nsubt");

                        if (parentTableFieldNames.Contains("nt_type"))
                        {
                            // The left join keeps child rows whose parent is missing. Empty
                            // ns_type values are excluded, and under SQL null comparison rules a
                            // null ns_type fails the <> '' test, so null values are excluded too.
                            SqlDataReader tableData = Database.GetDataReader("SELECT child.* FROM [nsubt] child LEFT OUTER JOIN [ntype] parent on child.[ns_type] = parent.[nt_type] where parent.[nt_type] is null and (child.[ns_type] <> '') ", "nsubt", "");
                            if (tableData != null)
                            {
                                int checkCountdown = 0;
                                while (tableData.Read())
                                {
                                    // ToKeyDisplayText formats the missing key for the message,
                                    // while the row itself is identified by ns_subt and ns_type.
                                    HealthCheckerFeedback.LogTableError("nsubt", tableData, "Referential integrity issue. No matching record can be found in 'ntype' for foreign key '" + tableData["ns_type"].ToKeyDisplayText() + "'", "ns_subt|ns_type", "SubType|Type", checkCountdown == 0);
                                    checkCountdown += 1;
                                    if (checkCountdown == 100000)
                                        checkCountdown = 0;
                                }
                                tableData.Close();
                                tableData = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,ntype,Orphans");
                    }


                    // Closes the orphan timing for the whole table, separate from the per-parent
                    // timing above, and is logged whenever the orphan rule is enabled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,Orphans");
                }

            }
            // The phase always ends here, whether the table existed, the checks ran or the process
            // was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
