/*
 * Validates the rows of the csplit table in a FoxPro company database and reports problems through
 * HealthCheckerFeedback. The single method first reads the table's column names and, depending on
 * which rule types DoCheckRule enables, builds lists of columns to test. It then makes one pass
 * over every row, testing numeric readability, very old dates, empty required values and value
 * ranges. After that it runs a grouped query for repeated id values, and left-join queries for
 * csplit rows whose cz_cnref or cz_cwref match no cname or cware row. Setting
 * HealthCheckerFeedback.Result.ProcessCancelled stops the row pass and skips any later phase that
 * has not yet started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs each enabled csplit check in a fixed order: invalid values, then duplicates, then
        /// orphans. Each phase has its own LogStartTime and LogEndTime key, and the whole method
        /// sits between LogPhaseStart and LogPhaseEnd. A column missing from the table is left out
        /// of every check, so the method still runs on a csplit table that lacks some of the listed
        /// fields.
        /// </summary>
        private void ValidateTable_csplit()
        {
            // The phase start is logged before the existence test. It is paired with the single
            // LogPhaseEnd at the bottom, which also runs when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table csplit", "csplit", "Batch Splits");
                    // When csplit does not exist, no check runs and nothing is reported for the
                    // table; only the phase start and end are logged.
                    if (Database.DoesTableExist("csplit"))
                    {
                       // Every later check tests membership in this array with LINQ Contains.
                       // Contains uses the default string comparer, which is exact and
                       // case-sensitive, so the literal names below must match the casing returned
                       // here.
                       string[] fieldNames=Database.GetAllFieldNames("csplit", "");

                            
                            // Numeric candidates are collected only when the InvalidNumeric rule
                            // is on. With that rule off this list stays empty and no forced read
                            // happens, so badNumericFields also stays empty and no range check is
                            // ever skipped. Fields are kept by name because the read below uses
                            // the reader's name indexer.
                            List<string> fieldsForNumericChecks = new List<string>();
                            // The same guard is repeated for each field. The order of these lines
                            // sets the order in which fields are read, and so the order in which
                            // their problems are reported for a row.
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("id")) { fieldsForNumericChecks.Add("id"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_split")) { fieldsForNumericChecks.Add("cz_split"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_qty")) { fieldsForNumericChecks.Add("cz_qty"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_qtyiss")) { fieldsForNumericChecks.Add("cz_qtyiss"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_qtyret")) { fieldsForNumericChecks.Add("cz_qtyret"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_crline")) { fieldsForNumericChecks.Add("cz_crline"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_discard")) { fieldsForNumericChecks.Add("cz_discard"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_retdsrd")) { fieldsForNumericChecks.Add("cz_retdsrd"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_takeqty")) { fieldsForNumericChecks.Add("cz_takeqty"); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumeric) && fieldNames.Contains("cz_takeadj")) { fieldsForNumericChecks.Add("cz_takeadj"); }
                            

                            // Date checks address columns by ordinal. The reader query puts
                            // RecNo() as recno before *, so a field at index i of fieldNames is
                            // read at ordinal i + 1. For example, if datecreated is at index 2, it
                            // is read at ordinal 3; without the + 1 the neighbouring column would
                            // be tested.
                            List<KeyValuePair<int, string>> fieldsForDateChecks = new List<KeyValuePair<int, string>>();
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated")) { fieldsForDateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified")) { fieldsForDateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("cz_date")) { fieldsForDateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_date") + 1, "cz_date")); }
                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("cz_takedte")) { fieldsForDateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_takedte") + 1, "cz_takedte")); }
                            
                            // Unlike the other two lists, this one is filled without consulting
                            // any rule. The rule for each field is tested per row inside the
                            // switch below: MissingRequiredValue for id, datecreated, datemodified
                            // and state, and RangeMinimum and RangeMaximum for the cz_ quantity
                            // fields. So the cz_ fields are range checked even when InvalidNumeric
                            // is off.
                            List<KeyValuePair<int, string>> fieldsForMissingChecks = new List<KeyValuePair<int, string>>();
                            // When InvalidNumeric is on, id is in both this list and the numeric
                            // list. If its forced read fails on a row, its empty-value test is
                            // skipped for that row.
                            if (fieldNames.Contains("id")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id")); }
                            if (fieldNames.Contains("datecreated")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                            if (fieldNames.Contains("datemodified")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                            // state appears only in this list, not in the numeric one, and its
                            // value also decides isProvisional for each row.
                            if (fieldNames.Contains("state")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state")); }
                            if (fieldNames.Contains("cz_split")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_split") + 1, "cz_split")); }
                            if (fieldNames.Contains("cz_qty")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_qty") + 1, "cz_qty")); }
                            if (fieldNames.Contains("cz_qtyiss")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_qtyiss") + 1, "cz_qtyiss")); }
                            if (fieldNames.Contains("cz_qtyret")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_qtyret") + 1, "cz_qtyret")); }
                            if (fieldNames.Contains("cz_crline")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_crline") + 1, "cz_crline")); }
                            if (fieldNames.Contains("cz_discard")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_discard") + 1, "cz_discard")); }
                            if (fieldNames.Contains("cz_retdsrd")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_retdsrd") + 1, "cz_retdsrd")); }
                            if (fieldNames.Contains("cz_takeqty")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_takeqty") + 1, "cz_takeqty")); }
                            if (fieldNames.Contains("cz_takeadj")) { fieldsForMissingChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cz_takeadj") + 1, "cz_takeadj")); }
                            

                            // Every present field is added to fieldsForMissingChecks, so this pass
                            // runs whenever the table has any listed column, even if all related
                            // rules are disabled. In that case each row is read but nothing is
                            // reported.
                            if (fieldsForNumericChecks.Count > 0 || fieldsForDateChecks.Count > 0 || fieldsForMissingChecks.Count > 0)
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                                HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,Summary,Invalid values");
                                // Selecting recno first and then every column gives the column
                                // layout that the + 1 ordinals above rely on. Each report call
                                // receives the reader while it is positioned on the current row.
                                OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM csplit", "csplit", "");
                                // When GetDataReader returns null, the row pass is skipped without
                                // reporting anything. LogEndTime below is still called for this
                                // phase.
                                if (dataReader!=null)
                                {
                                    // countCheck counts individual numeric field reads, not rows,
                                    // and drives the progress messages. isFirst starts true and
                                    // becomes false once the row pass reports its first numeric,
                                    // missing-value or range problem; the date reports do not
                                    // change it.
                                    int countCheck = 0;
                                    bool isFirst = true;
                                    int batch = 0;
                                    // Assigning the value's string to exceptionValue makes the
                                    // provider convert each numeric column inside the try block
                                    // below, where a failed conversion is caught and reported.
                                    string exceptionValue=string.Empty;
                                    // Cancellation is tested before each row is fetched, so a
                                    // cancel takes effect between rows; the current row still
                                    // finishes all of its checks.
                                    while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                                    {
                                        // badNumericFields is rebuilt for every row and lists the
                                        // columns whose read failed on this row. The range checks
                                        // later in the same row skip those columns instead of
                                        // reading the failing value again.
                                        List<string> badNumericFields = new List<string>();
                                        foreach (var fieldName in fieldsForNumericChecks)
                                        {
                                            try
                                            {
                                             exceptionValue=dataReader[fieldName].ToString();
                                            }
                                            catch (InvalidOperationException operationException)
                                            {
                                                // special case handling that we want to check for exception first. The raw message is "The provider could not determine..."
                                                if (operationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                                { 
                                                    // This wording is chosen by matching the start of
                                                    // the provider's exception text for a failed Decimal
                                                    // conversion. Any differently worded message falls
                                                    // through to the generic branch below.
                                                    HealthCheckerFeedback.LogTableError("csplit", dataReader, "Cannot read value from 'csplit." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirst);                          
                                                }
                                                else 
                                                { 
                                                 // Any other InvalidOperationException is reported
                                                 // with the provider's own message appended after
                                                 // "Reason:".
                                                 HealthCheckerFeedback.LogTableError("csplit", dataReader, "Cannot read value from 'csplit." + fieldName + "'. Reason: " + operationException.Message + ".", "id", "Unique ID", isFirst); 
                                                }
        
                                                // Only an InvalidOperationException marks the field
                                                // as bad for this row. Exceptions caught by the
                                                // general handler below are logged, but that field
                                                // is still range checked later in the row.
                                                badNumericFields.Add(fieldName);
                                                isFirst = false;
                                            }
                                            catch (Exception exception)
                                            { HealthCheckerFeedback.LogTableError("csplit", dataReader, "Cannot read value from 'csplit." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Unique ID", isFirst);
                                                isFirst = false;
                                            }
                                            // The counter advances after every field attempt,
                                            // whether it succeeded or failed. With ten numeric
                                            // fields present, 100000 reads are reached every 10000
                                            // rows, so the "batch 1" message appears after row
                                            // 10000; with one field it takes 100000 rows.
                                            countCheck ++;
                                            if (countCheck == 100000) {
                                                // countCheck is reset to zero while batch keeps
                                                // increasing, so the message repeats every 100000
                                                // reads as batch 1, batch 2 and so on.
                                                batch ++;
                                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}",batch));
                                                countCheck = 0;
                                            }
                                        }
                                        //  slightly different, the field may have a value but it just might be a bad date intentionally
                                        foreach (var item in fieldsForDateChecks)
                                        {
                                            // Null dates are skipped. Only dates with a year
                                            // before 1899 go on to the inner tests; a date in 1899
                                            // or later passes without any report.
                                            if (!dataReader.IsDBNull(item.Key) && dataReader.GetDateTime(item.Key).Year < 1899)
                                            {
                                                DateTime invalidDate = dataReader.GetDateTime(item.Key);
                                                // There are two levels of report. Years before 1753
                                                // are errors and years 1753 to 1898 are warnings.
                                                // For example, 15/06/1700 is logged as an error,
                                                // 01/01/1850 as a warning, and 01/01/1899 is not
                                                // reported at all.
                                                if (invalidDate.Year < 1753)
                                                {
                                                    // Both date reports always pass true as the last
                                                    // argument and leave isFirst unchanged, unlike the
                                                    // numeric, missing-value and range reports.
                                                    HealthCheckerFeedback.LogTableError("csplit", dataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("csplit", dataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                                }
                                            }
                                        }
                                        // A row is provisional when the table has a state column
                                        // and that value, as text, is exactly "2". A null state
                                        // converts to an empty string and is not provisional.
                                        // Provisional rows turn the empty-value errors below into
                                        // warnings but do not soften range errors.
                                        bool isProvisional=fieldNames.Contains("state") && dataReader["state"].ToString()=="2";
                                        
                                        // if there are any values that are zero length but the value should not be, report it
                                        foreach (var fieldName in fieldsForMissingChecks)
                                        {
                                            // Fields whose numeric read failed on this row are
                                            // skipped entirely, so one bad value gives one report
                                            // rather than a second failure from GetDecimalSafe.
                                            // Fields whose exception was caught by the general
                                            // handler are not in badNumericFields and are still
                                            // processed.
                                            if (!badNumericFields.Contains(fieldName.Value))
                                            {
                                                // The switch chooses the check by field name. id,
                                                // datecreated, datemodified and state get the
                                                // empty-value test, and each cz_ quantity field gets
                                                // separate minimum and maximum tests; a name without
                                                // a case would be passed over.
                                                switch (fieldName.Value)
                                                {
                                                   case "id":
                                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingRequiredValue))
                                                            {
                                                                // && binds tighter than ||, so the condition reads
                                                                // as null OR (zero AND not pre-migration). A null id
                                                                // is always reported, but an id of 0 is reported
                                                                // only outside a pre-migration check. For example,
                                                                // id 0 during a pre-migration check passes, while a
                                                                // null id during one is still reported.
                                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDecimalSafe(fieldName.Key) == 0 && IsPreMigrationHealthCheck==false)
                                                                {
                                                                // The same message is logged as a warning for
                                                                // provisional rows and as an error for all other
                                                                // rows; isFirst is cleared in either case.
                                                                if (isProvisional) {
                                                                    HealthCheckerFeedback.LogTableWarning("csplit", dataReader, "Field 'csplit.id' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                }
                                                                 else {
                                                                     HealthCheckerFeedback.LogTableError("csplit", dataReader, "Field 'csplit.id' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                 }
                                                                    
                                                                    isFirst = false;
                                                                }
                                                            }
                                                            break;
                                                        case "datecreated":
                                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingRequiredValue))
                                                            {
                                                                // A date counts as empty when it is null or equals
                                                                // VariantBlankDate. Any other date, however old,
                                                                // passes this test and is left to the date checks
                                                                // above.
                                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                                {
                                                                if (isProvisional) {
                                                                    HealthCheckerFeedback.LogTableWarning("csplit", dataReader, "Field 'csplit.datecreated' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                }
                                                                 else {
                                                                     HealthCheckerFeedback.LogTableError("csplit", dataReader, "Field 'csplit.datecreated' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                 }
                                                                    
                                                                    isFirst = false;
                                                                }
                                                            }
                                                            break;
                                                        case "datemodified":
                                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingRequiredValue))
                                                            {
                                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                                {
                                                                if (isProvisional) {
                                                                    HealthCheckerFeedback.LogTableWarning("csplit", dataReader, "Field 'csplit.datemodified' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                }
                                                                 else {
                                                                     HealthCheckerFeedback.LogTableError("csplit", dataReader, "Field 'csplit.datemodified' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                 }
                                                                    
                                                                    isFirst = false;
                                                                }
                                                            }
                                                            break;
                                                        case "state":
                                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingRequiredValue))
                                                            {
                                                                // state is read as a 16-bit integer, and a null or 0
                                                                // value is reported as empty.
                                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetInt16Safe(fieldName.Key) == 0)
                                                                {
                                                                if (isProvisional) {
                                                                    HealthCheckerFeedback.LogTableWarning("csplit", dataReader, "Field 'csplit.state' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                }
                                                                 else {
                                                                     HealthCheckerFeedback.LogTableError("csplit", dataReader, "Field 'csplit.state' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                                 }
                                                                    
                                                                    isFirst = false;
                                                                }
                                                            }
                                                            break;
                                                        case "cz_split":
                                                // Range checks apply only to values that are neither
                                                // null nor zero. For cz_split the limits are -999
                                                // and 9999; for example, -1000 lies below the
                                                // minimum and 10000 lies above the maximum.
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        // numericValue feeds the != 0 filter and the message
                                                        // text. The comparison itself is made by
                                                        // FieldValueIsLess, using the column ordinal and the
                                                        // limit.
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            // The minimum and maximum are tested in separate
                                                            // blocks, each under its own rule, so with
                                                            // RangeMinimum off only the upper limit is checked.
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_split' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                // The maximum block repeats the null test and reads
                                                // the value again instead of reusing the minimum
                                                // block's variable, because each block is scoped
                                                // under its own rule and either may run alone.
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(9999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            // The limit in this message is literal text, so it
                                                            // has to be changed together with maximumValue if
                                                            // the limit changes.
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_split' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_qty allows -99999999 to 999999999: the minimum
                                                        // has eight nines and the maximum has nine. For
                                                        // example, -100000000 is below the minimum, while
                                                        // 100000000 is within the maximum.
                                                        case "cz_qty":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                // The cz_qty maximum is 999999999; a value of
                                                // 1000000000 exceeds it and is reported.
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_qtyiss uses the same limits as cz_qty, as do
                                                        // cz_qtyret, cz_discard, cz_retdsrd, cz_takeqty and
                                                        // cz_takeadj below.
                                                        case "cz_qtyiss":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_qtyiss' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_qtyiss' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_qtyret shares the cz_qty limits. As with every
                                                        // cz_ field, a null value is skipped by both tests
                                                        // and never reported, because emptiness is not
                                                        // checked for these fields.
                                                        case "cz_qtyret":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_qtyret' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_qtyret' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_crline has narrower limits of -999999 and
                                                        // 9999999; for example, 10000000 is over the maximum
                                                        // and -1000000 is under the minimum.
                                                        case "cz_crline":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_crline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(9999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_discard uses the -99999999 to 999999999 limits,
                                                        // so a negative value such as -5 is within range.
                                                        case "cz_discard":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_discard' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_discard' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_retdsrd is tested the same way. DoCheckRule is
                                                        // called for both range rules on every row and
                                                        // field, not once per table.
                                                        case "cz_retdsrd":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_retdsrd' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_retdsrd' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // With limits of -99999999 and 999999999, a
                                                        // cz_takeqty of -123456789 falls below the minimum.
                                                        case "cz_takeqty":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_takeqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_takeqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                        // cz_takeadj ends the switch with the cz_qty limits;
                                                        // for example, 500000000 is within range because it
                                                        // is below 999999999.
                                                        case "cz_takeadj":
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal minimumValue = new decimal(-99999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsLess(fieldName.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_takeadj' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                                {
                                                    if (!dataReader.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal numericValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                        decimal maximumValue = new decimal(999999999);
                                                        if (numericValue!=0 && dataReader.FieldValueIsGreater(fieldName.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, string.Format("Field 'csplit.cz_takeadj' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field",numericValue), "id", "Unique ID", isFirst);
                                                            isFirst = false;
                                                        }
                                                    }
                                                }
                                                            break;
                                                }
                                            }
                                        }
                                    }

                                    // The reader is closed once the loop ends, whether it reached
                                    // the last row or stopped because of cancellation.
                                    dataReader.Close();
                                    dataReader = null;
                                }
                                // This uses the same key as the LogStartTime before the query and
                                // is logged even when the reader was null.
                                HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,Summary,Invalid values");
                            }

                            // The duplicate phase depends on the Duplicate rule. Its timing pair
                            // is logged whenever the rule is on, even if the query is skipped
                            // because of cancellation, a pre-migration check or a missing id
                            // column.
                            if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                            {
                                HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,Summary,Duplicates");

                                // test for duplicate primary key/unique keys
                                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                                {
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                    // Grouping by id with HAVING count(*) > 1 returns one row per
                                    // repeated id, not one per record; for example, three records
                                    // sharing id 42 produce a single report. Only id and the count
                                    // are selected, so this reader has no recno column.
                                    OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM csplit GROUP BY id HAVING count(*) > 1", "csplit", "");
                                    if (dataReader != null)
                                    {
                                        int counter = 0;
                                        // This loop does not test ProcessCancelled, and neither do
                                        // the orphan loops, so once started it reads every
                                        // returned group.
                                        while (dataReader.Read())
                                        {
                                            // counter == 0 is true for the first row and again
                                            // after every 100000 rows, because the counter wraps
                                            // to zero; for example, rows 1, 100001 and 200001 pass
                                            // true.
                                            HealthCheckerFeedback.LogTableError("csplit", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                            counter++; 
                                            if (counter == 100000) counter = 0;
                                        }
                                        dataReader.Close();
                                        dataReader = null;
                                    }
                                }
                                HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,Summary,Duplicates");
                            }

                            // Each orphan test needs the foreign-key column in csplit and the key
                            // column in the parent table. The parent's columns are read with
                            // GetAllFieldNames first, so a missing parent column skips the join
                            // instead of running it.
                            if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
                            {
                                if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cz_cnref"))
                                {
                                    HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,cname,Orphans");
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                                    string[] childFieldNames = Database.GetAllFieldNames("cname", "csplit");
                                    if (childFieldNames.Contains("cn_ref"))
                                    {
                                        // The left outer join keeps every csplit row and leaves
                                        // the parent columns null where no cname row matches
                                        // cz_cnref; IsNull(parent.cn_ref) keeps only those
                                        // unmatched rows. Rows with an empty cz_cnref are
                                        // excluded, so a blank reference is not reported as an
                                        // orphan. Selecting recno plus child.* gives the same row
                                        // shape as the invalid-values query.
                                        OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM csplit child LEFT OUTER JOIN cname parent on child.cz_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.cz_cnref != \"\") ", "csplit", "");
                                        if (dataReader != null)
                                        {
                                            int counter = 0;
                                            while (dataReader.Read())
                                            {
                                                // Each orphaned csplit row gets its own report, so
                                                // several rows pointing to the same missing cname
                                                // key each produce an error.
                                                HealthCheckerFeedback.LogTableError("csplit", dataReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dataReader["cz_cnref"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
                                                counter++; 
                                                if (counter == 100000) counter = 0;
                                            }
                                            dataReader.Close();
                                            dataReader = null;
                                        }
                                    }
                                    // The end time is logged whenever this branch started, even if
                                    // cname lacked cn_ref and no query ran.
                                    HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,cname,Orphans");
                                }
        
                                // Cancellation is tested again here, so a cancel during the cname
                                // test lets that test finish but stops the cware test from
                                // starting.
                                if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cz_cwref"))
                                {
                                    HealthCheckerFeedback.LogStartTime("DHC.Table.csplit,cware,Orphans");
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                                    string[] childFieldNames = Database.GetAllFieldNames("cware", "csplit");
                                    if (childFieldNames.Contains("cw_code"))
                                    {
                                        // Same join pattern as the cname test, matching cz_cwref
                                        // against cware.cw_code and excluding blank cz_cwref
                                        // values.
                                        OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM csplit child LEFT OUTER JOIN cware parent on child.cz_cwref == parent.cw_code where IsNull(parent.cw_code) and (child.cz_cwref != \"\") ", "csplit", "");
                                        if (dataReader != null)
                                        {
                                            int counter = 0;
                                            while (dataReader.Read())
                                            {
                                                HealthCheckerFeedback.LogTableError("csplit", dataReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + dataReader["cz_cwref"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
                                                counter++; 
                                                if (counter == 100000) counter = 0;
                                            }
                                            dataReader.Close();
                                            dataReader = null;
                                        }
                                    }
                                    HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,cware,Orphans");
                                }

                                HealthCheckerFeedback.LogEndTime("DHC.Table.csplit,Orphans");
                            }
                
                            
                        }
                    
                    // Runs on every normal path through the method, including when csplit does not
                    // exist, and closes the phase opened at the start.
                    HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
