/*
 * Validates the Foxpro table hsltrn as one phase of the company database health check. It runs up
 * to three passes in order: a row scan for unreadable values, very old dates and empty or
 * out-of-range values; a grouped query for repeated id values; and two outer-join queries for rows
 * whose hl_group or hl_ref has no parent row. Each pass first tests which columns exist and asks
 * DoCheckRule whether its rule is enabled, so a missing column or a disabled rule shrinks or skips
 * that pass. Findings go to HealthCheckerFeedback as table errors or warnings.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    ///     The HealthChecker class for foxpro database types
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Methods

        /// <summary>
        /// Takes no arguments and returns nothing. Every result is reported through
        /// HealthCheckerFeedback, and which checks run depends on DoCheckRule,
        /// IsPreMigrationHealthCheck and the cancellation flag in HealthCheckerFeedback.Result.
        /// </summary>
        private void ValidateTable_hsltrn()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes; both calls run whether or not
            // the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table hsltrn", "hsltrn", "Salary History");

            // When the table is absent, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("hsltrn"))
            {
                // fields is used both to test whether a column exists with Contains and to find
                // its position with GetArrayIndex.
                var fields = Database.GetAllFieldNames("hsltrn", "");

                // These columns are read as text only to detect values the provider cannot
                // convert. id, hl_oldsal and hl_salary are added only when the empty-string rule
                // is enabled and the column exists.
                var stringFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckStringEmptyRule) && fields.Contains("id")) stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckStringEmptyRule) && fields.Contains("hl_oldsal")) stringFields.Add("hl_oldsal");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckStringEmptyRule) && fields.Contains("hl_salary")) stringFields.Add("hl_salary");

                // Each entry pairs a reader ordinal with a column name. The ordinal is the field
                // index plus one because the scan query puts recno at ordinal 0, ahead of the
                // table's columns; for example, a column at index 3 in fields is read at ordinal
                // 4.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDatesRule) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDatesRule) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDatesRule) && fields.Contains("hl_fdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hl_fdate") + 1, "hl_fdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDatesRule) && fields.Contains("hl_review")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hl_review") + 1, "hl_review"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDatesRule) && fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDatesRule) && fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Unlike the two lists above, this list is built without consulting any rule. The
                // rule for each column is tested later inside the switch, so the scan still runs
                // when only the required-data or numeric range rules are enabled.
                var requiresData = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("hl_ref")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hl_ref") + 1, "hl_ref"));
                if (fields.Contains("hl_oldsal")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hl_oldsal") + 1, "hl_oldsal"));
                if (fields.Contains("hl_salary")) requiresData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hl_salary") + 1, "hl_salary"));

                // requiresData ignores rules, so a table that has an id column is scanned even
                // when every rule used in the scan is off.
                if (stringFields.Count > 0 || dateFields.Count > 0 || requiresData.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,Summary,Invalid values");
                    // RecNo() adds the Foxpro record number as column 0, which shifts every table
                    // column up by one ordinal. A null reader skips the scan, but LogEndTime below
                    // still runs.
                    var dr3 = Database.GetDataReader("SELECT RecNo() as recno, * FROM hsltrn", "hsltrn", "");
                    if (dr3 != null)
                    {
                        // count and batch only drive progress messages. firstError stays true
                        // until the first issue in this scan is logged and is then passed as false
                        // to later calls.
                        var count = 0;
                        var firstError = true;
                        var batch = 0;
                        // Cancellation is tested before each row, so a cancel stops the scan after
                        // the current row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr3.Read())
                        {
                            // Collects the string columns whose read threw
                            // InvalidOperationException on this row, so the required-data checks
                            // below skip them instead of reading the same value again.
                            var sfOk = new List<string>();
                            foreach (var k in stringFields)
                            {
                                try
                                {
                                    // The value is discarded; the read itself is the test, since
                                    // the provider throws when it cannot convert the stored value.
                                    var dummy = dr3[k].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // A Decimal conversion message is reported with a plain
                                    // explanation of an oversized value. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Cannot read value from 'hsltrn." + k + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",  "id", "Unique ID", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Cannot read value from 'hsltrn." + k + "'. Reason: " + ioex.Message + ".",  "id", "Unique ID", firstError);
                                    sfOk.Add(k);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // sfOk, so the required-data checks still read it for this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Cannot read value from 'hsltrn." + k + "'. Reason: " + ex.Message + ".",  "id", "Unique ID", firstError);
                                    firstError = false;
                                }
                                // count rises once per string column checked rather than once per
                                // row. With all three string columns present, the first batch
                                // message appears while reading row 33,334.
                                count = count + 1;

                                // The counter resets every 100000 increments and a numbered batch
                                // message is logged, giving feedback during long scans.
                                if (count == 100000)
                                {
                                    batch = batch + 1;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    count = 0;
                                }
                            }

                            // Non-null dates before 1899 are flagged: a year before 1753 is an
                            // error and 1753 to 1898 is a warning. For example, 15/06/1700 gives
                            // an error, 15/06/1850 a warning and 01/01/1899 nothing. These calls
                            // pass true and leave firstError unchanged.
                            foreach (var k in dateFields)
                                if (!dr3.IsDBNull(k.Key) && dr3.GetDateTime(k.Key).Year < 1899)
                                {
                                    var d = dr3.GetDateTime(k.Key);
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + k.Value + "'. Cannot have a date prior to 01/01/1753.",  "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + k.Value + "'. Very old date encountered.",  "id", "Unique ID", true);
                                }

                            // A state of "2" downgrades this row's empty-value findings from
                            // errors to warnings. Rows in a table without a state column are never
                            // downgraded.
                            var readonly_state = false;
                            if (fields.Contains("state") && dr3["state"].ToString() == "2") readonly_state = true;
                            // Each case re-checks its own rule, so an entry runs only when that
                            // rule is enabled. Columns listed in sfOk are skipped for this row.
                            foreach (var k in requiresData)
                                if (!sfOk.Contains(k.Value))
                                    switch (k.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiresDataRule))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // reported in every mode, while a zero id is
                                                // reported only outside a pre-migration check.
                                                if (dr3.IsDBNull(k.Key) || dr3.GetDecimalSafe(k.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (readonly_state)
                                                        HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, "Field 'hsltrn.id' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Field 'hsltrn.id' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiresDataRule))
                                                if (dr3.IsDBNull(k.Key) || dr3.GetDateTime(k.Key) == VariantBlankDate)
                                                {
                                                    if (readonly_state)
                                                        HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, "Field 'hsltrn.datecreated' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Field 'hsltrn.datecreated' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiresDataRule))
                                                if (dr3.IsDBNull(k.Key) || dr3.GetDateTime(k.Key) == VariantBlankDate)
                                                {
                                                    if (readonly_state)
                                                        HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, "Field 'hsltrn.datemodified' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Field 'hsltrn.datemodified' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiresDataRule))
                                                if (dr3.IsDBNull(k.Key) || dr3.GetInt16Safe(k.Key) == 0)
                                                {
                                                    if (readonly_state)
                                                        HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, "Field 'hsltrn.state' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Field 'hsltrn.state' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "hl_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiresDataRule))
                                                if (dr3.IsDBNull(k.Key) || dr3.GetStringSafe(k.Key) == "")
                                                {
                                                    if (readonly_state)
                                                        HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, "Field 'hsltrn.hl_ref' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsltrn", dr3, "Field 'hsltrn.hl_ref' value is empty but should have a value",  "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            break;
                                        case "hl_oldsal":
                                            // Range findings on hl_oldsal are always warnings,
                                            // whatever the row's state. Null and zero values are
                                            // skipped before the bound is compared.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericMinValueRule))
                                                if (!dr3.IsDBNull(k.Key))
                                                {
                                                    var dval = dr3.GetDecimalSafe(k.Key);
                                                    // The comparison is made by FieldValueIsLess on the
                                                    // field itself, while the message shows dval as read
                                                    // by GetDecimalSafe.
                                                    var min_num = decimal.Parse("-999999999");
                                                    if (dval != 0)
                                                        if (dr3.FieldValueIsLess(k.Key, min_num))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, $"Field 'hsltrn.hl_oldsal' value '{dval}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericMaxValueRule))
                                                if (!dr3.IsDBNull(k.Key))
                                                {
                                                    var dval = dr3.GetDecimalSafe(k.Key);
                                                    // The upper bound works like the lower one, with
                                                    // FieldValueIsGreater doing the comparison.
                                                    var max_num = decimal.Parse("9999999999");
                                                    if (dval != 0)
                                                        if (dr3.FieldValueIsGreater(k.Key, max_num))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, $"Field 'hsltrn.hl_oldsal' value '{dval}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                }
                                            break;
                                        case "hl_salary":
                                            // hl_salary uses the same bounds and the same null and
                                            // zero skips as hl_oldsal.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericMinValueRule))
                                                if (!dr3.IsDBNull(k.Key))
                                                {
                                                    var dval = dr3.GetDecimalSafe(k.Key);
                                                    var min_num = decimal.Parse("-999999999");
                                                    if (dval != 0)
                                                        if (dr3.FieldValueIsLess(k.Key, min_num))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, $"Field 'hsltrn.hl_salary' value '{dval}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericMaxValueRule))
                                                if (!dr3.IsDBNull(k.Key))
                                                {
                                                    var dval = dr3.GetDecimalSafe(k.Key);
                                                    var max_num = decimal.Parse("9999999999");
                                                    if (dval != 0)
                                                        if (dr3.FieldValueIsGreater(k.Key, max_num))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsltrn", dr3, $"Field 'hsltrn.hl_salary' value '{dval}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                }
                                            break;
                                    }
                        }
                        // The reader is closed after the loop, whether the loop ended by running
                        // out of rows or by cancellation.
                        dr3.Close();
                        dr3 = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Summary,Invalid values");
                }

                // Duplicates are found by grouping on id, so one line is reported per repeated id
                // value rather than one per record.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateRule))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,Summary,Duplicates");
                    
                    // The duplicate query is not run during a pre-migration check or after
                    // cancellation, but the start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            var dr4 = Database.GetDataReader("SELECT id, count(*) FROM hsltrn GROUP BY id HAVING count(*) > 1", "hsltrn", "");
                            if (dr4 != null)
                            {
                                var count = 0;
                                while (dr4.Read())
                                {
                                    // count == 0 is true for the first group and again after each
                                    // reset at 100000, for example for the 1st and the 100001st
                                    // group. This reader has no recno column.
                                    HealthCheckerFeedback.LogTableError("hsltrn", dr4, "Duplicate values '" +dr4.GetExpression("id") + "' found in 'id'. This should be unique.",  "id", "Unique ID", count == 0);
                                    count = count + 1;

                                    if (count == 100000) count = 0;
                                }
                                dr4.Close();
                                dr4 = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Summary,Duplicates");
                }

                // Each orphan pass needs its child column in hsltrn and its key column in the
                // parent table. When the parent column is missing, the query is skipped but the
                // end time is still logged.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphansRule))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fields.Contains("hl_group"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,wparm,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var pfields = Database.GetAllFieldNames("wparm", "hsltrn");

                            if (pfields.Contains("wp_group"))
                            {
                                // The left outer join keeps every hsltrn row, and
                                // IsNull(parent.wp_group) keeps only rows with no wparm match.
                                // Rows with a blank hl_group are excluded, so empty keys are not
                                // reported. For example, a row with hl_group "X" is reported when
                                // no wparm row has wp_group "X".
                                var dr5 = Database.GetDataReader(
                                    "SELECT RecNo() as recno, child.* " +
                                        "FROM hsltrn child " +
                                            "LEFT OUTER JOIN wparm parent " +
                                            "on child.hl_group == parent.wp_group " +
                                    "where IsNull(parent.wp_group) and (child.hl_group != \"\") ",
                                    "hsltrn", "");
                                if (dr5 != null)
                                {
                                    var count = 0;
                                    while (dr5.Read())
                                    {
                                        // ToKeyDisplayText formats the unmatched key for the
                                        // message. The first-row flag follows the same reset
                                        // pattern as the duplicate pass.
                                        HealthCheckerFeedback.LogTableError("hsltrn", dr5, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + dr5["hl_group"].ToKeyDisplayText() + "'",  "id", "Unique ID", count == 0);
                                        count = count + 1;

                                        if (count == 100000) count = 0;
                                    }
                                    dr5.Close();
                                    dr5 = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,wparm,Orphans");
                        }
                    }


                    // Cancellation is checked again, so a cancel during the wparm pass stops
                    // before the wname query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fields.Contains("hl_ref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,wname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var pfields = Database.GetAllFieldNames("wname", "hsltrn");

                            if (pfields.Contains("wn_ref"))
                            {
                                // Uses the same join pattern against wname and reports hsltrn rows
                                // whose non-blank hl_ref has no wname row with an equal wn_ref.
                                var dr5 = Database.GetDataReader(
                                    "SELECT RecNo() as recno, child.* " +
                                        "FROM hsltrn child " +
                                            "LEFT OUTER JOIN wname parent " +
                                            "on child.hl_ref == parent.wn_ref " +
                                    "where IsNull(parent.wn_ref) and (child.hl_ref != \"\") ",
                                    "hsltrn", "");
                                if (dr5 != null)
                                {
                                    var count = 0;
                                    while (dr5.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("hsltrn", dr5, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dr5["hl_ref"].ToKeyDisplayText() + "'",  "id", "Unique ID", count == 0);
                                        count = count + 1;

                                        if (count == 100000) count = 0;
                                    }
                                    dr5.Close();
                                    dr5 = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,wname,Orphans");
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Orphans");
                }
            }

            // Closes the phase opened by LogPhaseStart, including when the table was absent.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
