/*
 * Scans the doline table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as errors or warnings. Once the table is known to exist, the column list
 * is read once and three work lists are built from it, each gated by column presence and, for two
 * of them, by an enabled rule type. A single pass over SELECT * then test-reads values, screens
 * old dates and applies per-column empty and range rules to every row. Separate queries then
 * report duplicate id values and rows whose keys have no match in related tables, and each stage
 * stops early once the run is cancelled.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every doline check in a fixed order: the value scan, then the duplicate check, then
        /// the orphan checks. Each stage has its own guards. A stage skipped for a missing column
        /// or a disabled rule does not stop the later ones. The phase is opened first and closed
        /// last on every path that returns normally.
        /// </summary>
        private void ValidateTable_doline()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd call at the bottom
            // runs whether or not the table exists, so the phase is closed on normal return.
            HealthCheckerFeedback.LogPhaseStart("Table doline", "doline", "Order Lines"); // DAL_LOC64 NO NEED TO LOCALISE THIS TEXT AS IT IS INTENDED FOR THE SUPERUSER (OPERA A) MS-SQLSERVER DEBUG WINDOW TRACE

            // When doline is absent nothing is read or reported, and the method only opens and
            // closes its phase.
            if (Database.DoesTableExist("doline"))
            {
                // The column list is read once and reused by every guard below. A check aimed at a
                // column the table lacks is skipped instead of failing in SQL or in the reader.
                // The list also supplies, via GetArrayIndex, the ordinals used with the reader.
                string[] fieldNames = Database.GetAllFieldNames("doline");

                // Lists the columns whose values are test-read one by one during the scan, to
                // catch values the data provider cannot turn into a .NET value. A column is added
                // only when NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE is enabled and the column
                // exists. With the rule off, this list stays empty and that part of the scan does
                // nothing.
                List<string> sourceFieldNames_nullableIntegers = new List<string>();
                // Each of these lines repeats the same rule test with a different column name.
                // Adding a column here means it is read by name once for every row of the scan.
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("id"))) sourceFieldNames_nullableIntegers.Add("id");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_dlline"))) sourceFieldNames_nullableIntegers.Add("do_dlline");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_duline"))) sourceFieldNames_nullableIntegers.Add("do_duline");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_dcline"))) sourceFieldNames_nullableIntegers.Add("do_dcline");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_reqqty"))) sourceFieldNames_nullableIntegers.Add("do_reqqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_recqty"))) sourceFieldNames_nullableIntegers.Add("do_recqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_invqty"))) sourceFieldNames_nullableIntegers.Add("do_invqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_price"))) sourceFieldNames_nullableIntegers.Add("do_price");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_value"))) sourceFieldNames_nullableIntegers.Add("do_value");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_discp"))) sourceFieldNames_nullableIntegers.Add("do_discp");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_discv"))) sourceFieldNames_nullableIntegers.Add("do_discv");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_dplace"))) sourceFieldNames_nullableIntegers.Add("do_dplace");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_sorecno"))) sourceFieldNames_nullableIntegers.Add("do_sorecno");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_fundec"))) sourceFieldNames_nullableIntegers.Add("do_fundec");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_jlineid"))) sourceFieldNames_nullableIntegers.Add("do_jlineid");
                if ((DoCheckRule(HealthCheckerRuleTypes.NULLABLE_INTEGER_FIELD_HAS_NULL_VALUE)) && (fieldNames.Contains("do_origlne"))) sourceFieldNames_nullableIntegers.Add("do_origlne");

                // Lists the date columns to screen for very old values, as ordinal and name pairs.
                // The ordinal feeds IsDBNull and GetDateTime, and the name goes into the message
                // text. Entries are added only while INVALID_TIMESTAMP is enabled.
                List<KeyValuePair<int, string>> sourceFieldNames_dateFields = new List<KeyValuePair<int, string>>();
                // The ordinal is the position of the name in fieldNames, and it is then used
                // against the SELECT * reader. This relies on GetAllFieldNames returning the
                // columns in the same order the reader yields them.
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("datecreated"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("datemodified"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("do_reqdat"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_reqdat"), "do_reqdat"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("do_recdat"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_recdat"), "do_recdat"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("do_quodat"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_quodat"), "do_quodat"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("sq_crdate"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("sq_amdate"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if ((DoCheckRule(HealthCheckerRuleTypes.INVALID_TIMESTAMP)) && (fieldNames.Contains("do_origdte"))) sourceFieldNames_dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_origdte"), "do_origdte"));

                // Lists the columns given per-field checks in the switch further down. Unlike the
                // two lists above, this one is filled by column presence alone, and the rule types
                // are tested inside each switch case instead. Disabling a rule therefore leaves
                // the column in this list but turns its case into a no-op.
                List<KeyValuePair<int, string>> sourceFieldNames_others = new List<KeyValuePair<int, string>>();
                // Every name added to this list has a matching case in the switch. A new column
                // added here needs a case as well, or it is walked over with no check.
                if (fieldNames.Contains("id")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("do_dlline")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_dlline"), "do_dlline"));
                if (fieldNames.Contains("do_duline")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_duline"), "do_duline"));
                if (fieldNames.Contains("do_dcline")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_dcline"), "do_dcline"));
                if (fieldNames.Contains("do_account")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_account"), "do_account"));
                if (fieldNames.Contains("do_reqqty")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_reqqty"), "do_reqqty"));
                if (fieldNames.Contains("do_recqty")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_recqty"), "do_recqty"));
                if (fieldNames.Contains("do_invqty")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_invqty"), "do_invqty"));
                if (fieldNames.Contains("do_price")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_price"), "do_price"));
                if (fieldNames.Contains("do_value")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_value"), "do_value"));
                if (fieldNames.Contains("do_discp")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_discp"), "do_discp"));
                if (fieldNames.Contains("do_discv")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_discv"), "do_discv"));
                if (fieldNames.Contains("do_dplace")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_dplace"), "do_dplace"));
                if (fieldNames.Contains("sq_crdate")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (fieldNames.Contains("do_sorecno")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_sorecno"), "do_sorecno"));
                if (fieldNames.Contains("do_fundec")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_fundec"), "do_fundec"));
                if (fieldNames.Contains("do_origlne")) sourceFieldNames_others.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("do_origlne"), "do_origlne"));

                // The full table scan runs when any list has work. The third list fills on column
                // presence alone, so the scan runs whenever doline has any of its listed columns,
                // even if every value rule is disabled.
                if (sourceFieldNames_nullableIntegers.Count > 0 || sourceFieldNames_dateFields.Count > 0 || sourceFieldNames_others.Count > 0)
                {
                    // Reports progress before the scan starts. The timing key opened on the next
                    // line is closed by LogEndTime with the identical string after the reader is
                    // done.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.doline,Summary,Invalid values");
                    // Every column of every row is streamed through this one reader. When
                    // GetDataReader returns null, the row checks are skipped but the end time
                    // below is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [doline]", "doline");
                    if (reader != null)
                    {
                        // Counts reads toward the next batch progress message. It is shared across
                        // rows and is not reset per row.
                        int readRowCount = 0;
                        // Passed as the last argument of the reporting calls in the scan. It
                        // starts true and is set to false after the first issue logged here, and
                        // nothing in the scan sets it back. Only the first issue of the whole scan
                        // passes true, apart from the date checks, which always pass true.
                        bool issueRowHeaderAdded = true;
                        // Counts the completed 100000-read batches and is used only in the
                        // progress message text.
                        int batchCount = 0;
                        // Holds the text from the test read of each nullable-integer column. For
                        // the checks, only whether that read throws matters.
                        string unknownValue = string.Empty;

                        // Cancellation is tested before Read, so a cancel request stops the scan
                        // at the next row boundary after the current row has been fully checked.
                        // An empty table ends the loop at once with nothing logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects the names of columns on this row whose test read raised
                            // InvalidOperationException. The per-field switch skips these, so the
                            // same unreadable value is not read again. A fresh list per row keeps
                            // a failure on one row from hiding the checks on the next.
                            List<string> sourceFieldNames_errors = new List<string>();

                            #region Check Nullable Integer Fields

                            // Test-reads each listed column by name, and the read itself is the
                            // check. A value the provider cannot convert throws here, and the
                            // catch blocks report it against the row's id.
                            foreach (string fieldName in sourceFieldNames_nullableIntegers)
                            {
                                try
                                {
                                    // Indexing the reader by name materializes the value as an
                                    // object. A NULL comes back as DBNull and reads without error,
                                    // so only values that cannot be materialized reach the catch
                                    // blocks.
                                    unknownValue = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException sqlReadError)
                                {
                                    // The message prefix picks the wording. A failure whose text
                                    // starts with the Decimal message gets a hint that the stored
                                    // value is too large for the field. Any other
                                    // InvalidOperationException is reported with its own message
                                    // appended.
                                    if (sqlReadError.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("doline", reader, "Cannot read value from 'doline." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC DONT LOCALISE
                                    else
                                        HealthCheckerFeedback.LogTableError("doline", reader, "Cannot read value from 'doline." + fieldName + "'. Reason: " + sqlReadError.Message + ".", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC DONT LOCALISE

                                    // Recording the column here makes the switch below skip it for
                                    // this row, so its range checks do not try to read the same
                                    // value again.
                                    sourceFieldNames_errors.Add(fieldName);
                                    issueRowHeaderAdded = false;
                                }
                                catch (Exception sqlReadError)
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Cannot read value from 'doline." + fieldName + "'. Reason: " + sqlReadError.Message + ".", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC DONT LOCALISE
                                    issueRowHeaderAdded = false;
                                }

                                // The counter advances once per nullable-integer column read, not
                                // once per row. Example: with 16 columns listed it reaches 100000
                                // after 6250 rows. At that point batchCount becomes 1, the message
                                // reads batch 1 and the counter restarts at zero.
                                readRowCount++;
                                if (readRowCount == 100000)
                                {
                                    batchCount++;
                                    // The message carries only the batch number, which shows how
                                    // far the scan has got without naming any row.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    readRowCount = 0;
                                }
                            }

                            #endregion

                            #region Check Date Fields

                            // Checks each listed date column on the current row. When the list is
                            // empty, for example with INVALID_TIMESTAMP off, this step does
                            // nothing.
                            foreach (KeyValuePair<int, string> fieldName in sourceFieldNames_dateFields)
                            {
                                // IsDBNull is tested first and the && short-circuits, so
                                // GetDateTime is never called on a NULL value. Only years before
                                // 1899 go further. Example: a year of 1899 or later produces
                                // nothing, 1800 gives a suspect-date warning, and 1700 gives an
                                // invalid-date error.
                                if (!reader.IsDBNull(fieldName.Key) && reader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    // The value is read again here, because the GetDateTime call
                                    // in the condition served only the year test.
                                    DateTime dateValue = reader.GetDateTime(fieldName.Key);
                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold. Years below it are reported as errors, and years from
                                    // 1753 to 1898 only as warnings. The date is printed as
                                    // dd/MM/yyyy in the message.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("doline", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true); // DAL_LOC64 GENERIC DONT LOCALISE
                                    else
                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true); // DAL_LOC64 GENERIC DONT LOCALISE
                                }
                            }

                            #endregion

                            #region Check Other Fields

                            // pOnHold is computed once per row, before the switch. It is true only
                            // when the table has a state column and that value, read as text, is
                            // exactly "2". A NULL state reads as an empty string and gives false.
                            // When pOnHold is true, each empty-field finding on the row is logged
                            // as a warning instead of an error, and range findings are unaffected.
                            bool pOnHold = (fieldNames.Contains("state")) && (reader["state"].ToString() == "2");
                            // Walks the remaining columns in the order they were added above, so
                            // findings for a row are reported in that column order.
                            foreach (KeyValuePair<int, string> fieldName in sourceFieldNames_others)
                            {
                                // Columns that failed the test read on this row are left out here.
                                if (!sourceFieldNames_errors.Contains(fieldName.Value))
                                {
                                    // Each case tests the rule types it needs first, so a disabled
                                    // rule makes its case do nothing. Empty-field cases report a
                                    // value that is NULL or a type-specific blank. Range cases
                                    // read the value as a decimal and compare it with fixed
                                    // bounds.
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            // NULL_OR_EMPTY_IN_NOT_NULL_FIELD governs id,
                                            // datecreated, datemodified, state, do_account and
                                            // sq_crdate. All the other cases use the two range
                                            // rules.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NULL_OR_EMPTY_IN_NOT_NULL_FIELD))
                                            {
                                                // && binds tighter than ||, so this reads as NULL,
                                                // or zero while not a pre-migration check. A NULL id
                                                // is reported in every mode, while an id of 0 is
                                                // reported only when IsPreMigrationHealthCheck is
                                                // false.
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetInt32Safe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // The same empty-id finding becomes a warning when
                                                    // pOnHold is set, and an error otherwise.
                                                    if (pOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.id' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    else
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.id' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    issueRowHeaderAdded = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NULL_OR_EMPTY_IN_NOT_NULL_FIELD))
                                            {
                                                // A date counts as empty when it is NULL or equals
                                                // VariantBlankDate, a member inherited from the base
                                                // class. Any other value, however old, is left to
                                                // the date screening above.
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (pOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.datecreated' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    else
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.datecreated' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    issueRowHeaderAdded = false;
                                                }
                                            }
                                            break;
                                        // Uses the same test as datecreated but runs on its own,
                                        // so a row with both columns blank gets two findings.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NULL_OR_EMPTY_IN_NOT_NULL_FIELD))
                                            {
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (pOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.datemodified' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    else
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.datemodified' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    issueRowHeaderAdded = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NULL_OR_EMPTY_IN_NOT_NULL_FIELD))
                                            {
                                                // State is read through GetInt16Safe, and a value of
                                                // 0 counts as empty along with NULL.
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (pOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.state' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    else
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.state' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    issueRowHeaderAdded = false;
                                                }
                                            }
                                            break;
                                        // do_dlline, do_duline, do_dcline, do_sorecno and
                                        // do_origlne share the bounds -999999 to 9999999. Each
                                        // bound is written twice, once as a literal and once in
                                        // the message text, so changing a range means editing
                                        // both.
                                        case "do_dlline":
                                            // Every range case follows the same pattern. It skips
                                            // NULL, reads the value as a decimal, and reports only
                                            // a non-zero value outside the bound. The comparison
                                            // is done by FieldValueIsLess or FieldValueIsGreater
                                            // on the reader column, while inValue serves the zero
                                            // test and the message text.
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    // Example for this column: -1000000 lies below
                                                    // -999999 and is reported as an error. A value of 0
                                                    // is never reported, whatever the bounds.
                                                    Decimal minimumValue = -999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_dlline' value '" + inValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            // The upper bound has its own rule and is tested
                                            // separately, so either rule can be switched off
                                            // without affecting the other. A single value can trip
                                            // at most one of the two.
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    // The value is read again for this rule, because the
                                                    // copy in the lower-bound block is scoped to that
                                                    // block.
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    // Example: 10000000 lies above 9999999 and is
                                                    // reported as an error.
                                                    Decimal maximumValue = 9999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_dlline' value '" + inValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_dlline, -999999 to 9999999,
                                        // and zero is exempt.
                                        case "do_duline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_duline' value '" + inValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 9999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_duline' value '" + inValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_dlline, -999999 to 9999999,
                                        // and zero is exempt.
                                        case "do_dcline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_dcline' value '" + inValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 9999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_dcline' value '" + inValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The comparison with "" is exact, so whether a value of
                                        // only spaces counts as empty depends on what
                                        // GetStringSafe returns. A NULL account is always
                                        // reported.
                                        case "do_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NULL_OR_EMPTY_IN_NOT_NULL_FIELD))
                                            {
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetStringSafe(fieldName.Key) == "")
                                                {
                                                    if (pOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.do_account' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    else
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_account' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    issueRowHeaderAdded = false;
                                                }
                                            }
                                            break;
                                        // The three quantity columns use wider bounds, -99999999
                                        // to 999999999. Example: 1000000000 is reported as above
                                        // the maximum, and -100000000 as below the minimum.
                                        case "do_reqqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -99999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_reqqty' value '" + inValue + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_reqqty' value '" + inValue + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_reqqty.
                                        case "do_recqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -99999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_recqty' value '" + inValue + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_recqty' value '" + inValue + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_reqqty.
                                        case "do_invqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -99999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_invqty' value '" + inValue + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_invqty' value '" + inValue + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // do_price, do_value and do_discv share the widest bounds,
                                        // -99999999999 to 999999999999. These literals exceed the
                                        // int range, so C# types them as long before converting
                                        // them to decimal.
                                        case "do_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -99999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_price' value '" + inValue + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 999999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_price' value '" + inValue + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_price.
                                        case "do_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -99999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_value' value '" + inValue + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 999999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_value' value '" + inValue + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // do_discp findings are logged as warnings, not errors,
                                        // and their text speaks of expected rather than allowed
                                        // limits. The range is -9999 to 99999. Example: 100000
                                        // produces a warning, and -10000 does too.
                                        case "do_discp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -9999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.do_discp' value '" + inValue + "' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 99999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.do_discp' value '" + inValue + "' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_price.
                                        case "do_discv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -99999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_discv' value '" + inValue + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 999999999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_discv' value '" + inValue + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // do_dplace and do_fundec are held to 0 to 9. Example: -1
                                        // is below the minimum and 10 is above the maximum.
                                        // Because 0 is exempt from both tests, a lower bound of 0
                                        // means only negative values can be reported.
                                        case "do_dplace":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = 0;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_dplace' value '" + inValue + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 9;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_dplace' value '" + inValue + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sq_crdate uses the same empty test as datecreated,
                                        // including the downgrade to a warning when pOnHold is
                                        // set.
                                        case "sq_crdate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NULL_OR_EMPTY_IN_NOT_NULL_FIELD))
                                            {
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (pOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("doline", reader, "Field 'doline.sq_crdate' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    else
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.sq_crdate' value is empty but should have a value", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                    issueRowHeaderAdded = false;
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_dlline, -999999 to 9999999.
                                        case "do_sorecno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_sorecno' value '" + inValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 9999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_sorecno' value '" + inValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same 0 to 9 bounds as do_dplace.
                                        case "do_fundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = 0;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_fundec' value '" + inValue + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 9;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_fundec' value '" + inValue + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds as do_dlline, -999999 to 9999999.
                                        case "do_origlne":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_LESS_THAN_MINIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal minimumValue = -999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsLess(fieldName.Key, minimumValue)) // ZERO should not be considered LESS THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_origlne' value '" + inValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE_GREATER_THAN_MAXIMUM))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal inValue = reader.GetDecimalSafe(fieldName.Key);
                                                    Decimal maximumValue = 9999999;
                                                    if (inValue != Decimal.Zero && reader.FieldValueIsGreater(fieldName.Key, maximumValue)) // ZERO should not be considered GREATER THAN as it is yet to be assigned a value
                                                    {
                                                        HealthCheckerFeedback.LogTableError("doline", reader, "Field 'doline.do_origlne' value '" + inValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Unique ID", issueRowHeaderAdded); // DAL_LOC64 GENERIC
                                                        issueRowHeaderAdded = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }

                        // The reader is closed once the loop ends, whether it reached the last row
                        // or stopped on cancellation.
                        reader.Close();
                        reader = null;
                    }
                    // Closes the timing opened before the scan. It runs even when no reader was
                    // returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.doline,Summary,Invalid values");
                }

                #region Duplicate Check

                // Duplicate detection is a grouped query rather than part of the row scan. It
                // neither reads row values nor depends on the scan's lists.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATE_PRIMARY_KEY_SUMMARY))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.doline,Summary,Duplicates");
                    // This stage is skipped after a cancel, in a pre-migration check, or when
                    // there is no id column. Its start and end times are still logged around it.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, with its count
                        // in the second column, so ids that appear once never come back. GROUP BY
                        // puts all NULL ids into one group, so several NULL ids come back as a
                        // single row.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [doline] GROUP BY [id] HAVING count(*) > 1", "doline");
                        if (reader != null)
                        {
                            // Counts the duplicates reported so far. Only an issue logged while
                            // the count is 0 passes true as the last argument.
                            int issueRowHeaderAdded = 0;
                            while (reader.Read())
                            {
                                // Reported once per duplicated value, not once per duplicate row.
                                // The id shown comes from GetExpression on the grouped row.
                                HealthCheckerFeedback.LogTableError("doline", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                issueRowHeaderAdded++;
                                // Wrapping at 100000 makes the first issue of each block of 100000
                                // pass true. Example: issues 1, 100001 and 200001 pass true, and
                                // all others pass false.
                                if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                            }

                            // Closes the grouped reader before the orphan queries open their own.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.doline,Summary,Duplicates");
                }

                #endregion

                #region Orphan Check

                // Each orphan check below follows one pattern. It needs the doline key column,
                // looks up the parent table's columns, and only then runs a LEFT OUTER JOIN that
                // returns doline rows with a non-blank key and no matching parent. Each check
                // tests cancellation before it starts, so a cancel skips every check not yet
                // begun.
                if (DoCheckRule(HealthCheckerRuleTypes.ORPHANED_RECORDS))
                {
                    // Checks the currency code against zxchg, and is skipped when doline has no
                    // do_currcy column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_currcy")))
                    {
                        // Timing keys follow the form DHC.Table.doline,parent,Orphans, so each
                        // parent lookup is timed separately. The key is opened only when the child
                        // column exists.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Reads the parent table's column names, with doline named as the second
                        // argument. If the parent column is missing, no query runs, but the start
                        // and end times are still logged.
                        string[] sourceFieldNames = Database.GetAllFieldNames("zxchg", "doline");
                        if (sourceFieldNames.Contains("xc_curr"))
                        {
                            // Rows come back whole, so the message can use do_currcy and the
                            // reporting call can use id. The <> '' filter leaves out blank keys. A
                            // NULL compared with '' is not true in SQL, so NULL keys are left out
                            // too, and only non-blank codes with no parent match are returned.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [zxchg] parent on child.[do_currcy] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[do_currcy] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    // Each orphan row is logged as an error, with its key
                                    // formatted by ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["do_currcy"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    // Uses the same wrap as the duplicate check, so the first
                                    // orphan of each block of 100000 passes true.
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,zxchg,Orphans");
                    }

                    // do_dhref is checked here against drhead and again further down against
                    // dodoc. Each check reports on its own, so one row can be listed under both.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_dhref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,drhead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Parent columns are looked up fresh for each check, even when the same
                        // parent table was already read.
                        string[] sourceFieldNames = Database.GetAllFieldNames("drhead", "doline");
                        if (sourceFieldNames.Contains("dh_ref"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [drhead] parent on child.[do_dhref] = parent.[dh_ref] where parent.[dh_ref] is null and (child.[do_dhref] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'drhead' for foreign key '" + reader["do_dhref"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,drhead,Orphans");
                    }

                    // do_jlineid is a numeric link to jcline.id, so the filter excludes 0 instead
                    // of an empty string. NULL values are excluded too, since NULL <> 0 is not
                    // true.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_jlineid")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,jcline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("jcline", "doline");
                        if (sourceFieldNames.Contains("id"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [jcline] parent on child.[do_jlineid] = parent.[id] where parent.[id] is null and (child.[do_jlineid] <> (0)) ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + reader["do_jlineid"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,jcline,Orphans");
                    }

                    // do_account is matched against pname.pn_account. This check shares its timing
                    // key with the do_origsup check below, so both times are logged under the same
                    // name.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_account")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("pname", "doline");
                        if (sourceFieldNames.Contains("pn_account"))
                        {
                            // Returns the doline rows whose do_account is non-blank and absent
                            // from pname.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [pname] parent on child.[do_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[do_account] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["do_account"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,pname,Orphans");
                    }

                    // This check on do_cnref runs before the composite cstwh check, which uses
                    // do_cnref again together with do_cwcode. A row can be reported by both.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_cnref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("cname", "doline");
                        if (sourceFieldNames.Contains("cn_ref"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [cname] parent on child.[do_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[do_cnref] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["do_cnref"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,cname,Orphans");
                    }

                    // This composite check needs both doline columns, and the parent table must
                    // have both cs_ref and cs_whar.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_cnref")) && (fieldNames.Contains("do_cwcode")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,cstwh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("cstwh", "doline");
                        if (sourceFieldNames.Contains("cs_ref") && sourceFieldNames.Contains("cs_whar"))
                        {
                            // The join matches on both columns at once, so a row is orphaned when
                            // no cstwh row holds that pair, even if each value exists on its own.
                            // Testing cs_ref for NULL is enough to detect a missing match, because
                            // every parent column is NULL on an unmatched LEFT JOIN row. Rows with
                            // either part blank are left out.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [cstwh] parent on child.[do_cnref] = parent.[cs_ref] and child.[do_cwcode] = parent.[cs_whar] where parent.[cs_ref] is null and (child.[do_cnref] <> '' and child.[do_cwcode] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    // The composite key is shown as the two values, each formatted
                                    // by ToKeyDisplayText and joined with a vertical bar.
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + reader["do_cnref"].ToKeyDisplayText() + "|" + reader["do_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,cstwh,Orphans");
                    }

                    // do_cwcode alone is checked against cware.cw_code. A row can therefore be
                    // reported both here and in the cstwh check above.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_cwcode")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("cware", "doline");
                        if (sourceFieldNames.Contains("cw_code"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [cware] parent on child.[do_cwcode] = parent.[cw_code] where parent.[cw_code] is null and (child.[do_cwcode] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["do_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,cware,Orphans");
                    }

                    // do_dcref is checked against dohead.dc_ref. The next two checks also match on
                    // a parent column named dc_ref, but in dodoc.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_dcref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,dohead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("dohead", "doline");
                        if (sourceFieldNames.Contains("dc_ref"))
                        {
                            // Matching is on the stored values and follows the columns' collation
                            // rules.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [dohead] parent on child.[do_dcref] = parent.[dc_ref] where parent.[dc_ref] is null and (child.[do_dcref] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'dohead' for foreign key '" + reader["do_dcref"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,dohead,Orphans");
                    }

                    // This second check on do_dhref runs against dodoc.dc_ref instead of
                    // drhead.dh_ref.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_dhref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,dodoc,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("dodoc", "doline");
                        if (sourceFieldNames.Contains("dc_ref"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [dodoc] parent on child.[do_dhref] = parent.[dc_ref] where parent.[dc_ref] is null and (child.[do_dhref] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'dodoc' for foreign key '" + reader["do_dhref"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,dodoc,Orphans");
                    }

                    // do_duref is checked against dodoc.dc_ref, using the same timing key as the
                    // do_dhref check above.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_duref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,dodoc,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Reads the dodoc columns again, even though the previous check has just
                        // read them.
                        string[] sourceFieldNames = Database.GetAllFieldNames("dodoc", "doline");
                        if (sourceFieldNames.Contains("dc_ref"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [dodoc] parent on child.[do_duref] = parent.[dc_ref] where parent.[dc_ref] is null and (child.[do_duref] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'dodoc' for foreign key '" + reader["do_duref"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,dodoc,Orphans");
                    }

                    // do_origsup is checked against pname.pn_account, the same parent used for
                    // do_account, and under the same timing key.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("do_origsup")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.doline,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] sourceFieldNames = Database.GetAllFieldNames("pname", "doline");
                        if (sourceFieldNames.Contains("pn_account"))
                        {
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [doline] child LEFT OUTER JOIN [pname] parent on child.[do_origsup] = parent.[pn_account] where parent.[pn_account] is null and (child.[do_origsup] <> '') ", "doline");
                            if (reader != null)
                            {
                                int issueRowHeaderAdded = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("doline", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["do_origsup"].ToKeyDisplayText() + "'", "id", "Unique ID", issueRowHeaderAdded == 0); // DAL_LOC64 GENERIC
                                    issueRowHeaderAdded++;
                                    if (issueRowHeaderAdded == 100000) issueRowHeaderAdded = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.doline,pname,Orphans");
                    }
                    // Logged after the last orphan check, including when checks were skipped
                    // because of cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.doline,Orphans");
                }
                #endregion

            }
            // Runs whether or not doline exists, and closes the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
