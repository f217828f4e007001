/*
 * Checks the cmatch table of a SQL Server company database in three stages and reports what it
 * finds through HealthCheckerFeedback. The first stage reads every row once to test chosen fields
 * for unreadable values, very old dates, empty values and numeric bounds. The second runs grouped
 * queries to find duplicate keys. The third left-joins cmatch to cgline and doline to find rows
 * with no parent. Each test runs only when DoCheckRule allows its rule type and the columns it
 * needs exist, so a table without some columns just skips those tests. Cancellation through
 * HealthCheckerFeedback.Result.ProcessCancelled is checked between rows and before each query.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System.Data.SqlClient;
using System.Data;

using Opera3DatabaseConnectionDetails = Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Process Tables

        /// <summary>
        /// Runs every cmatch check inside one logged phase. Findings are logged as table errors or
        /// warnings that carry the offending row plus a key expression and labels, so each report
        /// can be traced back to a row. Nothing is returned and nothing in the table is changed.
        /// </summary>
        private void ValidateTable_cmatch()
        {
            // The phase is opened before the table-existence test, and LogPhaseEnd at the bottom
            // runs either way. A company with no cmatch table therefore still gets an empty phase
            // start and end in the log.
            HealthCheckerFeedback.LogPhaseStart("Table cmatch", "cmatch", "G.R.N. Lines Matched");

            // INITIAL VALIDATION.
            //===========================
            if (Database.DoesTableExist("cmatch"))
            {
                #region INITIAL VALIDATION

                // Fields to check for invalid values.
                string[] allFields = Database.GetAllFieldNames("cmatch");

                // Fields in this list are read only to see whether the provider can turn their
                // value into a string. A field is listed only when the TruncateSQLString rule is
                // on and the column exists. With the rule off the list stays empty and the read
                // test is skipped for every row.
                List<string> stringFields = new List<string>();
                // Each field is tested by name, not by position, so the order of the columns in
                // the table does not matter here.
                if (DoCheckRule(HealthCheckerRuleTypes.TruncateSQLString) && allFields.Contains("id")) stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.TruncateSQLString) && allFields.Contains("cm_ciline")) stringFields.Add("cm_ciline");
                if (DoCheckRule(HealthCheckerRuleTypes.TruncateSQLString) && allFields.Contains("cm_dcline")) stringFields.Add("cm_dcline");
                if (DoCheckRule(HealthCheckerRuleTypes.TruncateSQLString) && allFields.Contains("cm_qty")) stringFields.Add("cm_qty");

                // Each date field is stored with its position in allFields so the per-row loop can
                // call the reader's ordinal getters without a name lookup. This relies on
                // allFields giving the columns in the same order that SELECT * returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The InvalidSQLDate rule gates all three date fields. sq_crdate is checked for
                // old dates but, unlike the other two, is not added to the empty-value list below.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidSQLDate) && allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidSQLDate) && allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidSQLDate) && allFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate"), "sq_crdate"));

                // Fields to check against empty values. For cmatch we should assume:
                // (a) field blank date and time value is 2001-01-01 00:00:00.000.
                // (b) field blank logical value is false
                // (c) field blank memo value is empty string
                // (d) field blank numeric value is 0
                // (e) field blank string is empty string.
                //
                List<KeyValuePair<int, string>> emptyFields = new List<KeyValuePair<int, string>>();
                // Empty-value candidates are added whenever the column exists, with no rule check
                // here. Each case in the switch further down tests its own rule (EmptyFields,
                // MinNumber or MaxNumber) per row, so turning a rule off skips the test but the
                // field is still visited.
                if (allFields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (allFields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                if (allFields.Contains("cm_ciline")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("cm_ciline"), "cm_ciline"));
                if (allFields.Contains("cm_dcline")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("cm_dcline"), "cm_dcline"));
                if (allFields.Contains("cm_qty")) emptyFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("cm_qty"), "cm_qty"));

                // Only check the following fields if they exist:
                if ((stringFields.Count > 0) || (dateFields.Count > 0) || (emptyFields.Count > 0))
                {
                    // The scan runs only if at least one of the three lists has a field; otherwise
                    // no message, timing or query is made for invalid values.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key given here must match the one passed to LogEndTime after the
                    // scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,Summary,Invalid values");

                    // Let's assume:
                    // (a) field blank date and time value is 2001-01-01 00:00:00.000.
                    // (b) field blank logical value is false
                    // (c) field blank memo value is empty string
                    // (d) field blank numeric value is 0
                    // (e) field blank string is empty string.

                    SqlDataReader loadData = Database.GetDataReader("SELECT * FROM [cmatch]", "cmatch");
                    // A null reader skips the whole scan, but LogEndTime still runs below, so the
                    // timing pair stays matched.
                    if (loadData != null)
                    {
                        #region Retrieve Data
                        // counter counts field reads in the string test, not rows. With four
                        // string fields it reaches 100000 after 25000 rows, which logs "batch 1"
                        // and starts the count again.
                        int counter = 0;
                        // recommendBackup lives for the whole scan, not per row. Most issue paths
                        // pass it and then set it to false, so only the first issue logged through
                        // them recommends a backup. The date checks always pass true.
                        bool recommendBackup = true;
                        int batchNumber = 0;
                        string fieldValue = string.Empty; // Holds the value of the field in string format for comparison purposes below.

                        // Cancellation is only seen between rows, so the row already being tested
                        // is always finished first. Read returning false ends the loop on an empty
                        // table with no messages.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                               loadData.Read())
                        {
                            // Used where the data stored in the database would NOT TRUNCATE BUT WHOSE
                            // VALUE where the type is invalid e.g. Decimal exceeds 25,15. We need to testing
                            // this against the current field being processed.
                            //
                            List<string> skipProcessField = new List<string>();

                            #region Check For Truncated Strings
                            // A field whose read throws InvalidOperationException is put in
                            // skipProcessField, a list made fresh for every row. Later tests on
                            // that row then do not report the same broken value twice.
                            foreach (string field in stringFields)
                            {
                                // Using the reader's indexer and ToString forces the provider to
                                // convert the stored value. That conversion is the test. The
                                // string kept in fieldValue is not compared with anything later in
                                // this method.
                                try
                                {
                                    // We are using this because in the Live environment I got an instance
                                    // where Cheques had been through Opera4 and 'ch_transno' was the
                                    // first field to be checked. It threw InvalidOperationException with
                                    // a message "The provider could not determine the Decimal value..." even.
                                    // We need this to test for this exception and then LOG appropriately.
                                    //
                                    fieldValue = loadData[field].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The message prefix picks out values the provider cannot fit
                                    // into a .NET decimal, which gets a plain-language reason. Any
                                    // other InvalidOperationException is reported with its own
                                    // message text. Both are logged against the row's
                                    // cm_chref|cm_ciline key.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cmatch", loadData, "Cannot read value from 'cmatch." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                    else
                                        HealthCheckerFeedback.LogTableError("cmatch", loadData, "Cannot read value from 'cmatch." + field + "'. Reason: " + ioe.Message + ".", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);

                                    // Only this catch marks the field as skipped. The general
                                    // catch below logs the error but leaves the field in play, so
                                    // the empty-value and bound tests still run on it.
                                    skipProcessField.Add(field);
                                    // Clearing the flag here means later issues in the scan no
                                    // longer recommend a backup.
                                    recommendBackup = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other exception from the read is reported with its
                                    // message. The scan carries on with the next field instead of
                                    // stopping.
                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Cannot read value from 'cmatch." + field + "'. Reason: " + e.Message + ".", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);

                                    recommendBackup = false;
                                }

                                // The count rises once for each string field on each row, whether
                                // or not the read failed.
                                counter++;
                                // Every 100000 field reads logs a numbered batch message, so a
                                // long scan shows progress.
                                if (counter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    counter = 0;
                                }
                            }
                            #endregion

                            #region Check For Invalid SQL Dates

                            // This code has been optimised so that these integer values are not
                            // constantly being looked up for each record test.
                            //
                            foreach (KeyValuePair<int, string> kvp in dateFields)
                            {
                                // A NULL date is never treated as invalid here. Empty dates are
                                // judged in the empty-value section instead.
                                if (!loadData.IsDBNull(kvp.Key))
                                {
                                    // "the SQL Server Date totally falls outside the permissible range when you attempt
                                    // to use Year.Timemin during the conversion from DateTime object to TimeSpan object.
                                    // This throws this exception as Year.Timemin has the DateTime value '1st Jan 0001'
                                    // (http://msdn.microsoft.com/en-us/library/system.datetime.mintime.aspx).
                                    //
                                    if (loadData.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        // Only dates before 1899 get here. A date before 1753 is
                                        // logged as an error because SQL Server's datetime type
                                        // cannot hold it. A year from 1753 to 1898 is logged as a
                                        // suspect warning. For example, 1752 gives an error, 1850
                                        // a warning, and 1899 no message. Both messages name the
                                        // field, use the "id" key to find the row, and always pass
                                        // true for the backup flag.
                                        DateTime dt = loadData.GetDateTime(kvp.Key);

                                        // The date is shown as dd/MM/yyyy in the message, whatever
                                        // the culture settings of the machine.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cmatch", loadData, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cmatch", loadData, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion

                            #region Check For Invalid Empty Value
                            // Works out once per row whether state is the string "2". This choice
                            // turns each empty-value problem below into a warning instead of an
                            // error. If there is no state column, it is false, so every
                            // empty-value problem is an error.
                            bool cmatchIsCreditNoteAndExportedToAccounts = allFields.Contains("state") && (loadData["state"].ToString() == "2");
                            // Fields are visited in the order they were added to emptyFields: id,
                            // datecreated, datemodified, state, cm_ciline, cm_dcline, cm_qty, each
                            // only if its column exists.
                            foreach (KeyValuePair<int, string> kvp in emptyFields)
                            {
                                // No need to test a field that had a problem in the field tests above.
                                if (skipProcessField.Contains(kvp.Value)) continue;

                                // The switch handles exactly the seven names that can be in
                                // emptyFields. The first four test for empty values; the last
                                // three test numeric bounds.
                                switch (kvp.Value)
                                {
                                    case "id":
                                        // Every case checks its rule again for each row. The rule
                                        // result could be stored once before the loop without
                                        // changing what is reported.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // id is a Unique id only for credit notes created before v15.0.
                                            // Therefore allow this field to be Empty for all Invoices and for Credit Notes Created by Opera v15.0 +

                                            if (loadData.IsDBNull(kvp.Key) || (loadData.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                // An empty id is a warning when the row's state is
                                                // "2" and an error otherwise. In the condition
                                                // above, NULL is always flagged, but zero is flagged
                                                // only outside a pre-migration health check, so
                                                // before migration a zero id passes.
                                                if (cmatchIsCreditNoteAndExportedToAccounts)
                                                    HealthCheckerFeedback.LogTableWarning("cmatch", loadData, "Field 'cmatch.id' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Field 'cmatch.id' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);

                                                recommendBackup = false;
                                            }
                                        }
                                        break;

                                    // A date counts as empty when it is NULL or equals
                                    // VariantBlankDate, the blank date value the existing comment
                                    // describes coming from upsized variant fields.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // note: No idea why, but the presence of a Variant type date field causes GetDateTime to
                                            // return null ... slight problem when UPSizing (MSAccess -> SqlServer), but we can simply
                                            // check for that known null DateTime coming from SqlServer
                                            //
                                            if (loadData.IsDBNull(kvp.Key) || (loadData.GetDateTime(kvp.Key) == VariantBlankDate))
                                            {
                                                // Same warning-or-error choice as for id, based on
                                                // whether the row's state is "2".
                                                if (cmatchIsCreditNoteAndExportedToAccounts)
                                                    HealthCheckerFeedback.LogTableWarning("cmatch", loadData, "Field 'cmatch.datecreated' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Field 'cmatch.datecreated' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);

                                                recommendBackup = false;
                                            }
                                        }
                                        break;
                                    // Tests datemodified the same way as datecreated: NULL or
                                    // equal to VariantBlankDate counts as empty.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            // note: No idea why, but the presence of a Variant type date field causes GetDateTime to
                                            // return null ... slight problem when UPSizing (MSAccess -> SqlServer), but we can simply
                                            // check for that known null DateTime coming from SqlServer
                                            //
                                            if (loadData.IsDBNull(kvp.Key) || (loadData.GetDateTime(kvp.Key) == VariantBlankDate))
                                            {
                                                // The message names datemodified. Severity again
                                                // depends on whether the row's state is "2".
                                                if (cmatchIsCreditNoteAndExportedToAccounts)
                                                    HealthCheckerFeedback.LogTableWarning("cmatch", loadData, "Field 'cmatch.datemodified' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Field 'cmatch.datemodified' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);

                                                recommendBackup = false;
                                            }
                                        }
                                        break;
                                    // Here state counts as empty when it is NULL or reads as zero
                                    // through GetInt16Safe.
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                        {
                                            if (loadData.IsDBNull(kvp.Key) || (loadData.GetInt16Safe(kvp.Key) == 0))
                                            {
                                                // This uses the same severity choice as the other
                                                // empty-value cases, working from the state value
                                                // read at the start of the row.
                                                if (cmatchIsCreditNoteAndExportedToAccounts)
                                                    HealthCheckerFeedback.LogTableWarning("cmatch", loadData, "Field 'cmatch.state' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                else
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Field 'cmatch.state' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);

                                                recommendBackup = false;
                                            }
                                        }
                                        break;
                                    // The MinNumber and MaxNumber tests run one after the other,
                                    // so a value can only fail one of them. For cm_ciline the
                                    // allowed range is -999999 to 9999999.
                                    case "cm_ciline":
                                        // -999999

                                        #region MIN_NUMBER_TEST
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinNumber))
                                        {
                                            // NULL skips the bound test. A NULL line number is
                                            // never reported here.
                                            if (!loadData.IsDBNull(kvp.Key))
                                            {
                                                // dVal is only used to rule out zero and to put the
                                                // value in the message. The comparison itself is
                                                // done by FieldValueIsLess on the stored field
                                                // value.
                                                decimal dVal = loadData.GetDecimalSafe(kvp.Key);
                                                decimal dLimit = new decimal(-999999);

                                                // Zero is never out of range. For example, -1000000
                                                // is less than -999999 and is logged as an error,
                                                // while -999999 itself passes.
                                                if ((dVal != 0) && loadData.FieldValueIsLess(kvp.Key, dLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, string.Format("Field 'cmatch.cm_ciline' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dVal, dLimit), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                    recommendBackup = false;
                                                }
                                            }
                                        }
                                        #endregion

                                        #region MAX_NUMBER_TEST
                                        // The upper-bound test runs on its own even if the
                                        // lower-bound test already logged an error for this field.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxNumber))
                                        {

                                            if (!loadData.IsDBNull(kvp.Key))
                                            {
                                                decimal dVal = loadData.GetDecimalSafe(kvp.Key);
                                                decimal dLimit = new decimal(9999999);

                                                // For example, 10000000 is greater than 9999999 and
                                                // is logged; 9999999 passes.
                                                if ((dVal != 0) && loadData.FieldValueIsGreater(kvp.Key, dLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, string.Format("Field 'cmatch.cm_ciline' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dVal, dLimit), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                    recommendBackup = false;
                                                }
                                            }
                                        }
                                        #endregion

                                        break;

                                    // cm_dcline uses the same limits as cm_ciline, -999999 to
                                    // 9999999, and is identified in messages by the row's
                                    // cm_chref|cm_ciline key.
                                    case "cm_dcline":
                                        // -999999

                                        #region MIN_NUMBER_TEST
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinNumber))
                                        {
                                            if (!loadData.IsDBNull(kvp.Key))
                                            {
                                                decimal dVal = loadData.GetDecimalSafe(kvp.Key);
                                                decimal dLimit = new decimal(-999999);

                                                // A nonzero value below -999999, such as -1000000,
                                                // is logged as an error naming cm_dcline.
                                                if ((dVal != 0) && loadData.FieldValueIsLess(kvp.Key, dLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, string.Format("Field 'cmatch.cm_dcline' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dVal, dLimit), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                    recommendBackup = false;
                                                }
                                            }
                                        }
                                        #endregion

                                        #region MAX_NUMBER_TEST
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxNumber))
                                        {

                                            if (!loadData.IsDBNull(kvp.Key))
                                            {
                                                decimal dVal = loadData.GetDecimalSafe(kvp.Key);
                                                decimal dLimit = new decimal(9999999);

                                                // A nonzero value above 9999999, such as 10000000,
                                                // is logged as an error naming cm_dcline.
                                                if ((dVal != 0) && loadData.FieldValueIsGreater(kvp.Key, dLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, string.Format("Field 'cmatch.cm_dcline' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dVal, dLimit), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                    recommendBackup = false;
                                                }
                                            }
                                        }
                                        #endregion

                                        break;

                                    // cm_qty has a wider range, -99999999 to 999999999. Zero and
                                    // NULL are again never reported.
                                    case "cm_qty":
                                        //-99999999

                                        #region MIN_NUMBER_TEST
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinNumber))
                                        {
                                            if (!loadData.IsDBNull(kvp.Key))
                                            {
                                                decimal dVal = loadData.GetDecimalSafe(kvp.Key);
                                                decimal dLimit = new decimal(-99999999);

                                                // For example, -100000000 is below -99999999 and is
                                                // logged as an error; -99999999 passes.
                                                if ((dVal != 0) && loadData.FieldValueIsLess(kvp.Key, dLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, string.Format("Field 'cmatch.cm_qty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dVal, dLimit), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                    recommendBackup = false;
                                                }
                                            }
                                        }
                                        #endregion

                                        #region MAX_NUMBER_TEST
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxNumber))
                                        {

                                            if (!loadData.IsDBNull(kvp.Key))
                                            {
                                                decimal dVal = loadData.GetDecimalSafe(kvp.Key);
                                                decimal dLimit = new decimal(999999999);

                                                // For example, 1000000000 is above 999999999 and is
                                                // logged; 999999999 passes.
                                                if ((dVal != 0) && loadData.FieldValueIsGreater(kvp.Key, dLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, string.Format("Field 'cmatch.cm_qty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dVal, dLimit), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", recommendBackup);
                                                    recommendBackup = false;
                                                }
                                            }
                                        }
                                        #endregion

                                        break;
                                }
                            }
                            #endregion
                        }

                        // The reader is closed once the loop ends, whether all rows were read or
                        // the run was cancelled, and before the duplicate and orphan queries open
                        // readers of their own.
                        loadData.Close();
                        loadData = null;
                        #endregion
                    }

                    // This timing end runs even when the reader was null, matching the
                    // LogStartTime above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,Summary,Invalid values");
                }

                #endregion

                #region CHECK FOR DUPLICATES
                // Both duplicate checks share one rule and one timing pair. Each one still tests
                // cancellation and its own columns first.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,Summary,Duplicates");

                    #region cm_chref|cm_ciline

                    // The check needs both key columns. The query returns one row for each
                    // duplicated (cm_chref, cm_ciline) pair rather than one row for each duplicate
                    // record. For example, three records sharing a pair give a single row with
                    // count 3 and a single error.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("cm_chref") && allFields.Contains("cm_ciline"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        //Get all records
                        SqlDataReader duplicateRecords = Database.GetDataReader("SELECT [cm_chref],[cm_ciline], count(*) FROM [cmatch] GROUP BY [cm_chref],[cm_ciline] HAVING count(*) > 1", "cmatch");

                        if (duplicateRecords != null)
                        {
                            int counter = 0;
                            while (duplicateRecords.Read())
                            {
                                // counter == 0 makes the first reported duplicate recommend a
                                // backup and the rest not. GetExpression builds the shown value
                                // from the two grouped columns of the current result row.
                                HealthCheckerFeedback.LogTableError("cmatch", duplicateRecords, "Duplicate values '" + duplicateRecords.GetExpression("cm_chref|cm_ciline") + "' found in 'cm_chref|cm_ciline'. This should be unique.", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", counter == 0);
                                counter++;

                                // Because the counter is reset at 100000, the next row sees zero
                                // again. So rows 1, 100001, 200001 and so on each pass true for
                                // the backup flag.
                                if (counter == 100000) counter = 0;
                            }

                            duplicateRecords.Close();
                            duplicateRecords = null;
                        }
                    }

                    #endregion

                    #region id

                    // Duplicate ids are not checked in a pre-migration health check, which fits
                    // the empty-id test above, where zero ids are allowed before migration.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        //Get all records.
                        SqlDataReader duplicateRecords = Database.GetDataReader("SELECT [id], count(*) FROM [cmatch] GROUP BY [id] HAVING count(*) > 1", "cmatch");

                        if (duplicateRecords != null)
                        {
                            int counter = 0;
                            while (duplicateRecords.Read())
                            {
                                // Each duplicated id value is reported once, with "id" as the key
                                // and "Id" as its label. Only the first, and every 100000th after
                                // that, recommends a backup.
                                HealthCheckerFeedback.LogTableError("cmatch", duplicateRecords, "Duplicate values '" + duplicateRecords.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                counter++;

                                // Same reset as the pair check: row 100001 again passes true.
                                if (counter == 100000) counter = 0;
                            }

                            duplicateRecords.Close();
                            duplicateRecords = null;
                        }
                    }

                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,Summary,Duplicates");
                }

                #endregion

                #region CHECK FOR ARRPHANED

                // Each parent table is checked only when cmatch has both foreign-key columns and
                // the parent has both matching columns. Each check has its own timing pair and
                // stops early if cancellation has been set.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    #region cmatch to cgline

                    // cgline is the parent for the (cm_chref, cm_ciline) key. If either child
                    // column is missing, this check and its timing are skipped.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("cm_chref") && allFields.Contains("cm_ciline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,cgline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        //Get all records
                        string[] allFields2 = Database.GetAllFieldNames("cgline", "cmatch");
                        // If cgline is missing ci_chref or ci_line, no query runs, but the timing
                        // end below is still logged.
                        if (allFields2.Contains("ci_chref") && allFields2.Contains("ci_line"))
                        {
                            // The left join leaves parent.ci_chref NULL when no cgline row matches
                            // both key parts. The extra condition drops rows whose reference is ''
                            // and whose line is 0, so unlinked rows are not reported. For example,
                            // ('', 0) is skipped, while ('X', 0) with no matching cgline row is
                            // reported.
                            SqlDataReader loadData = Database.GetDataReader("SELECT child.* FROM [cmatch] child LEFT OUTER JOIN [cgline] parent on child.[cm_chref] = parent.[ci_chref] and child.[cm_ciline] = parent.[ci_line] where parent.[ci_chref] is null and (child.[cm_chref] <> '' or child.[cm_ciline] <> (0)) ", "cmatch");
                            if (loadData != null)
                            {
                                int counter = 0;
                                while (loadData.Read())
                                {
                                    // ToKeyDisplayText formats each key part for the message, and
                                    // the two are joined with a vertical bar.
                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + loadData["cm_chref"].ToKeyDisplayText() + "|" + loadData["cm_ciline"].ToKeyDisplayText() + "'", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", counter == 0);
                                    counter++;

                                    // As in the duplicate checks, resetting at 100000 makes every
                                    // 100000th orphan recommend a backup again.
                                    if (counter == 100000) counter = 0;
                                }

                                loadData.Close();
                                loadData = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,cgline,Orphans");
                    }

                    #endregion

                    #region cmatch to doline

                    // doline is the parent for the (cm_dcref, cm_dcline) key. The check runs only
                    // when both child columns exist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("cm_dcref") && allFields.Contains("cm_dcline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,doline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        //Get all records
                        string[] allFields2 = Database.GetAllFieldNames("doline", "cmatch");
                        // Both doline key columns must exist, or the query is skipped.
                        if (allFields2.Contains("do_dcref") && allFields2.Contains("do_dcline"))
                        {
                            // Same pattern as the cgline join: no doline match on both parts, and
                            // not both blank, with '' and 0 counting as blank.
                            SqlDataReader loadData = Database.GetDataReader("SELECT child.* FROM [cmatch] child LEFT OUTER JOIN [doline] parent on child.[cm_dcref] = parent.[do_dcref] and child.[cm_dcline] = parent.[do_dcline] where parent.[do_dcref] is null and (child.[cm_dcref] <> '' or child.[cm_dcline] <> (0)) ", "cmatch");
                            if (loadData != null)
                            {
                                int counter = 0;
                                while (loadData.Read())
                                {
                                    // The message shows the dcref|dcline foreign key, but the row
                                    // is still identified by cm_chref|cm_ciline, the same key as
                                    // every other cmatch message.
                                    HealthCheckerFeedback.LogTableError("cmatch", loadData, "Referential integrity issue. No matching record can be found in 'doline' for foreign key '" + loadData["cm_dcref"].ToKeyDisplayText() + "|" + loadData["cm_dcline"].ToKeyDisplayText() + "'", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", counter == 0);
                                    counter++;

                                    if (counter == 100000) counter = 0;
                                }

                                loadData.Close();
                                loadData = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,doline,Orphans");
                    }

                    #endregion

                    // Closes the orphan timing for the table as a whole, after both parent checks.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,Orphans");
                }

                #endregion
            }

            // Runs whether or not the table exists and whether or not the run was cancelled, so
            // every phase start has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
