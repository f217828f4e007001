/*
 * Checks the cstruc table of a company database for bad values, duplicate keys and broken links to
 * other tables, and reports each problem through HealthCheckerFeedback. ValidateTable_cstruc first
 * reads the table's column names. It then builds the field lists each rule applies to, filtered by
 * which rules DoCheckRule enables and which columns exist. One reader pass over every record tests
 * readability, dates, blank values and ranges. Separate grouped and joined queries then look for
 * duplicate ids and for orphaned references into cname and cware, and each query is skipped when
 * its columns are missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Provides an implementation of company database health checker for Foxpro databases
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        #region validate routines
        /// <summary>
        /// Runs every enabled rule for cstruc inside one feedback phase and returns nothing, so
        /// results reach the caller only through HealthCheckerFeedback. IsPreMigrationHealthCheck
        /// relaxes some of the rules below.
        /// </summary>
        private void ValidateTable_cstruc()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method, outside the
            // existence test, so the two calls pair up even when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table cstruc", "cstruc", "Assembly Components");

            // When cstruc is missing, no checks run and only the empty phase is logged.
            if (Database.DoesTableExist("cstruc"))
            {
                // Every later step depends on this column list: each rule list below is filtered
                // by it, so no query or read names a column the table lacks.
                string[] fieldNames = Database.GetAllFieldNames("cstruc", "");

                // Don't add id as default for primary key because it might not actually exist to add to the read statement
                List<string> requiredFields = new List<string>();
                // Only these two fields get an explicit read test, and only while the
                // invalid-value rule is on. A field that fails with an InvalidOperationException
                // is skipped by the later blank and range checks for that record.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValue) && fieldNames.Contains("id")) requiredFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValue) && fieldNames.Contains("cv_coquant")) requiredFields.Add("cv_coquant");

                // Each entry pairs a reader ordinal with a column name. The ordinal is the column
                // index plus one because the query below puts recno at ordinal 0, ahead of all
                // table columns. For example, if datecreated has index 2 in fieldNames, it is read
                // at ordinal 3.
                List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDate) && fieldNames.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDate) && fieldNames.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // This list depends only on which columns exist. Whether an entry is actually
                // tested is decided per rule inside the switch below, so entries are collected
                // even when every related rule is off.
                List<KeyValuePair<int, string>> fieldsToCheckRecNo = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) fieldsToCheckRecNo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldsToCheckRecNo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldsToCheckRecNo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state")) fieldsToCheckRecNo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("cv_coquant")) fieldsToCheckRecNo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cv_coquant") + 1, "cv_coquant"));

                // The record scan runs whenever any list has an entry, which means whenever any of
                // the five listed columns exists, even if every rule that uses them is off.
                if (requiredFields.Count > 0 || dateTimeFields.Count > 0 || fieldsToCheckRecNo.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,Summary,Invalid values");
                    // RecNo() adds the physical record number as column 0, and that is what shifts
                    // every ordinal by one. A null reader skips the scan, but the end time is
                    // still logged.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM cstruc", "cstruc", "");
                    if (dr != null)
                    {
                        // i counts field reads rather than rows, across the whole scan. With both
                        // required fields present it reaches 100000 after 50000 records; each time
                        // it does, a numbered batch message is logged and the count restarts at 0.
                        var i = 0;
                        // Passed to every log call below as its last argument. It starts true,
                        // turns false after the first problem is logged, and is never reset, so it
                        // stays false for all later records.
                        bool allPreviousReadsSuccessful = true;
                        int currentBatchCounter = 0;
                        // fieldSave only holds the last value read. The read itself is the test,
                        // because it throws when the stored value cannot be converted.
                        string fieldSave = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Created fresh for each record, so a field that was unreadable in one
                            // record is still checked in the next.
                            List<string> unreadableFields = new List<string>();
                            foreach (string field in requiredFields)
                            {
                                try
                                {
                                    fieldSave = dr[field].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    // The provider reports a stored number too large for its
                                    // declared size with this message prefix, so that case gets a
                                    // size hint instead of the raw exception text.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cstruc", dr, "Cannot read value from 'cstruc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", allPreviousReadsSuccessful);
                                    else
                                        HealthCheckerFeedback.LogTableError("cstruc", dr, "Cannot read value from 'cstruc." + field + "'. Reason: " + ioEx.Message + ".", "id", "Id", allPreviousReadsSuccessful);
                                    // Recording the field makes the switch below skip it for this
                                    // record, so the failing value is not read a second time.
                                    unreadableFields.Add(field);
                                    allPreviousReadsSuccessful = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with their message, but the
                                    // field is not added to unreadableFields, so the checks below
                                    // still read it.
                                    HealthCheckerFeedback.LogTableError("cstruc", dr, "Cannot read value from 'cstruc." + field + "'. Reason: " + ex.Message + ".", "id", "Id", allPreviousReadsSuccessful);
                                    allPreviousReadsSuccessful = false;
                                }

                                i++;
                                if (i == 100000)
                                {
                                    currentBatchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentBatchCounter));
                                    i = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldToCheck in dateTimeFields)
                            {
                                // Null dates are left to the blank-value rule; only stored dates
                                // are range-tested here.
                                if (!dr.IsDBNull(fieldToCheck.Key))
                                {
                                    // Dates before 1753 are errors, and dates from 1753 to 1898
                                    // are warnings. For example, a year of 1752 gives an error,
                                    // 1800 a warning and 1899 nothing.
                                    if (dr.GetDateTime(fieldToCheck.Key).Year < 1899)
                                    {
                                        DateTime invalidDate = dr.GetDateTime(fieldToCheck.Key);
                                        if (invalidDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cstruc", dr, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cstruc", dr, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of 2 turns every blank-value finding for this record from an
                            // error into a warning. The && stops the state column from being read
                            // when the table has none, leaving the flag false.
                            bool usedForStructures = (fieldNames.Contains("state") && dr["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckRecNo)
                            {
                                // Only check fields that were read successfully
                                if (!unreadableFields.Contains(fieldToCheck.Value))
                                {
                                    // Each column gets its own rule here: cv_coquant uses the min
                                    // and max rules, and the other four use the blank-value rule.
                                    switch (fieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankRequiredValue))
                                            {
                                                // An id counts as blank when it is null, or when it
                                                // is zero outside a pre-migration check; a
                                                // pre-migration run accepts zero ids.
                                                if (dr.IsDBNull(fieldToCheck.Key) || (dr.GetDecimalSafe(fieldToCheck.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (usedForStructures)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", dr, "Field 'cstruc.id' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", dr, "Field 'cstruc.id' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    allPreviousReadsSuccessful = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankRequiredValue))
                                            {
                                                // A date counts as blank when it is null or equals
                                                // VariantBlankDate, which is treated as the empty
                                                // date.
                                                if (dr.IsDBNull(fieldToCheck.Key) || dr.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (usedForStructures)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", dr, "Field 'cstruc.datecreated' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", dr, "Field 'cstruc.datecreated' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    allPreviousReadsSuccessful = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankRequiredValue))
                                            {
                                                if (dr.IsDBNull(fieldToCheck.Key) || dr.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (usedForStructures)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", dr, "Field 'cstruc.datemodified' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", dr, "Field 'cstruc.datemodified' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    allPreviousReadsSuccessful = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankRequiredValue))
                                            {
                                                // A state counts as blank when it is null or zero.
                                                if (dr.IsDBNull(fieldToCheck.Key) || dr.GetInt16Safe(fieldToCheck.Key) == ((short)0))
                                                {
                                                    if (usedForStructures)
                                                        HealthCheckerFeedback.LogTableWarning("cstruc", dr, "Field 'cstruc.state' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstruc", dr, "Field 'cstruc.state' value is empty but should have a value", "id", "Id", allPreviousReadsSuccessful);
                                                    allPreviousReadsSuccessful = false;
                                                }
                                            }
                                            break;
                                        case "cv_coquant":
                                            // The min and max rules are independent: either can be
                                            // enabled alone, and each reads the value again for
                                            // itself.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinValue))
                                            {
                                                if (!dr.IsDBNull(fieldToCheck.Key))
                                                {
                                                    // Zero is exempt from both range tests, so a zero
                                                    // quantity is never reported as out of range.
                                                    decimal fieldValue = dr.GetDecimalSafe(fieldToCheck.Key);
                                                    // The two bounds differ in size, -99999999 below and
                                                    // 999999999 above. The comparison itself is done by
                                                    // the reader extension methods FieldValueIsLess and
                                                    // FieldValueIsGreater.
                                                    decimal fieldMinValue = -99999999;
                                                    if (fieldValue != 0 && dr.FieldValueIsLess(fieldToCheck.Key, fieldMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstruc", dr, string.Format("Field 'cstruc.cv_coquant' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, fieldMinValue), "id", "Id", allPreviousReadsSuccessful);
                                                        allPreviousReadsSuccessful = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaxValue))
                                            {
                                                if (!dr.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal fieldMaxValue = 999999999;
                                                    if (fieldValue != 0 && dr.FieldValueIsGreater(fieldToCheck.Key, fieldMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstruc", dr, string.Format("Field 'cstruc.cv_coquant' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, fieldMaxValue), "id", "Id", allPreviousReadsSuccessful);
                                                        allPreviousReadsSuccessful = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan's reader is closed before the duplicate and orphan queries open
                        // their own readers.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,Summary,Invalid values");
                }

                // RULE 7 - Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForPrimaryKeyViolation))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,Summary,Duplicates");
                    // Duplicate ids are not checked in a pre-migration run or when the id column
                    // is missing. The start and end times are still logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouped query returns one row per id value stored more than once, so
                        // each duplicated value is reported once however many copies exist.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM cstruc GROUP BY id HAVING count(*) > 1", "cstruc", "");
                        if (dr != null)
                        {
                            int i = 0;
                            while (dr.Read())
                            {
                                // The last argument is true for the first row and again each time
                                // i wraps from 100000 back to 0. That makes it true for rows 1,
                                // 100001, 200001 and so on.
                                HealthCheckerFeedback.LogTableError("cstruc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", i == 0);
                                i++;
                                if (i == 100000) i = 0;
                            }

                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,Summary,Duplicates");
                }

                // RULE 8 - Referential Links
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphan))
                {
                    // CHECK RELATION WITH "cname"
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cv_compone"))
                    {
                        // The cv_compone and cv_assembl checks both record their time under the
                        // same cname timing key.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are read first so the join only runs when cname has
                        // cn_ref. Otherwise nothing is checked, but the timing is still logged.
                        string[] fieldNamesForRelation = Database.GetAllFieldNames("cname", "cstruc");
                        if (fieldNamesForRelation.Contains("cn_ref"))
                        {
                            // The left join keeps every cstruc record, and those with no matching
                            // cname.cn_ref come back with a null parent key. Records with an empty
                            // cv_compone are excluded, since an empty value refers to nothing.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* " +
                                                                        "FROM cstruc child " +
                                                                        "LEFT OUTER JOIN cname parent on child.cv_compone == parent.cn_ref " +
                                                                        "where IsNull(parent.cn_ref) and (child.cv_compone != \"\") " +
                                                                        "", "cstruc", "");
                            if (dr != null)
                            {
                                int i = 0;
                                while (dr.Read())
                                {
                                    // ToKeyDisplayText formats the orphaned key for the message.
                                    // The last argument follows the same first-row and wrap
                                    // pattern as the duplicate report.
                                    HealthCheckerFeedback.LogTableError("cstruc", dr, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dr["cv_compone"].ToKeyDisplayText() + "'", "id", "Id", i == 0);
                                    i++;
                                    if (i == 100000) i = 0;
                                }

                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,cname,Orphans");
                    }
                    // The same orphan test as above, applied to the cv_assembl reference into
                    // cname.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cv_assembl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] fieldNamesForRelation = Database.GetAllFieldNames("cname", "cstruc");
                        if (fieldNamesForRelation.Contains("cn_ref"))
                        {
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* " +
                                                                        "FROM cstruc child " +
                                                                        "LEFT OUTER JOIN cname parent on child.cv_assembl == parent.cn_ref " +
                                                                        "where IsNull(parent.cn_ref) and (child.cv_assembl != \"\") " +
                                                                        "", "cstruc", "");
                            if (dr != null)
                            {
                                int i = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstruc", dr, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dr["cv_assembl"].ToKeyDisplayText() + "'", "id", "Id", i == 0);
                                    i++;
                                    if (i == 100000) i = 0;
                                }

                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,cname,Orphans");
                    }
                    // The same orphan test again, this time for the cv_loc reference checked
                    // against cw_code in cware.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cv_loc"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstruc,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] fieldNamesForRelation = Database.GetAllFieldNames("cware", "cstruc");
                        if (fieldNamesForRelation.Contains("cw_code"))
                        {
                            // Each child record with a non-empty cv_loc and no cware row holding
                            // that code is returned once and logged below.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* " +
                                                                        "FROM cstruc child " +
                                                                        "LEFT OUTER JOIN cware parent on child.cv_loc == parent.cw_code " +
                                                                        "where IsNull(parent.cw_code) and (child.cv_loc != \"\") " +
                                                                        "", "cstruc", "");
                            if (dr != null)
                            {
                                int i = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstruc", dr, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + dr["cv_loc"].ToKeyDisplayText() + "'", "id", "Id", i == 0);
                                    i++;
                                    if (i == 100000) i = 0;
                                }

                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,cware,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstruc,Orphans");
                }
            }

            // Reached after each reader opened above has been closed, whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
