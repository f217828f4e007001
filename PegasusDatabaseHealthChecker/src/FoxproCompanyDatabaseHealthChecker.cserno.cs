/*
 * Checks the cserno table of a FoxPro company database for bad data and reports each finding as a
 * table error or warning through HealthCheckerFeedback. ValidateTable_cserno reads the table's
 * field names once and builds lists of the columns that are present and need null, date, blank or
 * range checks. It then streams every row through one reader and applies those checks to each row.
 * After that it runs grouped queries to find duplicate keys and left-join queries to find rows
 * whose foreign keys have no parent record. Each phase is gated by DoCheckRule and by which
 * columns exist, and each stops starting new work once the shared cancellation flag is set.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Linq;
    using System.Data.OleDb;
    using System.Collections.Generic;
    using Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Opera3SE.DatabaseHealthChecker.Feedback;
    using Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /* Stock Serial Numbers - Current Qty */

        void ValidateTable_cserno()
        {
            // The phase is opened here and closed at the end of the method whether or not the
            // table exists, so every call logs a matching start and end.
            HealthCheckerFeedback.LogPhaseStart("Table cserno", "cserno", "Stock Serial Numbers");

            // When the table is missing, every check below is skipped and only the phase start and
            // end are logged.
            if (Database.DoesTableExist("cserno"))
            {
                // 1--- Get all field list
                string[] fieldNames = Database.GetAllFieldNames("cserno", "");

                // 2--- Get all non-nullable fields
                List<string> nonNullableFieldNames = new List<string>();
                // Fields in this list are read by name once per row in step 6. A read that throws
                // is logged and the scan carries on.
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotNull) && fieldNames.Contains("id")) nonNullableFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotNull) && fieldNames.Contains("ce_cgline")) nonNullableFieldNames.Add("ce_cgline");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotNull) && fieldNames.Contains("ce_crline")) nonNullableFieldNames.Add("ce_crline");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotNull) && fieldNames.Contains("ce_cost")) nonNullableFieldNames.Add("ce_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueNotNull) && fieldNames.Contains("ce_lc")) nonNullableFieldNames.Add("ce_lc");

                // 3--- Get all date field orginal index details
                List<KeyValuePair<int, string>> dateFieldNamesAndOriginalIndex = new List<KeyValuePair<int, string>>();
                // The key is the reader ordinal, not the index in the field list. The scan query
                // puts RecNo() at column 0 ahead of *, so every table column sits one place to the
                // right. For example, if datecreated is at index 3 of fieldNames, the reader reads
                // it at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsDate) && fieldNames.Contains("datecreated")) dateFieldNamesAndOriginalIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsDate) && fieldNames.Contains("datemodified")) dateFieldNamesAndOriginalIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsDate) && fieldNames.Contains("ce_takedte")) dateFieldNamesAndOriginalIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ce_takedte") + 1, "ce_takedte"));

                // 4--- Get non-blank fields
                List<KeyValuePair<int, string>> nonBlankOrNonZeroFieldNamesAndIndex = new List<KeyValuePair<int, string>>();
                // Unlike steps 2 and 3, these entries are added without a rule check. Each case in
                // step 8 tests its own rule for every row, so a field collected here may end up
                // with blank checks, range checks or none.
                if (fieldNames.Contains("id")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("ce_cgline")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ce_cgline") + 1, "ce_cgline"));
                if (fieldNames.Contains("ce_crline")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ce_crline") + 1, "ce_crline"));
                if (fieldNames.Contains("ce_cost")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ce_cost") + 1, "ce_cost"));
                if (fieldNames.Contains("ce_lc")) nonBlankOrNonZeroFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ce_lc") + 1, "ce_lc"));

                // The full-table scan runs only when at least one list has an entry. The duplicate
                // and orphan checks below run regardless.
                if (nonNullableFieldNames.Count > 0 || dateFieldNamesAndOriginalIndex.Count > 0 || nonBlankOrNonZeroFieldNamesAndIndex.Count > 0)
                {
                    // 5--- We will now check all fields for invalid values and nulls in all fields that were previously assigned to the lists
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two
                    // timing entries pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,Summary,Invalid values");
                    // The ordinals in the date and blank lists depend on recno being the first
                    // column, with the remaining columns following in fieldNames order.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cserno", "cserno", "");
                    // A null reader skips the scan, but the end time is still logged below.
                    if (reader != null)
                    {
                        // This counts field reads across all rows, not rows. With five
                        // non-nullable fields, a batch message appears every 20,000 rows.
                        int fieldValueCount = 0;
                        // All row-level logs in the scan that pass this flag share it. It stays
                        // true until the first of those logs, so only that first entry carries the
                        // summary header.
                        bool firstSummaryRowHeader = true;
                        int progressUpdateCount = 0;
                        string strValue = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // after the current row, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // 6--- We will do a read check on all non-nullable fields. If a value cannot be read, the field is
                            //      logged as an error and excluded from the blank value checks for this row.
                            List<string> fieldNamesWithSafeCastIssue = new List<string>();
                            // Reading each value as a string forces the provider to convert it,
                            // which exposes values it cannot represent.
                            foreach (string fieldName in nonNullableFieldNames)
                            {
                                // strValue is used only to force the read; its content is never
                                // checked.
                                try { strValue = reader[fieldName].ToString(); }
                                catch (InvalidOperationException IOE)
                                {
                                    // The message prefix separates the provider's decimal overflow
                                    // from other invalid-operation failures, so the log can name
                                    // the likely cause.
                                    if (IOE.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cserno", reader, "Cannot read value from 'cserno." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("cserno", reader, "Cannot read value from 'cserno." + fieldName + "'. Reason: " + IOE.Message + ".", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                    // Only this branch marks the field. A field that fails with
                                    // any other exception type is logged but still goes through
                                    // step 8 for this row.
                                    fieldNamesWithSafeCastIssue.Add(fieldName);
                                    firstSummaryRowHeader = false;
                                }
                                catch (Exception EX)
                                {
                                    HealthCheckerFeedback.LogTableError("cserno", reader, "Cannot read value from 'cserno." + fieldName + "'. Reason: " + EX.Message + ".", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                    firstSummaryRowHeader = false;
                                }
                               
                                // The counter is incremented whether or not the read failed.
                                fieldValueCount++;

                                // Update counter every 100,000 field values
                                if (fieldValueCount == 100000)
                                {
                                    // progressUpdateCount numbers the batches from 1 and is never
                                    // reset, so the nth message reports batch n.
                                    progressUpdateCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressUpdateCount));
                                    fieldValueCount = 0;
                                }
                            }

                            // 7--- Check date format
                            foreach (KeyValuePair<int, string> KVP in dateFieldNamesAndOriginalIndex)
                            {
                                // Null dates are left to step 8, which reports them as empty.
                                if (!reader.IsDBNull(KVP.Key))
                                {
                                    // A date in 1899 or later passes. Years from 1753 to 1898 give
                                    // a warning, and years before 1753 give an error. For example,
                                    // 15/06/1700 is an error and 15/06/1850 is a warning.
                                    if (reader.GetDateTime(KVP.Key).Year < 1899)
                                    {
                                        DateTime v = reader.GetDateTime(KVP.Key);
                                        // These two logs pass true for the header flag directly
                                        // instead of using firstSummaryRowHeader. They also
                                        // identify the row by id rather than by stock reference
                                        // and serial number.
                                        if (v.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cserno", reader, "Invalid date '" + v.ToString("dd/MM/yyyy") + "' in field '" + KVP.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cserno", reader, "Suspect date '" + v.ToString("dd/MM/yyyy") + "' in field '" + KVP.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // 8--- Check for blank values
                            bool warningOnly = ((fieldNames.Contains("state")) && (reader["state"].ToString() == "2"));
                            // warningOnly, set just above when the table has a state column whose
                            // value reads as "2", turns the blank-value errors below into
                            // warnings. The range checks ignore it.
                            foreach (KeyValuePair<int, string> KVP in nonBlankOrNonZeroFieldNamesAndIndex)
                            {
                                // A field whose read failed with an InvalidOperationException in
                                // step 6 is skipped for this row, because reading it again would
                                // throw.
                                if (!fieldNamesWithSafeCastIssue.Contains(KVP.Value))
                                {
                                    // The case labels must match the names added in step 4
                                    // exactly. A name collected there with no matching case would
                                    // be carried through every row but never checked.
                                    switch (KVP.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotBlankOrZero))
                                            {
                                                // During a pre-migration check a zero id is
                                                // accepted, but a null id is still reported. For
                                                // example, id 0 is logged on a normal check and
                                                // passes on a pre-migration check.
                                                if (reader.IsDBNull(KVP.Key) || (reader.GetDecimalSafe(KVP.Key) == 0 && !IsPreMigrationHealthCheck))
                                                { 
                                                    // Whether this is a warning or an error depends only
                                                    // on the row's state value, not on which field is
                                                    // empty.
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("cserno", reader, "Field 'cserno.id' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, "Field 'cserno.id' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);

                                                    firstSummaryRowHeader = false;
                                                }
                                            }
                                            // Each case ends with break, and the rule is tested
                                            // once per field per row rather than once for the
                                            // table.
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotBlankOrZero))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as null. The test is exact DateTime equality,
                                                // so a value that differs by any amount counts as
                                                // filled.
                                                if (reader.IsDBNull(KVP.Key) || reader.GetDateTime(KVP.Key) == VariantBlankDate) 
                                                {
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("cserno", reader, "Field 'cserno.datecreated' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, "Field 'cserno.datecreated' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);

                                                    firstSummaryRowHeader = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotBlankOrZero))
                                            {
                                                // The same rule applies as for datecreated, with the
                                                // same exact comparison against VariantBlankDate.
                                                if (reader.IsDBNull(KVP.Key) || reader.GetDateTime(KVP.Key) == VariantBlankDate) 
                                                {
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("cserno", reader, "Field 'cserno.datemodified' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, "Field 'cserno.datemodified' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                    
                                                    firstSummaryRowHeader = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotBlankOrZero))
                                            {
                                                // For state, zero counts as empty, so a row with
                                                // state 0 is reported here as well as a null one.
                                                if (reader.IsDBNull(KVP.Key) || reader.GetInt16Safe(KVP.Key) == 0) 
                                                {
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("cserno", reader, "Field 'cserno.state' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, "Field 'cserno.state' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                    
                                                    firstSummaryRowHeader = false;
                                                }
                                            }
                                            break;

                                        case "ce_cgline":
                                            // Zero is never range-checked because of the v != 0
                                            // test, so a zero line number passes both bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMinimum))
                                            { 
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal minValue = -999999;
                                                    // v supplies the zero test and the message text. The
                                                    // bound test itself is done by FieldValueIsLess on
                                                    // the raw field.
                                                    if (v != 0 && reader.FieldValueIsLess(KVP.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, string.Format("Field 'cserno.ce_cgline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            // The minimum and maximum are separate rules, so
                                            // either bound can be enabled on its own. The field is
                                            // read again for each bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMaximum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    // For ce_cgline and ce_crline the band runs from
                                                    // -999999 to 9999999, as written in the messages.
                                                    // The maximum has one more digit than the minimum.
                                                    decimal maxValue = 9999999;
                                                    if (v != 0 && reader.FieldValueIsGreater(KVP.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, string.Format("Field 'cserno.ce_cgline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ce_crline":
                                            // ce_crline uses the same bounds and the same error
                                            // logging as ce_cgline.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMinimum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal minValue = -999999;
                                                    if (v != 0 && reader.FieldValueIsLess(KVP.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, string.Format("Field 'cserno.ce_crline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMaximum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal maxValue = 9999999;
                                                    if (v != 0 && reader.FieldValueIsGreater(KVP.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, string.Format("Field 'cserno.ce_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ce_cost":
                                            // ce_cost uses a wider band, from -99999999 to
                                            // 999999999, and out-of-range values are still logged
                                            // as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMinimum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal minValue = -99999999;
                                                    if (v != 0 && reader.FieldValueIsLess(KVP.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, string.Format("Field 'cserno.ce_cost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMaximum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal maxValue = 999999999;
                                                    if (v != 0 && reader.FieldValueIsGreater(KVP.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cserno", reader, string.Format("Field 'cserno.ce_cost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ce_lc":
                                            // ce_lc uses the widest band, from -99999999999 to
                                            // 999999999999. Out-of-range values are logged as
                                            // warnings, not errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMinimum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal minValue = -99999999999;
                                                    if (v != 0 && reader.FieldValueIsLess(KVP.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cserno", reader, string.Format("Field 'cserno.ce_lc' value '{0}' is less than the expected minimum value '-99999999999' for this field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMaximum))
                                            {
                                                if (!reader.IsDBNull(KVP.Key))
                                                {
                                                    Decimal v = reader.GetDecimalSafe(KVP.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (v != 0 && reader.FieldValueIsGreater(KVP.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cserno", reader, string.Format("Field 'cserno.ce_lc' value '{0}' is greater than the expected maximum value '999999999999' for this field", v), "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstSummaryRowHeader);
                                                        firstSummaryRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it reached the last row
                        // or was cancelled.
                        reader.Close();
                        reader = null;
                    }
                    // The end time is logged even when the reader was null or the scan was
                    // cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,Summary,Invalid values");
                }

                // 9--- Check for duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateIgnoringBlanks))
                {
                    // The start time is logged even if both queries below are skipped, so the
                    // start and end entries always pair.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,Summary,Duplicates");

                    // ce_cnref and ce_cusref are checked together as one composite key, so both
                    // columns must exist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ce_cnref") && fieldNames.Contains("ce_cusref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one key pair that occurs more than once. The log
                        // shows the pair, not the count.
                        OleDbDataReader reader = Database.GetDataReader("SELECT ce_cnref, ce_cusref, count(*) FROM cserno GROUP BY ce_cnref, ce_cusref HAVING count(*) > 1", "cserno", "");
                        if (reader != null)
                        {
                            int progressUpdateCount = 0;
                            while (reader.Read())
                            {
                                // The header flag is true for the first group and again after the
                                // counter wraps. For example, it is true for the 1st and the
                                // 100,001st group.
                                HealthCheckerFeedback.LogTableError("cserno", reader, "Duplicate values '" + reader.GetExpression("ce_cnref|ce_cusref") + "' found in 'ce_cnref|ce_cusref'. This should be unique.", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", (progressUpdateCount == 0));
                                progressUpdateCount++;

                                // Nothing else uses this counter. Resetting it only controls when
                                // the header flag is passed as true.
                                if (progressUpdateCount == 100000) progressUpdateCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // This check is skipped on pre-migration checks, in line with step 8, which
                    // also tolerates a zero id then.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id")) // Can be null on pre migration
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // This runs as a separate query from the composite-key check, so the same
                        // row can be reported under both.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM cserno GROUP BY id HAVING count(*) > 1", "cserno", "");
                        if (reader != null)
                        {
                            int progressUpdateCount = 0;

                            while (reader.Read())
                            {
                                // The header flag follows the same wrap rule as the composite-key
                                // check above.
                                HealthCheckerFeedback.LogTableError("cserno", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (progressUpdateCount == 0));
                                progressUpdateCount++;

                                if (progressUpdateCount == 100000) progressUpdateCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,Summary,Duplicates");
                }

                // 10--- Check orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // cash_to_name_link_indx, ce_cnref -> cname/cn_ref
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ce_cnref"))
                    {
                        // Each foreign key is timed under its own parent-table key, so each orphan
                        // check has its own start and end pair.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,cname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are checked before querying. If cname lacks cn_ref,
                        // the orphan query is skipped but the end time is still logged.
                        string[] parentFieldNames = Database.GetAllFieldNames("cname", "cserno");
                        if (parentFieldNames.Contains("cn_ref"))
                        {
                            // The left join leaves parent.cn_ref null when no cname row matches,
                            // so the IsNull filter keeps only unmatched children. Children with a
                            // blank ce_cnref are excluded because they point at nothing.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cserno child LEFT OUTER JOIN cname parent on child.ce_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ce_cnref != \"\") ", "cserno", "");
                            if (reader != null)
                            {
                                int progressUpdateCount = 0;

                                while (reader.Read())
                                {
                                    // Each orphan is logged as its own entry, keyed by stock
                                    // reference and serial number, with the unmatched foreign key
                                    // in the message.
                                    HealthCheckerFeedback.LogTableError("cserno", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["ce_cnref"].ToKeyDisplayText() + "'", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", (progressUpdateCount == 0));
                                    progressUpdateCount++;

                                    if (progressUpdateCount == 100000) progressUpdateCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,cname,Orphans");
                    }

                    // cash_to_allocated_to_link_indx, ce_chref, ce_cgline -> cgline/ci_chref, ci_line
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ce_chref") && fieldNames.Contains("ce_cgline"))
                    {
                        // ce_chref and ce_cgline together form a two-part foreign key into cgline,
                        // so both child columns must exist before the query is built.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,cgline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFieldNames = Database.GetAllFieldNames("cgline", "cserno");
                        // Both parent key columns are required. Without either one, the join
                        // cannot be formed and the query is skipped.
                        if (parentFieldNames.Contains("ci_chref") && parentFieldNames.Contains("ci_line"))
                        {
                            // A child matches only when both ce_chref and ce_cgline equal the
                            // parent's ci_chref and ci_line. An unmatched child is reported if at
                            // least one key part is set. For example, a blank ce_chref with
                            // ce_cgline 5 is still reported when no parent matches.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cserno child LEFT OUTER JOIN cgline parent on child.ce_chref == parent.ci_chref and child.ce_cgline == parent.ci_line where IsNull(parent.ci_chref) and (child.ce_chref != \"\" or child.ce_cgline != 0) ", "cserno", "");
                            if (reader != null)
                            {
                                int progressUpdateCount = 0;

                                while (reader.Read())
                                {
                                    // Both key parts are shown in the message, joined by a bar in
                                    // the same order as the join.
                                    HealthCheckerFeedback.LogTableError("cserno", reader, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + reader["ce_chref"].ToKeyDisplayText() + "|" + reader["ce_cgline"].ToKeyDisplayText() + "'", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", (progressUpdateCount == 0));
                                    progressUpdateCount++;

                                    if (progressUpdateCount == 100000) progressUpdateCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,cgline,Orphans");
                    }

                    // This is logged whenever the referential rule is enabled, after both orphan
                    // checks, even when neither check ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,Orphans");
                }
            }

            // This closes the phase opened at the top and runs even when the table was not found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
