/*
 * Checks the rows of the pdealloct table in a Foxpro company database and reports each problem
 * found through HealthCheckerFeedback as an error or a warning. ValidateTable_pdealloct reads the
 * table's field names and builds three lists of columns to examine, depending on which rule types
 * DoCheckRule enables. It then makes one pass over the rows with an OleDb reader, checking that
 * values can be read, that dates are not very old, that key columns are not blank, that codes are
 * recognized and that numbers are within range. Separate queries follow for duplicate ids and for
 * rows whose pg_pfid, pg_trid or pg_aeid matches no row in pdealloch, ptran or aentry. Each stage
 * is wrapped in LogStartTime and LogEndTime calls with matching keys, and the whole method in
 * LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its input comes from members outside this method
        /// (Database, DoCheckRule, IsPreMigrationHealthCheck, VariantBlankDate), and its only
        /// output is what it logs through HealthCheckerFeedback. If the table is absent, nothing is
        /// logged between the phase start and the phase end.
        /// </summary>
        private void ValidateTable_pdealloct()
        {
            // Every query and every timing key below is built from this name. The keys take the
            // form "DHC.Table.pdealloct,Summary,Invalid values", so renaming the table also
            // changes every key logged for it.
            string tableName = "pdealloct";
            // Only passed to LogPhaseStart, together with the table name, to label the phase.
            string tableDescription = "Rectfd Alloc. Trans.";

            // The phase opened here is closed by the LogPhaseEnd at the end of the method. That
            // call sits outside the existence check, so the pair is always balanced, even when the
            // table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table " + tableName, tableName, tableDescription);

            // When the table is absent, every check is skipped, and the phase is opened and closed
            // with nothing in between.
            if (Database.DoesTableExist(tableName))
            {
                // Every later check is gated on this array. Columns that do not exist in this
                // database are left out without any error. LINQ Contains on a string array uses
                // ordinal, case-sensitive equality, so names must match exactly as
                // GetAllFieldNames returns them.
                string[] fields = Database.GetAllFieldNames(tableName, "");

                #region Non-Nullable fields

                // Columns whose value is read as text once per row, only to prove the provider can
                // convert it. If the read throws InvalidOperationException, the column is marked
                // invalid for that row, and the blank, code and range checks below then skip it
                // for that row.
                List<string> nonNullableCharFields = new List<string>();

                // Each column is added only when the NonNullableField rule is on and the column
                // exists. With the rule off, the list stays empty and the readability pass does
                // nothing. The rule is looked up again for each of the 18 columns, and every
                // lookup asks about the same rule type.
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("id")) nonNullableCharFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_source")) nonNullableCharFields.Add("pg_source");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_aeval1")) nonNullableCharFields.Add("pg_aeval1");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_aeval2")) nonNullableCharFields.Add("pg_aeval2");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_aeid")) nonNullableCharFields.Add("pg_aeid");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_trvalue")) nonNullableCharFields.Add("pg_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_vatval")) nonNullableCharFields.Add("pg_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_trbal1")) nonNullableCharFields.Add("pg_trbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_trbal2")) nonNullableCharFields.Add("pg_trbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_fcrate")) nonNullableCharFields.Add("pg_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_fcdec")) nonNullableCharFields.Add("pg_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_fcval")) nonNullableCharFields.Add("pg_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_fcbal1")) nonNullableCharFields.Add("pg_fcbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_fcbal2")) nonNullableCharFields.Add("pg_fcbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_nkbal1")) nonNullableCharFields.Add("pg_nkbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_nkbal2")) nonNullableCharFields.Add("pg_nkbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_trid")) nonNullableCharFields.Add("pg_trid");
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableField) && fields.Contains("pg_pfid")) nonNullableCharFields.Add("pg_pfid");
                

                #endregion

                #region Non-Nullable date fields

                // Pairs a reader ordinal with a column name, for the very-old-date check. The
                // ordinal is the column's position in fields plus one, because the row query puts
                // RecNo() as recno ahead of all table columns, so table columns sit one place to
                // the right.
                List<KeyValuePair<int, string>> nonNullableDateFields = new List<KeyValuePair<int, string>>();

                // Worked example: if GetArrayIndex reports datecreated at position 3 of fields,
                // the pair stored is (4, "datecreated"). Ordinal 4 then addresses datecreated in
                // the reader, whose column 0 is recno. All three date columns are gated on the
                // InvalidDateValues rule.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fields.Contains("datecreated")) nonNullableDateFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datecreated") + 1), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fields.Contains("datemodified")) nonNullableDateFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datemodified") + 1), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && fields.Contains("pg_trdate")) nonNullableDateFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_trdate") + 1), "pg_trdate"));

                #endregion

                #region Fields to check for empty values

                // Unlike the two lists above, this list is not gated on any rule. Each case in the
                // per-row switch checks its own rule (NonBlankField, InvalidCodeValues,
                // LessThanMinimum or GreaterThanMaximum). As a result, the row pass below runs
                // whenever any listed column exists, even if every one of those rules is off.
                List<KeyValuePair<int, string>> nonBlankFields = new List<KeyValuePair<int, string>>();

                // The order of adding sets the order in which each row's checks run. That order
                // decides which issue in a row is logged first, while firstRow is still true.
                if (fields.Contains("id")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("id") + 1), "id"));

                if (fields.Contains("datecreated")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datecreated") + 1), "datecreated"));

                if (fields.Contains("datemodified")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datemodified") + 1), "datemodified"));

                // state is checked for blankness like the other columns. It is also read by name
                // once per row to decide whether blank-value findings on id, dates and state are
                // downgraded to warnings.
                if (fields.Contains("state")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("state") + 1), "state"));

                if (fields.Contains("pg_source")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_source") + 1), "pg_source"));

                // pg_trtype is only tested against its code list. It is not in the readability
                // list, so it can never be excluded through invalidFields.
                if (fields.Contains("pg_trtype")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_trtype") + 1), "pg_trtype"));

                if (fields.Contains("pg_aeval1")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_aeval1") + 1), "pg_aeval1"));

                if (fields.Contains("pg_aeval2")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_aeval2") + 1), "pg_aeval2"));

                if (fields.Contains("pg_trvalue")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_trvalue") + 1), "pg_trvalue"));

                if (fields.Contains("pg_vatval")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_vatval") + 1), "pg_vatval"));

                if (fields.Contains("pg_trbal1")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_trbal1") + 1), "pg_trbal1"));

                if (fields.Contains("pg_trbal2")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_trbal2") + 1), "pg_trbal2"));

                if (fields.Contains("pg_fcrate")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_fcrate") + 1), "pg_fcrate"));

                if (fields.Contains("pg_fcdec")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_fcdec") + 1), "pg_fcdec"));

                if (fields.Contains("pg_fcval")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_fcval") + 1), "pg_fcval"));

                if (fields.Contains("pg_fcbal1")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_fcbal1") + 1), "pg_fcbal1"));

                if (fields.Contains("pg_fcbal2")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_fcbal2") + 1), "pg_fcbal2"));

                // pg_advance is only tested against its code list, where an empty string is
                // accepted. Like pg_trtype, it is outside the readability list.
                if (fields.Contains("pg_advance")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_advance") + 1), "pg_advance"));

                if (fields.Contains("pg_nkbal1")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_nkbal1") + 1), "pg_nkbal1"));

                if (fields.Contains("pg_nkbal2")) nonBlankFields.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("pg_nkbal2") + 1), "pg_nkbal2"));

                #endregion

                // Skips the full table scan when no list has anything to check, which happens when
                // none of the listed columns exist. The timing pair for invalid values is only
                // logged when the scan runs.
                if (nonNullableCharFields.Count > 0 || nonNullableDateFields.Count > 0 || nonBlankFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values"); // Reporting

                    // Paired with the LogEndTime after the scan through the identical key string.
                    // Both keys must change together, or the timing entries will no longer match.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",Summary" + ",Invalid values");
                    // Returns the Foxpro record number as recno, followed by every table column.
                    // That column order is what the +1 ordinals above rely on. If GetDataReader
                    // returns null, the row checks are skipped, but the end time is still logged.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM " + tableName, tableName, "");
                    if (dataReader != null)
                    {
                        // count counts individual field reads in the readability loop, not rows.
                        // It resets at 100000, and each reset raises batch and logs a progress
                        // message.
                        int count = 0;
                        // Passed as the last argument of each table error or warning from the
                        // readability and blank checks. It turns false after the first such issue
                        // and stays false for the rest of the scan, so only the first logged issue
                        // carries true.
                        bool firstRow = true;
                        int batch = 0;
                        // Receives each readability read. Only the act of reading matters, because
                        // a failed conversion is what the catch blocks report.
                        string currentValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the scan
                        // before it advances to the next row. Rows already read keep their logged
                        // issues.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Created fresh for each row, so a column that failed to read in one
                            // row is still checked normally in the next.
                            List<string> invalidFields = new List<string>();

                            #region Check non-nullable

                            // Reads by column name, not by ordinal, so the recno offset does not
                            // apply in this loop.
                            foreach (string attrib in nonNullableCharFields)
                            {
                                try
                                {
                                    // ToString on the indexer result forces the provider to
                                    // materialize the value. A value it cannot convert throws
                                    // here, before any other check touches the field.
                                    currentValue = dataReader[attrib].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion failure is recognized by
                                    // the start of its message text and reported with a plain
                                    // explanation of an oversized value. Any other
                                    // InvalidOperationException is reported with its own message.
                                    // If the provider's wording differs, these failures fall to
                                    // the generic text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Cannot read value from '" + tableName + "." + attrib + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Deallocation Line ID", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Cannot read value from '" + tableName + "." + attrib + "'. Reason: " + ex.Message + ".", "id", "Deallocation Line ID", firstRow);

                                    // Marks the column invalid for this row. The blank, code and
                                    // range checks below would otherwise read it again and throw
                                    // the same conversion failure outside any try block.
                                    invalidFields.Add(attrib);
                                    // After the first logged issue, every later table issue in
                                    // this scan is passed false.
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are logged,
                                    // but the column is not added to invalidFields. The blank and
                                    // range checks still run on it for this row.
                                    HealthCheckerFeedback.LogTableError(tableName, dataReader, "Cannot read value from '" + tableName + "." + attrib + "'. Reason: " + ex.Message + ".", "id", "Deallocation Line ID", firstRow);

                                    firstRow = false;
                                }


                                // Advances once per field read, so progress depends on the number
                                // of readability columns. With all 18 present, the first batch
                                // message comes during row 5556, because 18 × 5555 = 99990 and ten
                                // more reads reach 100000. With the NonNullableField rule off,
                                // this never advances and no batch messages appear.
                                count++;
                                // The test is for equality, and count goes back to zero right
                                // after, so the message repeats every 100000 reads: batch 1, batch
                                // 2 and so on.
                                if (count == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch)); // Reporting
                                    count = 0;
                                }
                            }

                            #endregion

                            #region Check non-nullable dates

                            // Uses the stored ordinals (recno offset included) rather than names.
                            // An ordinal that pointed at the wrong column would make GetDateTime
                            // read some other field.
                            foreach (KeyValuePair<int, string> attrib in nonNullableDateFields)
                            {
                                // IsDBNull is tested first, because GetDateTime on a DBNull value
                                // throws. Only years before 1899 go further: 1899 itself and every
                                // later year pass without a message.
                                if (!dataReader.IsDBNull(attrib.Key) && dataReader.GetDateTime(attrib.Key).Year < 1899)
                                {
                                    DateTime date = dataReader.GetDateTime(attrib.Key);
                                    // Years before 1753 are logged as errors and years 1753 to
                                    // 1898 as warnings. For example, 1700 gives an error and 1850
                                    // gives a warning. These messages always pass true as the last
                                    // argument and do not clear firstRow.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + attrib.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + attrib.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            #region Non-Blank field check

                            // The row counts as closed only when the state column exists and its
                            // text is exactly "2". Guarding with fields.Contains matters, because
                            // asking OleDbDataReader for a column name it does not have throws
                            // IndexOutOfRangeException.
                            bool isClosedRecord = (fields.Contains("state") && dataReader["state"].ToString() == "2");

                            // Walks the blank-check list in the order it was built. Each case
                            // reads its column through the stored ordinal.
                            foreach (KeyValuePair<int, string> attrib in nonBlankFields)
                            {
                                // Skips columns whose readability read failed with
                                // InvalidOperationException in this row. Reading them again here
                                // would throw unhandled.
                                if (!invalidFields.Contains(attrib.Value))
                                {
                                    // Dispatches on the column name stored in the pair, so each
                                    // case label must match the name used when the pair was added,
                                    // or that column goes unchecked.
                                    switch (attrib.Value)
                                    {
                                        case "id":
                                            // The blank checks for id, datecreated, datemodified
                                            // and state test NonBlankField here, once per row, not
                                            // when building the list.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankField))
                                            {
                                                // && binds tighter than ||, so the test is IsDBNull
                                                // OR (value is 0 AND not pre-migration). A null id
                                                // is always reported. A zero id is reported only
                                                // outside a pre-migration health check.
                                                if (dataReader.IsDBNull(attrib.Key) || dataReader.GetDecimalSafe(attrib.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // On closed rows (state "2"), an empty id is only a
                                                    // warning. On all other rows, it is an error with
                                                    // the same text.
                                                    if (isClosedRecord)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'pdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'pdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        // datecreated is blank when it is DBNull or equals
                                        // VariantBlankDate. Null is tested first, because
                                        // GetDateTime on DBNull throws.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankField))
                                            {
                                                // Comparison is by DateTime equality with
                                                // VariantBlankDate. A date that differs in any
                                                // component, including the time, does not count as
                                                // blank.
                                                if (dataReader.IsDBNull(attrib.Key) || dataReader.GetDateTime(attrib.Key) == VariantBlankDate)
                                                {
                                                    // Same closed-record rule as for id: a warning when
                                                    // state is "2", otherwise an error.
                                                    if (isClosedRecord)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'pdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'pdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        // Same test and the same closed-record rule as
                                        // datecreated, applied to datemodified.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankField))
                                            {
                                                if (dataReader.IsDBNull(attrib.Key) || dataReader.GetDateTime(attrib.Key) == VariantBlankDate)
                                                {
                                                    if (isClosedRecord)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'pdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'pdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        // state is blank when it is DBNull or GetInt16Safe returns
                                        // 0.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonBlankField))
                                            {
                                                // Reads through the stored ordinal here, while
                                                // isClosedRecord reads state by name. Both refer to
                                                // the same column.
                                                if (dataReader.IsDBNull(attrib.Key) || dataReader.GetInt16Safe(attrib.Key) == 0)
                                                {
                                                    if (isClosedRecord)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'pdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'pdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", firstRow);

                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        // pg_source goes through up to three independent checks: a
                                        // code list, a minimum and a maximum. One bad value can
                                        // therefore log more than one issue.
                                        case "pg_source":
                                            // Values other than 1, 2, 3 and 4 give a warning, and
                                            // that includes 0. For example, 5 gives only this
                                            // warning, while 12 gives this warning and also the
                                            // maximum error below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    if (value != 1M && value != 2M && value != 3M && value != 4M)
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field '" + tableName + "." + attrib.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // The minimum is 0, and zero values skip the range
                                            // test. A value of -1 gives an error here, in addition
                                            // to the unrecognized-code warning above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = 0;
                                                    // Both the value != 0 test and FieldValueIsLess
                                                    // apply. The comparison itself is done by
                                                    // FieldValueIsLess on the reader column, not on the
                                                    // local value, which is only used in the message.
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum is 9, and anything above it is logged as
                                            // an error. For example, 10 gives this error and also
                                            // the code warning above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = 9;
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {
                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_trtype is checked against a code list only. There is
                                        // no range check for this text column.
                                        case "pg_trtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    string value = dataReader.GetStringSafe(attrib.Key);
                                                    if (value != "A" && value != "B" && value != "C" && value != "D" && value != "F" && value != "I" && value != "P")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field '" + tableName + "." + attrib.Value + "'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Deallocation Line ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_aeval1 range errors: below -99999999999 or above
                                        // 999999999999. Zero skips both tests. For example,
                                        // -100000000000 is below the minimum and gives an error.
                                        case "pg_aeval1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    // Built from a long literal. The same value is also
                                                    // shown in the message text.
                                                    decimal decimalLimit = new decimal(-99999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // Compared with FieldValueIsGreater on the reader
                                            // column. 1000000000000 exceeds this limit and gives
                                            // an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_aeval2 uses exactly the same limits and error
                                        // severity as pg_aeval1.
                                        case "pg_aeval2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-99999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_trvalue uses a wider range, -999999999999 to
                                        // 9999999999999. A value outside it is a warning
                                        // ("expected" minimum or maximum), not an error.
                                        case "pg_trvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    // For example, -1000000000000 is below this limit
                                                    // and gives a warning.
                                                    decimal decimalLimit = new decimal(-999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the expected minimum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // Above 9999999999999 gives a warning. Zero is
                                            // skipped, like every range test in this switch.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the expected maximum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_vatval uses the same range and warning severity as
                                        // pg_trvalue.
                                        case "pg_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the expected minimum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the expected maximum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_trbal1 uses the same range and warning severity as
                                        // pg_trvalue.
                                        case "pg_trbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the expected minimum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the expected maximum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_trbal2 uses the same range and warning severity as
                                        // pg_trvalue.
                                        case "pg_trbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the expected minimum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the expected maximum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_fcrate uses its own range, -9999999999 to
                                        // 99999999999, and a value outside it is a warning. For
                                        // example, 100000000000 exceeds the maximum and gives a
                                        // warning.
                                        case "pg_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-9999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the expected minimum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(99999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the expected maximum value '" + decimalLimit + "' for this field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_fcdec must lie between 0 and 9, and a value outside
                                        // that is an error. For example, -2 fails the minimum and
                                        // 12 fails the maximum. Zero skips both tests, but it is
                                        // inside the range anyway.
                                        case "pg_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = 0;
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_fcval uses the same limits as pg_aeval1, -99999999999
                                        // to 999999999999, and logs errors, not warnings.
                                        case "pg_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-99999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_fcbal1 uses the same limits and error severity as
                                        // pg_fcval.
                                        case "pg_fcbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-99999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_fcbal2 uses the same limits and error severity as
                                        // pg_fcval.
                                        case "pg_fcbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-99999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_advance is checked against a code list only.
                                        case "pg_advance":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    string value = dataReader.GetStringSafe(attrib.Key);
                                                    // An empty string, N and Y are accepted. Anything
                                                    // else, for example a lower-case "y", gives a
                                                    // warning.
                                                    if (value != "" && value != "N" && value != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field '" + tableName + "." + attrib.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Deallocation Line ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_nkbal1 uses the wider range -999999999999 to
                                        // 9999999999999, like pg_trvalue, but a value outside it
                                        // is an error rather than a warning.
                                        case "pg_nkbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pg_nkbal2 uses the same limits and error severity as
                                        // pg_nkbal1.
                                        case "pg_nkbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(-999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsLess<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is less than the allowed minimum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(attrib.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(attrib.Key);
                                                    decimal decimalLimit = new decimal(9999999999999);
                                                    if (value != 0 && dataReader.FieldValueIsGreater<decimal>(attrib.Key, decimalLimit))
                                                    {                                                        
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field '" + tableName + "." + attrib.Value + "' value '" + value + "' is greater than the allowed maximum value '" + decimalLimit + "' that should be stored in the database field", "id", "Deallocation Line ID", firstRow);                                                        
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }

                        // Closes the reader once the loop ends, whether it ended at the last row
                        // or on cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // Logged whenever the scan was started, even if GetDataReader returned null,
                    // so the invalid-values timing pair stays balanced.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",Summary" + ",Invalid values");
                }

                #region Check for duplicates

                // The duplicate check's timing pair is logged whenever the rule is on, even when
                // cancellation or a pre-migration run skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",Summary" + ",Duplicates");

                    // Duplicate ids are not looked for during a pre-migration health check. That
                    // matches the id blank check, which also ignores zero ids in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates"); // Reporting
                            // Returns one row per id value that occurs more than once, with its
                            // count. Each duplicated id is reported once, however many copies
                            // exist.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM " + tableName + " GROUP BY id HAVING count(*) > 1", tableName, "");
                            if (dataReader != null)
                            {
                                int count = 0;
                                while (dataReader.Read())
                                {
                                    // The last argument is true for the first duplicate and again
                                    // after each reset of count. For example, it is true for
                                    // results 1, 100001 and 200001. This loop does not test for
                                    // cancellation between rows.
                                    HealthCheckerFeedback.LogTableError(tableName, dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Deallocation Line ID", count == 0);
                                    count++;
                                    // Resetting at 100000 is the only thing that makes the
                                    // first-item flag true again. No progress message is logged
                                    // here.
                                    if (count == 100000) count = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",Summary" + ",Duplicates");
                }

                #endregion

                #region Check table relationships

                // Each of the three parent-table checks runs only when its child key column
                // exists, and only if the process has not been cancelled before that check starts.
                if (DoCheckRule(HealthCheckerRuleTypes.Relationships))
                {
                    // pg_pfid is matched against pdealloch.id.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pg_pfid"))
                    {
                        // Each parent table gets its own timing key naming the parent, paired with
                        // a LogEndTime after its query.
                        HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",pdealloch" + ",Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records"); // Reporting
                        // Reads the parent table's field names. The parent check is skipped when
                        // pdealloch has no id column.
                        string[] foreignTable = Database.GetAllFieldNames("pdealloch", tableName);
                        if (foreignTable.Contains("id"))
                        {
                            // The left outer join keeps child rows with no matching parent, and
                            // IsNull(parent.id) selects exactly those. Rows with pg_pfid 0 are
                            // excluded, so zero counts as no link rather than as a missing parent.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM " + tableName + " child LEFT OUTER JOIN pdealloch parent on child.pg_pfid == parent.id where IsNull(parent.id) and (child.pg_pfid != 0) ", tableName, "");
                            if (dataReader != null)
                            {
                                int count = 0;
                                while (dataReader.Read())
                                {
                                    // Reports the unmatched key value from the child row. As in
                                    // the duplicate check, the last argument is true for the first
                                    // result and after each reset of count.
                                    HealthCheckerFeedback.LogTableError(tableName, dataReader, "Referential integrity issue. No matching record can be found in 'pdealloch' for foreign key '" + dataReader["pg_pfid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",pdealloch" + ",Orphans");
                    }
                    // pg_trid is matched against ptran.id, using the same join pattern. A zero
                    // pg_trid is not treated as an orphan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pg_trid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",ptran" + ",Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records"); // Reporting
                        string[] foreignTable = Database.GetAllFieldNames("ptran", tableName);
                        if (foreignTable.Contains("id"))
                        {
                            // Same query shape as the pdealloch check: child rows whose pg_trid is
                            // nonzero and has no ptran row with that id.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM " + tableName + " child LEFT OUTER JOIN ptran parent on child.pg_trid == parent.id where IsNull(parent.id) and (child.pg_trid != 0) ", tableName, "");
                            if (dataReader != null)
                            {
                                int count = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(tableName, dataReader, "Referential integrity issue. No matching record can be found in 'ptran' for foreign key '" + dataReader["pg_trid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",ptran" + ",Orphans");
                    }
                    // pg_aeid is matched against aentry.id in the same way. It is also in the
                    // readability list, but it has no range check in the row pass.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pg_aeid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",aentry" + ",Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records"); // Reporting
                        string[] foreignTable = Database.GetAllFieldNames("aentry", tableName);
                        if (foreignTable.Contains("id"))
                        {
                            // Same query shape again: child rows whose pg_aeid is nonzero and has
                            // no aentry row with that id.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM " + tableName + " child LEFT OUTER JOIN aentry parent on child.pg_aeid == parent.id where IsNull(parent.id) and (child.pg_aeid != 0) ", tableName, "");
                            if (dataReader != null)
                            {
                                int count = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(tableName, dataReader, "Referential integrity issue. No matching record can be found in 'aentry' for foreign key '" + dataReader["pg_aeid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",aentry" + ",Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",Orphans");
                }
                       

                #endregion
            }

            // Closes the phase opened at the start. This runs on every path through the method,
            // including a missing table and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
