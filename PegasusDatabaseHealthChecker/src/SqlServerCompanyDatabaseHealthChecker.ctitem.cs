/*
 * Scans the ctitem table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. The problems are unreadable or empty key values, very old dates,
 * cu_cgline values outside a fixed range, duplicate ids, and rows with no matching parent in
 * cbatch or cserno. The method first reads the table's column names, then builds lists of columns
 * to test, each gated by a DoCheckRule switch and by whether the column exists. One forward pass
 * over SELECT * runs every per-row check; duplicates and orphans then use their own grouped or
 * joined queries. Each phase is wrapped in start and end timing calls keyed by a label string, and
 * the cancel flag on the feedback result is polled between rows and before each later query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_ctitem()
        {
            // Opens the phase for table ctitem with its description; all checks below are logged
            // within it.
            HealthCheckerFeedback.LogPhaseStart("Table ctitem", "ctitem", "Stock Traceable Item");

            #region ctitem

            // Every check below depends on the column list read next; if the table is missing,
            // control goes straight to LogPhaseEnd.
            if (Database.DoesTableExist("ctitem") == true)
            {
                // Create a list of field names
                var defaultvalue_list = Database.GetAllFieldNames("ctitem", "");

                // Create a list of default values
                var defaultblankvalue_list = new List<string>();
                // Columns named here are only probed for readability in the row loop. A read
                // failure raised as InvalidOperationException puts the column into
                // invalidstringvalues, so the key checks later skip it for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesDefaultZero) == true && defaultvalue_list.Contains("id"))
                    defaultblankvalue_list.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesDefaultZero) == true && defaultvalue_list.Contains("cu_cgline"))
                    defaultblankvalue_list.Add("cu_cgline");

                // Create a list of variant date values
                var variantdatecheck_list = new List<KeyValuePair<Int32, String>>();
                // Each entry pairs the column's position in the field-name list with its name.
                // That position is later used directly as the reader ordinal, so it must match the
                // column order returned by SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.DateVariantsStoredAsMinimum) == true && defaultvalue_list.Contains("datecreated"))
                    variantdatecheck_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateVariantsStoredAsMinimum) == true && defaultvalue_list.Contains("datemodified"))
                    variantdatecheck_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("datemodified"), "datemodified"));

                // Create a list of FK values
                var fk_list = new List<KeyValuePair<Int32, String>>();
                // Membership here depends only on the column existing. Whether each column is
                // actually tested is decided per row inside the switch by its own rule, so an
                // entry can be carried through the loop and do nothing.
                if (defaultvalue_list.Contains("id"))
                    fk_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("id"), "id"));
                if (defaultvalue_list.Contains("datecreated"))
                    fk_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("datecreated"), "datecreated"));
                if (defaultvalue_list.Contains("datemodified"))
                    fk_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("datemodified"), "datemodified"));
                if (defaultvalue_list.Contains("state"))
                    fk_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("state"), "state"));
                if (defaultvalue_list.Contains("cu_cgline"))
                    fk_list.Add(new KeyValuePair<int, string>(defaultvalue_list.GetArrayIndex("cu_cgline"), "cu_cgline"));

                // Is there any field to check for values?
                if (defaultblankvalue_list.Count > 0 || variantdatecheck_list.Count > 0 || fk_list.Count > 0)
                {
                    // Reached only when at least one of the three lists has entries; otherwise the
                    // full-table read and its timing are skipped entirely.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Start the stop watch timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,Summary,Invalid values");

                    // Reads every row of ctitem in one forward pass. A null reader skips the scan,
                    // but the end timing call below still runs.
                    var readCtItem = Database.GetDataReader("SELECT * FROM [ctitem]", "ctitem", "");
                    if (readCtItem != null)
                    {
                        // Counts field probes, not rows: it rises once per entry in
                        // defaultblankvalue_list for each row. With both id and cu_cgline listed,
                        // the batch message appears every 50,000 rows; with no entries it never
                        // appears.
                        Int32 batchcounter = 0;
                        // Starts true and is switched off by the first logged problem of this
                        // scan, then stays false for every later row. It is passed as the last
                        // argument of the logging calls.
                        Boolean isFirstError = true;
                        Int32 currentbatchnum = 0;
                        String orig_info = String.Empty;
                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops after finishing the current row and still closes the reader.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && readCtItem.Read() == true)
                        {
                            // Rebuilt for each row, so a column that fails to read on one row is
                            // still checked on the next.
                            var invalidstringvalues = new List<String>();

                            #region Invalid Values - Check for blank string fields that is a keyfield or should have a value

                            foreach (var defvalue_item in defaultblankvalue_list)
                            {
                                try
                                {
                                    orig_info = readCtItem[defvalue_item].ToString(); //test column value
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix is matched to give a clearer reason when
                                    // a stored decimal cannot be converted. Any other
                                    // InvalidOperationException reports its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Cannot read value from 'ctitem." + defvalue_item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Cannot read value from 'ctitem." + defvalue_item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);

                                    // Only this catch records the column. Failures caught by the
                                    // general handler below are logged, but the key checks still
                                    // run on that column for this row.
                                    invalidstringvalues.Add(defvalue_item);
                                    isFirstError = false; //do not reset on subsequent errors
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Cannot read value from 'ctitem." + defvalue_item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
                                    isFirstError = false; //do not reset on subsequent errors
                                }

                                batchcounter++;
                                // When the count reaches 100,000, the batch number goes up by one
                                // and the count restarts, giving a progress message without
                                // logging every probe.
                                if (batchcounter == 100000)
                                {
                                    currentbatchnum++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", currentbatchnum));
                                    batchcounter = 0;
                                }
                            }

                            #endregion

                            #region Invalid Values - Check for dates that are less than minimum allowed

                            foreach (var datecheckfield in variantdatecheck_list)
                            {
                                // NULL dates are not judged here; they are left to the empty-value
                                // checks further down.
                                if (readCtItem.IsDBNull(datecheckfield.Key) == false)
                                {
                                    var checkdate = readCtItem.GetDateTime(datecheckfield.Key);
                                    // Years from 1753 to 1898 draw a warning, and earlier years an
                                    // error, since 1753 is the lowest year SQL Server's datetime
                                    // type holds. For example, 1752 gives an error, 1800 a
                                    // warning, and 1899 passes. These calls pass true as the last
                                    // argument and leave isFirstError unchanged.
                                    if (checkdate.Year < 1899) //very old date encountered
                                    {
                                        if (checkdate.Year < 1753) //error - outside SQL date range
                                            HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Invalid date '" + checkdate.ToString("dd/MM/yyyy") + "' in field '" + datecheckfield.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("ctitem", readCtItem, "Suspect date '" + checkdate.ToString("dd/MM/yyyy") + "' in field '" + datecheckfield.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #endregion

                            #region Invalid Values - Check for blank fields that is a keyfield or should have a value

                            // When the table has no state column, state stays empty and every row
                            // is treated as not a transaction.
                            var state = String.Empty;
                            var stateFieldExists =  defaultvalue_list.Contains("state");
                            if (stateFieldExists)
                                state = readCtItem["state"].ToString();

                            // Rows whose state reads "2" get warnings instead of errors for empty
                            // key values below. A NULL state converts to an empty string, so it
                            // never counts as "2".
                            var isTransaction = (state == "2");

                            foreach (var fk_item in fk_list)
                            {
                                //only test those fields that have not already been determined to be invalid string fields
                                if (invalidstringvalues.Contains(fk_item.Value) == false)
                                {
                                    Decimal fieldname_val;

                                    // Each column has its own rule and test. The case labels must
                                    // match the names added to fk_list, or that column is silently
                                    // skipped.
                                    switch (fk_item.Value)
                                    {
                                        case "id":
                                            // NULL ids are reported in every run. A zero id is
                                            // reported only outside a pre-migration check, so
                                            // pre-migration runs accept zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoZeroOrEmptyValues) == true)
                                                if (readCtItem.IsDBNull(fk_item.Key) || (readCtItem.GetInt32Safe(fk_item.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    if (isTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("ctitem", readCtItem, "Field 'ctitem.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Field 'ctitem.id' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false; //do not reset on subsequent errors                                                   
                                                }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is NULL or equals
                                            // this.VariantBlankDate; the same test is used for
                                            // datemodified below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoZeroOrEmptyValues) == true)
                                                if (readCtItem.IsDBNull(fk_item.Key) || readCtItem.GetDateTime(fk_item.Key) == this.VariantBlankDate)
                                                {
                                                    if (isTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("ctitem", readCtItem, "Field 'ctitem.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Field 'ctitem.datecreated' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false; //do not reset on subsequent errors                                                   
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoZeroOrEmptyValues) == true)
                                                if (readCtItem.IsDBNull(fk_item.Key) || readCtItem.GetDateTime(fk_item.Key) == this.VariantBlankDate)
                                                {
                                                    if (isTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("ctitem", readCtItem, "Field 'ctitem.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Field 'ctitem.datemodified' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false; //do not reset on subsequent errors                                                  
                                                }
                                            break;
                                        case "state":
                                            // Here state is read as a 16-bit integer, so zero
                                            // counts as empty, while the transaction test above
                                            // compares its text form.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoZeroOrEmptyValues) == true)
                                                if (readCtItem.IsDBNull(fk_item.Key) || readCtItem.GetInt16Safe(fk_item.Key) == 0)
                                                {
                                                    if (isTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("ctitem", readCtItem, "Field 'ctitem.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, "Field 'ctitem.state' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false; //do not reset on subsequent errors
                                                }
                                            break;
                                        case "cu_cgline":
                                            // Zero is exempt from the range test, and the
                                            // comparison is done by FieldValueIsLess on the reader
                                            // column rather than on the decimal read here. For
                                            // example, a value of -1000000 falls below the minimum
                                            // of -999999 and is logged, while 0 is never compared.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesSmallerOrEqualToMinimum) == true)
                                                if (readCtItem.IsDBNull(fk_item.Key) == false)
                                                {
                                                    fieldname_val = readCtItem.GetDecimalSafe(fk_item.Key);
                                                    var minAllowed = new Decimal(-999999);
                                                    if (fieldname_val != Decimal.Zero && readCtItem.FieldValueIsLess(fk_item.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, String.Format("Field 'ctitem.cu_cgline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldname_val), "id", "Id", isFirstError);
                                                        isFirstError = false; //do not reset on subsequent errors
                                                    }
                                                }

                                            #region Bad Values - Check for values that are greater than maximum value allowed by database

                                            // The upper bound is 9999999, and zero is again
                                            // skipped. Both range checks log errors whatever the
                                            // row's transaction state, unlike the empty-value
                                            // cases above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesGreaterOrEqualToMaximum) == true)
                                            {
                                                if (readCtItem.IsDBNull(fk_item.Key) == false)
                                                {
                                                    fieldname_val = readCtItem.GetDecimalSafe(fk_item.Key);
                                                    var defaultFieldValue = new Decimal(9999999);

                                                    if (fieldname_val != Decimal.Zero && readCtItem.FieldValueIsGreater(fk_item.Key, defaultFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctitem", readCtItem, String.Format("Field 'ctitem.cu_cgline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldname_val), "id", "Id", isFirstError);
                                                        isFirstError = false; //do not reset on subsequent errors
                                                    }
                                                }
                                            }

                                            #endregion
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }
                        // Closed after the loop, whether it ended at the last row or on
                        // cancellation.
                        readCtItem.Close();
                        readCtItem = null;
                    }

                    // Stop the stop watch timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,Summary,Invalid values");
                }

                #region Duplicates

                // The server groups rows by id, so each result row is one id value that occurs
                // more than once, not one row per duplicate record.
                if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicatesInKey) == true)
                {
                    // Start the stop watch timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,Summary,Duplicates");

                    // Skipped when cancelled, during a pre-migration check, or when ctitem has no
                    // id column; the timing calls around it still run.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && defaultvalue_list.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var readtable_cu_iref_duplicates = Database.GetDataReader("SELECT [id], count(*) FROM [ctitem] GROUP BY [id] HAVING count(*) > 1", "ctitem", "");
                        if (readtable_cu_iref_duplicates != null)
                        {
                            var duplicateBatchCounter = 0;
                            while (readtable_cu_iref_duplicates.Read() == true)
                            {
                                // GetExpression reads the id of the group. The last argument is
                                // true for the first group and again after every 100,000 groups,
                                // because the counter wraps back to zero.
                                HealthCheckerFeedback.LogTableError("ctitem", readtable_cu_iref_duplicates, "Duplicate values '" + readtable_cu_iref_duplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", duplicateBatchCounter == 0);
                                
                                duplicateBatchCounter++;
                                if (duplicateBatchCounter == 100000)
                                    duplicateBatchCounter = 0;
                            }
                            readtable_cu_iref_duplicates.Close();
                            readtable_cu_iref_duplicates = null;
                        }
                    }

                    // Stop the stop watch timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,Summary,Duplicates");
                }

                #endregion

                #region Orphans

                // Two orphan checks follow, one against cbatch and one against cserno. Each needs
                // cu_cnref, cu_bref and cu_sref in ctitem and the linking columns in the parent
                // table.
                if (DoCheckRule(HealthCheckerRuleTypes.NoUnlinkedRelationships) == true)
                {
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && defaultvalue_list.Contains("cu_cnref") && defaultvalue_list.Contains("cu_bref") && defaultvalue_list.Contains("cu_sref"))
                    {
                        // Start the stop watch timer
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,cbatch,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childtable_fields = Database.GetAllFieldNames("cbatch", "ctitem");
                        // If cbatch lacks its linking columns, the query is skipped, but the phase
                        // is still timed.
                        if (childtable_fields.Contains("cb_cnref") && childtable_fields.Contains("cb_cubref"))
                        {
                            // Only rows with an empty cu_sref and some non-empty reference are
                            // tested, matched to cbatch on cu_cnref and cu_bref. For example,
                            // cu_cnref 'A', cu_bref 'B', cu_sref '' is an orphan when cbatch has
                            // no row with cb_cnref 'A' and cb_cubref 'B'.
                            var readChild = Database.GetDataReader("SELECT child.* FROM [ctitem] child " +
                                                                   "LEFT OUTER JOIN [cbatch] parent on child.[cu_cnref] = parent.[cb_cnref] and child.[cu_bref] = parent.[cb_cubref] and child.[cu_sref] = '' " +
                                                                   "where parent.[cb_cnref] is null and (child.[cu_cnref] <> '' or child.[cu_bref] <> '' or child.[cu_sref] <> '') and (child.[cu_sref] = '')", "ctitem", "");
                            if (readChild != null)
                            {
                                var orphanBatchCounter = 0;
                                while (readChild.Read() == true)
                                {
                                    // The foreign key is shown as the three reference values
                                    // joined with '|' in the order cu_cnref, cu_bref, cu_sref,
                                    // each passed through ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("ctitem", readChild, "Referential integrity issue. No matching record can be found in 'cbatch' for foreign key '" + readChild["cu_cnref"].ToKeyDisplayText() + "|" +
                                                                                                                                                                                           readChild["cu_bref"].ToKeyDisplayText() + "|" +
                                                                                                                                                                                           readChild["cu_sref"].ToKeyDisplayText() + "'", "id", "Id", orphanBatchCounter == 0);

                                    // As with duplicates, the last argument is true on the first
                                    // orphan and again after every 100,000.
                                    orphanBatchCounter++;
                                    if (orphanBatchCounter == 100000)
                                        orphanBatchCounter = 0;
                                }
                                readChild.Close();
                                readChild = null;
                            }
                        }

                        // Stop the stop watch timer
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,cbatch,Orphans");
                    }

                    // Mirrors the cbatch check with cu_bref and cu_sref swapped: rows with an
                    // empty cu_bref are matched to cserno on cu_cnref and cu_sref. A row with only
                    // cu_cnref set is tested by both queries and can be reported against each
                    // parent. A row with both cu_bref and cu_sref set is tested by neither.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && defaultvalue_list.Contains("cu_cnref") && defaultvalue_list.Contains("cu_sref") && defaultvalue_list.Contains("cu_bref"))
                    {
                        // Start the stop watch timer
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctitem,cserno,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childtable_fields = Database.GetAllFieldNames("cserno", "ctitem");
                        // If cserno lacks ce_cnref or ce_cusref, no rows are read, though the
                        // timing calls still run.
                        if (childtable_fields.Contains("ce_cnref") && childtable_fields.Contains("ce_cusref"))
                        {
                            var readChild = Database.GetDataReader("SELECT child.* FROM [ctitem] child " +
                                                                   "LEFT OUTER JOIN [cserno] parent on child.[cu_cnref] = parent.[ce_cnref] and child.[cu_sref] = parent.[ce_cusref] and child.[cu_bref] = '' " +
                                                                   "where parent.[ce_cnref] is null and (child.[cu_cnref] <> '' or child.[cu_sref] <> '' or child.[cu_bref] <> '') and (child.[cu_bref] = '')", "ctitem", "");
                            if (readChild != null)
                            {
                                var orphanBatchCounter = 0;
                                while (readChild.Read() == true)
                                {
                                    // The key is shown in the order cu_cnref, cu_sref, cu_bref,
                                    // matching this query's join order rather than the cbatch
                                    // message above.
                                    HealthCheckerFeedback.LogTableError("ctitem", readChild, "Referential integrity issue. No matching record can be found in 'cserno' for foreign key '" + readChild["cu_cnref"].ToKeyDisplayText() + "|" +
                                                                                                                                                                                           readChild["cu_sref"].ToKeyDisplayText() + "|" +
                                                                                                                                                                                           readChild["cu_bref"].ToKeyDisplayText() + "'", "id", "Id", orphanBatchCounter == 0);

                                    orphanBatchCounter++;
                                    if (orphanBatchCounter == 100000)
                                        orphanBatchCounter = 0;
                                }
                                readChild.Close();
                                readChild = null;
                            }
                        }

                        // Stop the stop watch timer
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,cserno,Orphans");
                    }

                    // Stop the stop watch timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctitem,Orphans");
                }

                #endregion
            }

            #endregion

            // Runs whether or not the table exists, closing the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
