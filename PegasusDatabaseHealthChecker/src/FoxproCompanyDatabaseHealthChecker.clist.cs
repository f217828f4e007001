 /*
  * Validates the clist table of the FoxPro company database, reporting per-record problems through
  * HealthCheckerFeedback as errors or warnings. One method scans every row once for unreadable
  * numbers, very old dates, blank required fields and an out-of-range cl_fcdec, then runs grouped
  * queries for duplicate keys and a join against zxchg for orphaned currency codes. Each stage
  * runs only when its rule is enabled through DoCheckRule and the fields it needs exist. Timing
  * and phase calls are paired, start before end, around each stage. The class is partial and
  * shares Database, the rule switches and VariantBlankDate with the rest of the checker.
  */
 using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// The health checker for the Fox Pro Opera 3 company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate tables

        #region clist

        /// <summary>
        /// Runs all clist checks in a fixed order: the row scan, then duplicates, then referential
        /// integrity. A cancellation raised during one stage stops the remaining stages from
        /// starting.
        /// </summary>
        private void ValidateTable_clist()
        {
            // Opens the phase that every exit path, including the early return below, must close
            // with LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseStart("Table clist", "clist", "Price List");
            // A missing table is not reported as a problem; the phase is just closed and nothing
            // else is checked.
            if (Database.DoesTableExist("clist") == false)
            {
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // Get field names from table
            var allFields = Database.GetAllFieldNames("clist");

            // Numeric fields whose values may fail to be read.
            var notNumericFields = new List<string>();
            // Only these two fields are read inside a try block, so only they can report a "cannot
            // read value" error during the scan.
            if (DoCheckRule(HealthCheckerRuleTypes.DataTypeNumeric))
            {
                if (allFields.Contains("id")) notNumericFields.Add("id");
                if (allFields.Contains("cl_fcdec")) notNumericFields.Add("cl_fcdec");
            }

            // Each entry pairs a reader ordinal with a field name. The +1 skips the recno column
            // that the scan query places first, so a field at position 3 in allFields is read at
            // ordinal 4.
            var invalidDateFields = new List<KeyValuePair<int, string>>();
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
            {
                if (allFields.Contains("datecreated")) invalidDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified")) invalidDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
            }

            // Filled regardless of any rule switch; the Blank, Negative and DataTypeCalculation
            // rules are tested later, per field and per row.
            var nonBlankProtectedFields = new List<KeyValuePair<int, string>>();
            if (allFields.Contains("id")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
            if (allFields.Contains("datecreated")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
            if (allFields.Contains("datemodified")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
            if (allFields.Contains("state")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
            if (allFields.Contains("cl_code")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("cl_code") + 1, "cl_code"));
            if (allFields.Contains("cl_desc")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("cl_desc") + 1, "cl_desc"));
            if (allFields.Contains("cl_fcdec")) nonBlankProtectedFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("cl_fcdec") + 1, "cl_fcdec"));

            // These two pipe-separated lists pair by position (cl_code with the first label,
            // cl_curr with the second) and are passed with most logged issues to identify the
            // record.
            const string tableReferences = "cl_code|cl_curr";
            const string tableReferenceLabels = "Price List Code|F.Currency Code";

            // Main validation checks
            if (notNumericFields.Count > 0
                || invalidDateFields.Count > 0
                || nonBlankProtectedFields.Count > 0
                )
            {
                // The row scan runs when at least one list has a field. Because the blank list
                // takes any of seven common fields, it runs on most clist layouts even if some
                // rules are off.
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table.clist,Summary,Invalid values");
                // The selected RecNo() column comes first in the result, which is why every
                // ordinal above was shifted by one.
                var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM clist", "clist");
                if (reader != null)
                {
                    // Read all records
                    var batchLineIndex = 0; // Is this where we are in the current 100,000 batch
                    // Passed as the last argument of the numeric, blank and cl_fcdec log calls and
                    // cleared after the first of them, so only the first such issue in the scan
                    // gets true.
                    bool firstRecordProcessed = true;
                    int batchCount = 0;
                    string stringExpression = string.Empty;

                    // Cancellation is tested before each row is read, so a cancel stops the scan
                    // between records and the reader is still closed below.
                    while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                    {
                        // Rebuilt for each row, so a read failure on one record only skips the
                        // blank checks of that same record.
                        var typeConversionErrorFields = new List<string>();

                        #region Numeric validation

                        foreach (var key in notNumericFields)
                        {
                            try
                            {
                                // Converting the value to text forces the provider to read it, so
                                // a value the field cannot hold surfaces here as an exception.
                                stringExpression = reader[key].ToString();
                            }
                            catch (InvalidOperationException iex)
                            {
                                // Both branches log an error; the message text only selects which
                                // explanation the user sees.
                                if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                {
                                    // This Type Conversion Error occurs due to the value in the field being too long to be read,
                                    // this is an inherent problem when using the VfpOleDb, we've tried using the .NET provider but it has its own issues with indexes being considered corrupt
                                    // This will require the user to fix their data in exclusive mode
                                    HealthCheckerFeedback.LogTableError("clist", reader, $"Cannot read value from 'clist.{key}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                }
                                else
                                {
                                    // The value stored in the field will not match the data type originally planned for the field, e.g. store a large number in an int field
                                    // This will result in a Type Conversion Error when reading the value and is inherently a bug in Opera 3
                                    // The value stored is probably of sufficient magnitude that it has broken the normal number storage and cannot be converted into a double
                                    HealthCheckerFeedback.LogTableError("clist", reader, $"Cannot read value from 'clist.{key}'. Reason: {iex.Message}.", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                }
                                // Only InvalidOperationException failures are recorded here. A
                                // field that failed with any other exception is still read again
                                // by the blank check below.
                                typeConversionErrorFields.Add(key);
                                firstRecordProcessed = false;
                            }
                            catch (Exception ex)
                            {
                                // Any other read failure is logged with the exception text but is
                                // not added to typeConversionErrorFields.
                                HealthCheckerFeedback.LogTableError("clist", reader, $"Cannot read value from 'clist.{key}'. Reason: {ex.Message}.", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                firstRecordProcessed = false;
                            }

                            // The counter advances once per numeric field read, not once per
                            // record. With both fields present, the first batch message appears
                            // after 50,000 records.
                            batchLineIndex++;
                            if (batchLineIndex == 100000)
                            {
                                batchCount++;
                                HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                batchLineIndex = 0;
                            }
                        }

                        #endregion

                        #region Date validation

                        foreach (var keyValue in invalidDateFields)
                        {
                            // Only dates before 1899 are inspected further. Null dates and dates
                            // in 1899 or later pass silently.
                            if (reader.IsDBNull(keyValue.Key) == false && reader.GetDateTime(keyValue.Key).Year < 1899)
                            {
                                var date = reader.GetDateTime(keyValue.Key);
                                // Example: a year of 1700 is logged as an error, while a year of
                                // 1800 falls through to the warning below.
                                if (date.Year < 1753)
                                {
                                    // Expression to check for invalid date: val_date < {^1753-01-01}
                                    HealthCheckerFeedback.LogTableError("clist", reader, $"Invalid date '{date:dd/MM/yyyy}' in field '{keyValue.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                }
                                else
                                {
                                    HealthCheckerFeedback.LogTableWarning("clist", reader, $"Suspect date '{date:dd/MM/yyyy}' in field '{keyValue.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                        }

                        // Evaluated once per row. When state reads as "2", every blank-field
                        // problem on that row is logged as a warning rather than an error.
                        var newInDashboards = allFields.Contains("state") && reader["state"].ToString() == "2";

                        #endregion

                        #region Blank validation

                        foreach (var keyValue in nonBlankProtectedFields)
                        {
                            // Skips a field whose value already failed to read on this row, which
                            // avoids reading it a second time.
                            if (typeConversionErrorFields.Contains(keyValue.Value)) { continue; }

                            switch (keyValue.Value)
                            {
                                case "id":

                                    if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                    {
                                        // A zero id counts as blank only outside a pre-migration
                                        // check. For example, id 0 is flagged in a normal run but
                                        // accepted before migration, while a null id is flagged in
                                        // both.
                                        if (reader.IsDBNull(keyValue.Key) || (reader.GetDecimalSafe(keyValue.Key) == 0 && !IsPreMigrationHealthCheck))
                                        {
                                            // Each blank case below follows the same pattern; only
                                            // the emptiness test differs by field type.
                                            if (newInDashboards)
                                                HealthCheckerFeedback.LogTableWarning("clist", reader, "Field 'clist.id' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            else
                                                HealthCheckerFeedback.LogTableError("clist", reader, "Field 'clist.id' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            firstRecordProcessed = false;
                                        }
                                    }
                                    break;
                                case "datecreated":

                                    if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                    {
                                        // A date equal to VariantBlankDate is treated the same as
                                        // a null date.
                                        if (reader.IsDBNull(keyValue.Key) || reader.GetDateTime(keyValue.Key) == VariantBlankDate)
                                        {
                                            if (newInDashboards)
                                                HealthCheckerFeedback.LogTableWarning("clist", reader, "Field 'clist.datecreated' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            else
                                                HealthCheckerFeedback.LogTableError("clist", reader, "Field 'clist.datecreated' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            firstRecordProcessed = false;
                                        }
                                    }
                                    break;
                                case "datemodified":

                                    if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                    {
                                        if (reader.IsDBNull(keyValue.Key) || reader.GetDateTime(keyValue.Key) == VariantBlankDate)
                                        {
                                            if (newInDashboards)
                                                HealthCheckerFeedback.LogTableWarning("clist", reader, "Field 'clist.datemodified' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            else
                                                HealthCheckerFeedback.LogTableError("clist", reader, "Field 'clist.datemodified' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            firstRecordProcessed = false;
                                        }
                                    }
                                    break;
                                case "state":

                                    if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                    {
                                        // For state, zero counts as empty, alongside null.
                                        if (reader.IsDBNull(keyValue.Key) || reader.GetInt16Safe(keyValue.Key) == 0)
                                        {
                                            if (newInDashboards)
                                                HealthCheckerFeedback.LogTableWarning("clist", reader, "Field 'clist.state' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            else
                                                HealthCheckerFeedback.LogTableError("clist", reader, "Field 'clist.state' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            firstRecordProcessed = false;
                                        }
                                    }
                                    break;
                                case "cl_code":

                                    if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                    {
                                        // An empty string counts as blank. Whether padded text
                                        // counts as empty depends on GetStringSafe.
                                        if (reader.IsDBNull(keyValue.Key) || reader.GetStringSafe(keyValue.Key) == "")
                                        {
                                            if (newInDashboards)
                                                HealthCheckerFeedback.LogTableWarning("clist", reader, "Field 'clist.cl_code' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            else
                                                HealthCheckerFeedback.LogTableError("clist", reader, "Field 'clist.cl_code' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            firstRecordProcessed = false;
                                        }
                                    }
                                    break;
                                case "cl_desc":

                                    if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                    {
                                        if (reader.IsDBNull(keyValue.Key) || reader.GetStringSafe(keyValue.Key) == "")
                                        {
                                            if (newInDashboards)
                                                HealthCheckerFeedback.LogTableWarning("clist", reader, "Field 'clist.cl_desc' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            else
                                                HealthCheckerFeedback.LogTableError("clist", reader, "Field 'clist.cl_desc' value is empty but should have a value", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                            firstRecordProcessed = false;
                                        }
                                    }
                                    break;
                                case "cl_fcdec":
                                    // cl_fcdec is checked against two bounds under two separate
                                    // rules: below 0 under Negative, above 9 under
                                    // DataTypeCalculation.
                                    if (DoCheckRule(HealthCheckerRuleTypes.Negative))
                                    {
                                        if (!reader.IsDBNull(keyValue.Key))
                                        {
                                            // The field value in the index is read back differently from the non-indexed version, 
                                            // so we have to limit the value to the maximum that can actually be stored in the database field
                                            decimal lowestAllowableValue = 0;
                                            // A zero value is exempt from both bounds, so a stored
                                            // 0 never raises a range error.
                                            var value = reader.GetDecimalSafe(keyValue.Key);
                                            // The bound is tested through FieldValueIsLess rather
                                            // than against value, so the comparison uses the
                                            // reader's own handling of the field. Example: -1 is
                                            // reported as below the minimum 0.
                                            if (value != 0 && reader.FieldValueIsLess(keyValue.Key, lowestAllowableValue))
                                            {
                                                HealthCheckerFeedback.LogTableError("clist", reader, $"Field 'clist.cl_fcdec' value '{value}' is less than the allowed minimum value '{lowestAllowableValue}' that should be stored in the database field", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                                firstRecordProcessed = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCalculation))
                                    {
                                        if (!reader.IsDBNull(keyValue.Key))
                                        {
                                            // The field value in the index is read back differently from the non-indexed version, 
                                            // so we have to limit the value to the maximum that can actually be stored in the database field
                                            decimal highestAllowableValue = 9;
                                            var value = reader.GetDecimalSafe(keyValue.Key);
                                            // Example: a stored 12 is reported as above the
                                            // maximum 9, while 9 itself is accepted.
                                            if (value != 0 && reader.FieldValueIsGreater(keyValue.Key, highestAllowableValue))
                                            {
                                                HealthCheckerFeedback.LogTableError("clist", reader, $"Field 'clist.cl_fcdec' value '{value}' is greater than the allowed maximum value '{highestAllowableValue}' that should be stored in the database field", tableReferences, tableReferenceLabels, firstRecordProcessed);
                                                firstRecordProcessed = false;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }

                        #endregion
                    }

                    reader.Close();
                    reader = null;
                }
                HealthCheckerFeedback.LogEndTime("DHC.Table.clist,Summary,Invalid values");
            }

            // The duplicate stage has two independent checks that share one timing bracket: the
            // (cl_code, cl_curr) pair, and then id alone.
            if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
            {
                // We check for duplicates even if the database hasn't yet been migrated to the current version by the user since
                // it is more important for us to check the data is okay - and the Pre-Validation has already picked up the missing
                // unique IDs as this will not work for the duplicates check in this instance.

                HealthCheckerFeedback.LogStartTime("DHC.Table.clist,Summary,Duplicates");
                // Check for table duplicates (i.e. values in a single table that are duplicated and should be unique)
                if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFields.Contains("cl_code") && allFields.Contains("cl_curr"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    // Returns one row per (cl_code, cl_curr) combination that occurs more than
                    // once, so three copies of a pair produce a single error, not three.
                    var reader = Database.GetDataReader("SELECT cl_code, cl_curr, count(*) FROM clist GROUP BY cl_code, cl_curr HAVING count(*) > 1", "clist");
                    if (reader != null)
                    {
                        int duplicateCount = 0;
                        while (reader.Read())
                        {
                            // Cancellation is not tested inside this loop, so a cancel takes
                            // effect only once all duplicate groups have been reported.
                            HealthCheckerFeedback.LogTableError("clist", reader, $"Duplicate values '{reader.GetExpression("cl_code|cl_curr")}' found in 'cl_code|cl_curr'. This should be unique.", tableReferences, tableReferenceLabels, duplicateCount == 0);
                            duplicateCount++;
                            // Resetting at 100,000 makes the last argument true again for group
                            // 100,001, 200,001 and so on, as well as for the first group.
                            if (duplicateCount == 100000) { duplicateCount = 0; }
                        }

                        reader.Close();
                        reader = null;
                    }
                }

                // The id duplicate check is skipped before migration, when ids may not yet be
                // assigned and would group together.
                if (HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    // Each returned row is one id value shared by two or more records.
                    var reader = Database.GetDataReader("SELECT id, count(*) FROM clist GROUP BY id HAVING count(*) > 1", "clist");
                    if (reader != null)
                    {
                        int duplicateCount = 0;
                        while (reader.Read())
                        {
                            HealthCheckerFeedback.LogTableError("clist", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", duplicateCount == 0);
                            duplicateCount++;
                            if (duplicateCount == 100000) { duplicateCount = 0; }
                        }

                        reader.Close();
                        reader = null;
                    }
                }
                HealthCheckerFeedback.LogEndTime("DHC.Table.clist,Summary,Duplicates");
            }

            if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
            {
                if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFields.Contains("cl_curr"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clist,zxchg,Orphans");
                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                    // The parent table's fields are fetched first, so the join is attempted only
                    // when zxchg has the xc_curr column it needs.
                    var foreignKeys = Database.GetAllFieldNames("zxchg", "clist");
                    // The orphan query keeps clist rows whose cl_curr has no match in
                    // zxchg.xc_curr. Rows with an empty cl_curr are excluded, so a blank currency
                    // is never reported as an orphan.
                    if (foreignKeys.Contains("xc_curr"))
                    {
                        // Some tables have inconsistently named 'recno' columns
                        var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM clist child LEFT OUTER JOIN zxchg parent on child.cl_curr == parent.xc_curr where IsNull(parent.xc_curr) and (child.cl_curr != \"\") ", "clist");
                        if (reader != null)
                        {
                            int orphanCount = 0;
                            while (reader.Read())
                            {
                                // One error is logged per orphaned clist row, showing the
                                // unmatched currency code. The counter resets at 100,000 in the
                                // same way as in the duplicate checks.
                                HealthCheckerFeedback.LogTableError("clist", reader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{reader["cl_curr"].ToKeyDisplayText()}'", tableReferences, tableReferenceLabels, orphanCount == 0);
                                orphanCount++;
                                if (orphanCount == 100000) { orphanCount = 0; }
                            }

                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.clist,zxchg,Orphans");
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.clist,Orphans");
            }

            // Closes the phase opened at the start of the method on the normal path.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
