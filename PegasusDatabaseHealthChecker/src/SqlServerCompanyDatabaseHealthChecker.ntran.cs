/*
 * Checks the ntran table of a SQL Server company database and reports each bad value through
 * HealthCheckerFeedback as an error or a warning, identified by the row's id. ValidateTable_ntran
 * first reads the table's column names. It then builds three lists from the columns that exist:
 * columns to read for provider failures, dates to test for very old years, and columns for
 * per-column empty, range and code checks. If any list has entries, it streams the whole table
 * once and applies all three kinds of check to each row. After that, separate SQL queries look for
 * duplicate ids and for ntran rows whose keys match no row in nacnt, njob or nproj. Each pass is
 * wrapped in a LogStartTime/LogEndTime pair, and ProcessCancelled is tested before each pass and
 * before each row of the main scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Everything runs between one LogPhaseStart and one LogPhaseEnd, so the phase is opened
        /// and closed even when ntran does not exist. Apart from the two orphan passes, every check
        /// depends on the column names read at the start, so a column missing from a given schema
        /// is skipped rather than causing a reader or SQL error.
        /// </summary>
        private void ValidateTable_ntran()
        {
            // Opens the feedback phase that the LogPhaseEnd call at the bottom closes. The two
            // calls must stay paired on every path, including the path where the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table ntran", "ntran", "Transactions");

            // When the table is absent, no list is built and no query runs; only the phase start
            // and end are logged.
            if (Database.DoesTableExist("ntran"))
            {
                // Each check tests membership in this array before it touches a column. The array
                // also supplies the positions that the date list and the empty-value list store,
                // and those positions are later used directly as reader ordinals against SELECT *.
                // This array must therefore list the columns in the same order as the query
                // returns them, or the wrong column would be tested.
                string[] fieldNames = Database.GetAllFieldNames("ntran");

                // Use a list to check for problems in all fields that are not decimal
                List<string> fieldsToCheckForDbProviderProblems = new List<string>();

                // Check primary key
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("id"))
                    fieldsToCheckForDbProviderProblems.Add("id");
                // Each column in this list is read by name through the reader's indexer during the
                // scan. A value the provider cannot convert throws at that point. Depending on the
                // exception type, the column may then be excluded from that row's later checks.
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_jrnl"))
                    fieldsToCheckForDbProviderProblems.Add("nt_jrnl");
                // Check decimal-formatted fields for possible decimal errors
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_value"))
                    fieldsToCheckForDbProviderProblems.Add("nt_value");
                // nt_year and nt_period are also in the empty-value list, so a failed read on them
                // for a row suppresses their empty and range checks for that same row.
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_year"))
                    fieldsToCheckForDbProviderProblems.Add("nt_year");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_period"))
                    fieldsToCheckForDbProviderProblems.Add("nt_period");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_fvalue"))
                    fieldsToCheckForDbProviderProblems.Add("nt_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_fcrate"))
                    fieldsToCheckForDbProviderProblems.Add("nt_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_fcdec"))
                    fieldsToCheckForDbProviderProblems.Add("nt_fcdec");
                // Every entry here depends on DbProviderProblemCheck, and DoCheckRule is called
                // again for each column. The order of the adds sets the order in which the columns
                // are read per row, and so the order of any read-error messages within a row.
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_pstgrp"))
                    fieldsToCheckForDbProviderProblems.Add("nt_pstgrp");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_srcnlid"))
                    fieldsToCheckForDbProviderProblems.Add("nt_srcnlid");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_perpost"))
                    fieldsToCheckForDbProviderProblems.Add("nt_perpost");
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_rectify"))
                    fieldsToCheckForDbProviderProblems.Add("nt_rectify");
                // With all rules enabled and every column present, this list holds 13 columns.
                // That count matters for the progress batches in the scan, which count column
                // reads rather than rows.
                if (DoCheckRule(HealthCheckerRuleTypes.DbProviderProblemCheck) && fieldNames.Contains("nt_recjrnl"))
                    fieldsToCheckForDbProviderProblems.Add("nt_recjrnl");

                // Use a list to check for dates less than 1899
                List<KeyValuePair<int, string>> fieldsToCheckForMin1899Dates = new List<KeyValuePair<int, string>>();
                // Check created date
                if (DoCheckRule(HealthCheckerRuleTypes.CorruptDateCheck) && fieldNames.Contains("datecreated"))
                    fieldsToCheckForMin1899Dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                // Check modified date
                if (DoCheckRule(HealthCheckerRuleTypes.CorruptDateCheck) && fieldNames.Contains("datemodified"))
                    fieldsToCheckForMin1899Dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Each pair stores the column's ordinal as the Key and its name as the Value. The
                // ordinal drives the IsDBNull and GetDateTime calls in the scan, and the name
                // appears only in message text. nt_entr is checked alongside datecreated and
                // datemodified.
                if (DoCheckRule(HealthCheckerRuleTypes.CorruptDateCheck) && fieldNames.Contains("nt_entr"))
                    fieldsToCheckForMin1899Dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_entr"), "nt_entr"));

                // Use a list to recheck for empty strings
                List<KeyValuePair<int, string>> fieldsToCheckEmptyStrings = new List<KeyValuePair<int, string>>();

                // Check primary key
                if (fieldNames.Contains("id"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                // Unlike the other two lists, these entries are added without any DoCheckRule
                // test. The rule tests happen inside each switch case during the scan, so one
                // column can be subject to several rules that are each enabled separately. This
                // list is non-empty whenever any of these columns exists, regardless of rule
                // settings.
                if (fieldNames.Contains("datecreated"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is tested for emptiness through this list, and it is also read separately
                // by name to decide whether a row's empty-value findings become warnings rather
                // than errors.
                if (fieldNames.Contains("state"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("nt_acnt"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_acnt"), "nt_acnt"));
                if (fieldNames.Contains("nt_type"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_type"), "nt_type"));
                if (fieldNames.Contains("nt_subt"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_subt"), "nt_subt"));
                // nt_jrnl is in both this list and the provider-problem list. Its switch case does
                // only range tests, so a null or zero nt_jrnl produces no message.
                if (fieldNames.Contains("nt_jrnl"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_jrnl"), "nt_jrnl"));
                // nt_trtype gets both a code check and an empty test in its switch case. nt_value
                // gets only warning-level range tests.
                if (fieldNames.Contains("nt_trtype"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_trtype"), "nt_trtype"));
                if (fieldNames.Contains("nt_value"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_value"), "nt_value"));
                if (fieldNames.Contains("nt_year"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_year"), "nt_year"));
                if (fieldNames.Contains("nt_period"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_period"), "nt_period"));
                // nt_fvalue, nt_fcrate, nt_fcdec, nt_pstgrp, nt_srcnlid and nt_recjrnl get only
                // range tests in the switch. nt_perpost and nt_rectify get a code check plus range
                // tests. None of these eight has an empty test.
                if (fieldNames.Contains("nt_fvalue"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_fvalue"), "nt_fvalue"));
                if (fieldNames.Contains("nt_fcrate"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_fcrate"), "nt_fcrate"));
                if (fieldNames.Contains("nt_fcdec"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_fcdec"), "nt_fcdec"));
                if (fieldNames.Contains("nt_pstgrp"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_pstgrp"), "nt_pstgrp"));
                if (fieldNames.Contains("nt_srcnlid"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_srcnlid"), "nt_srcnlid"));
                if (fieldNames.Contains("nt_perpost"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_perpost"), "nt_perpost"));
                if (fieldNames.Contains("nt_rectify"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_rectify"), "nt_rectify"));
                if (fieldNames.Contains("nt_recjrnl"))
                    fieldsToCheckEmptyStrings.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_recjrnl"), "nt_recjrnl"));

                // IMPORTANT! Always check these problems first
                if (fieldsToCheckForDbProviderProblems.Count > 0 || fieldsToCheckForMin1899Dates.Count > 0 || fieldsToCheckEmptyStrings.Count > 0)
                {
                    // The full-table scan runs when at least one of the three lists has an entry.
                    // Because the empty-value list ignores rule settings, the scan runs for nearly
                    // every ntran schema, even if every rule is turned off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string here must match the one passed to LogEndTime after the scan,
                    // so that the two timings pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,Summary,Invalid values");

                    // Retrieve the data from the table, one row at a time
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [ntran]", "ntran");
                    // If no reader is returned, the scan is skipped, but the end time is still
                    // logged below.
                    if (reader != null)
                    {
                        // loopCounter counts column reads in the provider-problem loop, not rows,
                        // and drives the progress batch messages. If that list is empty, no batch
                        // message is ever logged.
                        int loopCounter = 0;
                        // isAtFirstRow is passed as the last argument of the read, empty, range
                        // and code messages. It stays true until the first of those messages is
                        // logged and is then false for the rest of the scan.
                        bool isAtFirstRow = true;
                        int batchNumber = 0;
                        // The string form of each read is stored but never examined. The read
                        // alone is what can throw, and that exception is what the provider-problem
                        // loop is looking for.
                        string tempFieldValue = String.Empty;
                        // Cancellation is tested only before each row, so a cancel takes effect
                        // once the current row's three loops have finished.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Created fresh for each row. It gathers the columns whose read threw
                            // InvalidOperationException, so the switch below skips them for that
                            // row only.
                            List<string> problemFieldNames = new List<string>();
                            // Reading through the indexer makes the provider convert the stored
                            // value. A decimal too large for the field throws here rather than
                            // later in a typed getter.
                            foreach (string fieldName in fieldsToCheckForDbProviderProblems)
                            {
                                try
                                {
                                    // A null column comes back as DBNull, whose ToString gives an
                                    // empty string, so nulls pass this loop without a message.
                                    tempFieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException opEx)
                                {
                                    // There's a known problem with the SQL OLEDB provider and using the IDataReader to read certain invalid fields so we need to inform the user about
                                    // this rather than just treat it as another error.
                                    if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ntran", reader, "Cannot read value from 'ntran." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isAtFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("ntran", reader, "Cannot read value from 'ntran." + fieldName + "'. Reason: " + opEx.Message + ".", "id", "Unique ID", isAtFirstRow);
                                    // Only this catch branch adds the column to problemFieldNames.
                                    // Other exception types are logged below, but that column's
                                    // later checks still run for the row.
                                    problemFieldNames.Add(fieldName);
                                    isAtFirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are reported
                                    // with their own message text. The row scan then continues
                                    // with the next column.
                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Cannot read value from 'ntran." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isAtFirstRow);
                                    isAtFirstRow = false;
                                }

                                // The counter advances once per listed column per row. With all 13
                                // columns listed, rows 1 to 7,692 make 99,996 reads. The 7,693rd
                                // row reaches 100,000 on its fourth column, so a batch message
                                // appears roughly every 7,693 rows.
                                loopCounter++;
                                if (loopCounter == 100000)
                                {
                                    // batchNumber starts at 0 and is raised before the message, so
                                    // the first message shows batch 1. It only rises for the rest
                                    // of the scan.
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // Resetting to zero keeps the counter at or below 100000
                                    // however large the table is, and makes the next batch fire
                                    // after another 100000 reads.
                                    loopCounter = 0;
                                }
                            }

                            // These checks use typed access by ordinal. IsDBNull is tested first
                            // because GetDateTime throws on a null value, and || / &&
                            // short-circuit so GetDateTime is reached only for non-null dates.
                            foreach (KeyValuePair<int, string> problemFieldName in fieldsToCheckForMin1899Dates)
                            {
                                // The test is strictly less than 1899. For example, 15/06/1850
                                // enters the block, while 01/01/1899 does not.
                                if (!reader.IsDBNull(problemFieldName.Key) && reader.GetDateTime(problemFieldName.Key).Year < 1899)
                                {
                                    // The date is read a second time here so it can be formatted
                                    // into the message as dd/MM/yyyy.
                                    DateTime dt = reader.GetDateTime(problemFieldName.Key);
                                    // Years before 1753 are errors because SQL Server's datetime
                                    // type cannot hold dates before 01/01/1753. Years from 1753 to
                                    // 1898 are only warnings. For example, 1700 logs an error and
                                    // 1850 logs a warning. These messages always pass true as the
                                    // last argument and leave isAtFirstRow unchanged.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ntran", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + problemFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ntran", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + problemFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for empty strings; any in incomplete transactions are given as warnings, not errors
                            bool isIncompleteTransaction = fieldNames.Contains("state") && (reader["state"].ToString() == "2");
                            // A row counts as incomplete when its state column, read by name and
                            // converted to text, equals "2". A null state becomes "" and so is not
                            // incomplete. For incomplete rows, each empty-value finding below is
                            // logged as a warning; range and code findings keep their own severity
                            // either way.
                            foreach (KeyValuePair<int, string> fieldName in fieldsToCheckEmptyStrings)
                            {
                                // Ok, we already know about this from the previous call so no point warning the user twice
                                if (problemFieldNames.Contains(fieldName.Value))
                                    continue;

                                // Each case label must match a name added to the empty-value list
                                // exactly. A listed name with no case is passed over without any
                                // check, and a case with no list entry never runs.
                                switch (fieldName.Value)
                                {
                                    // Primary key
                                    case "id":

                                        // Each test inside a case is gated by its own rule type,
                                        // so disabling EmptyStringCheck leaves the range and code
                                        // tests of other columns active.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // flagged, while an id of 0 is flagged only outside a
                                            // pre-migration check. For example, id 0 with
                                            // IsPreMigrationHealthCheck true logs nothing, and a
                                            // null id logs either way.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetInt32Safe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // isIncompleteTransaction decides only the severity
                                                // here; the message text is the same for a warning
                                                // and an error.
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.id' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.id' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                // Clearing the flag after each logged message means
                                                // only the scan's first message is sent with true.
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "datecreated":

                                        // Both date columns treat two things as empty: a null
                                        // value and a value equal to VariantBlankDate.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // Because || short-circuits, GetDateTime is called
                                            // only when the value is not null, which avoids the
                                            // typed getter throwing on DBNull.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.datecreated' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.datecreated' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "datemodified":

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // This is the same test as for datecreated. Each
                                            // column is reported separately, so a row missing both
                                            // dates yields two messages.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.datemodified' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.datemodified' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;

                                    case "state":

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // Here state is read as a 16-bit integer, while
                                            // isIncompleteTransaction reads it as text. A null or
                                            // 0 state counts as empty. A null state also makes
                                            // isIncompleteTransaction false, so that finding is
                                            // always an error.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetInt16Safe(fieldName.Key) == 0)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.state' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.state' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_acnt":

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // For these text columns, an empty value means a null
                                            // or a value equal to String.Empty as returned by
                                            // GetStringSafe.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetStringSafe(fieldName.Key) == String.Empty)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.nt_acnt' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.nt_acnt' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_type":

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // nt_type, like nt_acnt and nt_subt, uses the
                                            // null-or-String.Empty test, and its severity follows
                                            // isIncompleteTransaction.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetStringSafe(fieldName.Key) == String.Empty)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.nt_type' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.nt_type' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_subt":

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // nt_subt is the last of the plain text columns that
                                            // get only an empty test.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetStringSafe(fieldName.Key) == String.Empty)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.nt_subt' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.nt_subt' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_jrnl":

                                        // nt_jrnl is range-tested against -9999999 and 99999999,
                                        // and out-of-range values are hard errors.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                // valueFound is used for the zero guard and for the
                                                // message text. The comparison itself is made by
                                                // FieldValueIsLess on the reader's column against
                                                // minValue.
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -9999999;
                                                // The zero guard skips the comparison for 0, which
                                                // is inside the range anyway. For example, -10000000
                                                // is below -9999999 and is logged as an error.
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_jrnl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        // The more-than test reads the value again on its own and
                                        // is gated separately by ValueMoreThanCheck. For example,
                                        // 100000000 is above 99999999 and is logged as an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 99999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_jrnl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_trtype":

                                        // The code test runs before the empty test. A non-null
                                        // value that GetStringSafe returns as String.Empty fails
                                        // both tests, so it is reported twice: once as an
                                        // unrecognized-code warning and once as an empty value.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NonstandardCodeCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                string tempCode = reader.GetStringSafe(fieldName.Key);
                                                // C# string equality is case-sensitive, so a value
                                                // such as 'a' is reported as unrecognized even
                                                // though 'A' is accepted.
                                                if (tempCode != "A" && 
                                                    tempCode != "B" && 
                                                    tempCode != "C" && 
                                                    tempCode != "F" && 
                                                    tempCode != "J" && 
                                                    tempCode != "P" && 
                                                    tempCode != "S" && 
                                                    tempCode != "W")
                                                {
                                                    // ToKeyDisplayText formats the code for display. The
                                                    // list of recognized codes in the message text has
                                                    // to be kept in step with the comparisons above.
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Unrecognized code '" + tempCode.ToKeyDisplayText() + "' in field 'ntran." + fieldName.Value + "'. Recognized codes are 'A, B, C, F, J, P, S, W'", "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        // A null nt_trtype skips the code test through the
                                        // IsDBNull guard and is caught only here, as empty.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetStringSafe(fieldName.Key) == String.Empty)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.nt_trtype' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.nt_trtype' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_value":

                                        // nt_value findings are warnings with expected limits, not
                                        // errors. The bounds are -9999999999999 and
                                        // 99999999999999, and the column has no empty test.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -9999999999999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, string.Format("Field 'ntran.nt_value' value '{0}' is less than the expected minimum value '{1}' for this field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        // For example, 100000000000000 is above 99999999999999 and
                                        // produces a warning, not an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 99999999999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, string.Format("Field 'ntran.nt_value' value '{0}' is greater than the expected maximum value '{1}' for this field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_year":

                                        // nt_year is range-tested against -999 and 9999 as errors
                                        // and then tested for emptiness. For example, year 10000
                                        // is an error. Year 0 skips both range tests through the
                                        // zero guard but is reported by the empty test.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_year' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        // 9999 is the upper bound, so a four-digit year always
                                        // passes this test.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 9999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_year' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // For numeric columns, 0 counts as empty. Combined
                                            // with the zero guard in the range tests, a 0 is
                                            // reported exactly once, by this test.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetDecimalSafe(fieldName.Key) == 0)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.nt_year' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.nt_year' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_period":

                                        // nt_period has two tiers of bounds. Values outside 1 to
                                        // 24 give a warning and values outside -9 to 99 give an
                                        // error, so a value beyond an outer bound triggers both.
                                        // For example, 30 gives one warning, 150 gives a warning
                                        // and an error, -5 gives a warning only, and -12 gives
                                        // both.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                // 0 is below 1, but the zero guard skips it, leaving
                                                // 0 to the empty test at the end of this case.
                                                decimal minValue = 1;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, string.Format("Field 'ntran.nt_period' value '{0}' is less than the expected minimum value '{1}' for this field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        // This is the second, wider lower bound, and it is gated
                                        // by the same ValueLessThanCheck rule as the warning-level
                                        // test above.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -9;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_period' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 24;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, string.Format("Field 'ntran.nt_period' value '{0}' is greater than the expected maximum value '{1}' for this field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        // This is the outer upper bound of 99, reported as an
                                        // error. 24 is the warning threshold.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 99;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_period' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringCheck))
                                        {
                                            // As with nt_year, a zero period is reported here as
                                            // empty rather than as out of range.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetDecimalSafe(fieldName.Key) == 0)
                                            {
                                                if (isIncompleteTransaction)
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Field 'ntran.nt_period' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Field 'ntran.nt_period' value is empty but should have a value", "id", "Unique ID", isAtFirstRow);
                                                isAtFirstRow = false;
                                            }
                                        }

                                        break;
                                    case "nt_fvalue":

                                        // nt_fvalue is range-tested against -999999999999 and
                                        // 9999999999999, with out-of-range values reported as
                                        // errors. It has no empty test.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -999999999999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_fvalue' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 9999999999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_fvalue' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_fcrate":

                                        // nt_fcrate range findings are warnings, with bounds
                                        // -9999999999 and 99999999999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -9999999999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, string.Format("Field 'ntran.nt_fcrate' value '{0}' is less than the expected minimum value '{1}' for this field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 99999999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, string.Format("Field 'ntran.nt_fcrate' value '{0}' is greater than the expected maximum value '{1}' for this field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_fcdec":

                                        // nt_fcdec must lie between 0 and 9. With minValue 0, the
                                        // zero guard skips only 0 itself, so any negative value is
                                        // an error. For example, -1 and 10 are errors, and 0
                                        // produces no message.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = 0;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 9;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_pstgrp":

                                        // nt_pstgrp is range-tested against -999999 and 9999999,
                                        // and both failures are errors.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -999999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_pstgrp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 9999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_pstgrp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_srcnlid":

                                        // nt_srcnlid uses the same bounds as nt_jrnl, -9999999 and
                                        // 99999999, as errors.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -9999999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_srcnlid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 99999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_srcnlid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_perpost":

                                        // nt_perpost is tested twice: against the codes 0 to 3 as
                                        // a warning, and against the range 0 to 9 as an error. For
                                        // example, 5 gives only the code warning, 12 gives the
                                        // warning and the range error, and -1 gives both.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NonstandardCodeCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                // The code is read as a decimal and compared
                                                // exactly, so a non-integer value such as 2.5 would
                                                // also be unrecognized.
                                                decimal tempCode = reader.GetDecimalSafe(fieldName.Key);
                                                if (tempCode != 0M &&
                                                    tempCode != 1M &&
                                                    tempCode != 2M &&
                                                    tempCode != 3M)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Unrecognized code '" + tempCode.ToKeyDisplayText() + "' in field 'ntran." + fieldName.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = 0;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_perpost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 9;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_perpost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nt_rectify":

                                        // nt_rectify follows the same pattern with codes 0 to 4
                                        // and range 0 to 9. For example, 4 passes both tests, 7
                                        // gives only the code warning, and 10 gives both.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NonstandardCodeCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal tempCode = reader.GetDecimalSafe(fieldName.Key);
                                                if (tempCode != 0M &&
                                                    tempCode != 1M &&
                                                    tempCode != 2M &&
                                                    tempCode != 3M &&
                                                    tempCode != 4M)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ntran", reader, "Unrecognized code '" + tempCode.ToKeyDisplayText() + "' in field 'ntran." + fieldName.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = 0;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_rectify' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 9;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_rectify' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                    // nt_recjrnl gets only range errors, with the same bounds as
                                    // nt_jrnl and nt_srcnlid.
                                    case "nt_recjrnl":

                                        // Decimal tests
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal minValue = -9999999;
                                                if (valueFound != 0M && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_recjrnl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueFound, minValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueMoreThanCheck))
                                        {
                                            if (!reader.IsDBNull(fieldName.Key))
                                            {
                                                decimal valueFound = reader.GetDecimalSafe(fieldName.Key);
                                                decimal maxValue = 99999999;
                                                if (valueFound != 0M && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ntran", reader, string.Format("Field 'ntran.nt_recjrnl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueFound, maxValue), "id", "Unique ID", isAtFirstRow);
                                                    isAtFirstRow = false;
                                                }
                                            }
                                        }

                                        break;
                                }
                            }
                        }

                        // The reader is closed before the duplicate and orphan passes open their
                        // own readers. A cancel during the scan also leaves the loop and reaches
                        // this close.
                        reader.Close();
                        reader = null;
                    }

                    // This is logged whether or not a reader was obtained, matching the start time
                    // above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,Summary,Invalid values");
                }
                

                // The start and end times sit outside the inner condition, so the duplicate pass
                // is timed even when it is skipped because of a cancel, a pre-migration check or a
                // missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,Summary,Duplicates");

                    // Pre-migration checks never look for duplicate ids. Because this pass reads
                    // the id column by name, it also needs that column to exist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The database does the grouping, so one row comes back for each
                        // duplicated id, with its count in an unnamed second column. For example,
                        // an id present three times yields a single message.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [ntran] GROUP BY [id] HAVING count(*) > 1", "ntran");
                        if (reader != null)
                        {
                            int loopCounter = 0;
                            // ProcessCancelled is not tested inside this loop, so once the query
                            // returns, every duplicated id is reported.
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again each time
                                // loopCounter wraps to zero, which happens on rows 1, 100001,
                                // 200001 and so on.
                                HealthCheckerFeedback.LogTableError("ntran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (loopCounter == 0));
                                loopCounter++;
                                if (loopCounter == 100000)
                                    loopCounter = 0;
                            }

                            // Closed before the orphan queries open their readers.
                            reader.Close();
                            reader = null;
                        }
                    }
                    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,Summary,Duplicates");
                }

                // Each orphan check has its own timing key and runs only when the child columns
                // exist in ntran. The parent table's key columns are checked next, and if they are
                // missing the query is skipped but the end time is still logged.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphansCheck))
                {
                    
                    // Not all relational keys are 100% required in our software so “bad” value only conflicts when there IS a value and it doesn’t match the parent key.
                    // e.g. empty strings may exist in the relational key and are perfectly valid but a non-matching value in the relational key is bad

                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        fieldNames.Contains("nt_acnt") && fieldNames.Contains("nt_cntr"))
                    {
                        // This start time pairs with the nacnt end time logged after the
                        // parent-column check, whether or not the query ran.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent column list is fetched separately for each parent table, so a
                        // missing nacnt column affects only this check.
                        string[] parentFields = Database.GetAllFieldNames("nacnt", "ntran");
                        if (parentFields.Contains("na_acnt") && parentFields.Contains("na_cntr"))
                        {
                            // The left join keeps ntran rows that have no nacnt row matching both
                            // key columns. A row is left out unless at least one key compares as
                            // non-empty, which under SQL NULL rules also leaves out keys that are
                            // NULL. For example, nt_acnt 'X' with nt_cntr '' and no nacnt row for
                            // that pair is reported.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ntran] child " +
                                                                          "LEFT OUTER JOIN [nacnt] parent on child.[nt_acnt] = parent.[na_acnt] and child.[nt_cntr] = parent.[na_cntr] " +
                                                                          "where parent.[na_acnt] is null and (child.[nt_acnt] <> '' or child.[nt_cntr] <> '') ", "ntran");
                            if (reader != null)
                            {
                                int loopCounter = 0;
                                // Every orphan row the query returns is reported, with no cancel
                                // check inside the loop.
                                while (reader.Read())
                                {
                                    // Both key parts are shown in the message joined by '|',
                                    // matching the two-column join.
                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + reader["nt_acnt"].ToKeyDisplayText() + "|" + reader["nt_cntr"].ToKeyDisplayText() + "'", "id", "Unique ID", (loopCounter == 0));
                                    loopCounter++;
                                    if (loopCounter == 100000)
                                        loopCounter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,nacnt,Orphans");
                    }

                    // nt_job is checked against njob.no_job using a single-column key and the same
                    // timing and close pattern.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        fieldNames.Contains("nt_job"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,njob,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("njob", "ntran");
                        if (parentFields.Contains("no_job"))
                        {
                            // An empty or NULL job key is never reported. For example, 'J1' with
                            // no njob row whose no_job is 'J1' is reported.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ntran] child " +
                                                                          "LEFT OUTER JOIN [njob] parent on child.[nt_job] = parent.[no_job] " +
                                                                          "where parent.[no_job] is null and (child.[nt_job] <> '') ", "ntran");
                            if (reader != null)
                            {
                                int loopCounter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + reader["nt_job"].ToKeyDisplayText() + "'", "id", "Unique ID", (loopCounter == 0));
                                    loopCounter++;
                                    if (loopCounter == 100000)
                                        loopCounter = 0;
                                }

                                // Closed before the project check opens its own reader.
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,njob,Orphans");
                    }

                    // nt_project is checked against nproj.nr_project in the same way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        fieldNames.Contains("nt_project"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ntran,nproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("nproj", "ntran");
                        // If nproj has no nr_project column, the query is skipped and only the
                        // timing pair is logged.
                        if (parentFields.Contains("nr_project"))
                        {
                            // Only rows with a non-empty nt_project that has no nproj match come
                            // back. Rows whose nt_project is NULL are excluded by the <> '' test.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ntran] child " +
                                                                          "LEFT OUTER JOIN [nproj] parent on child.[nt_project] = parent.[nr_project] " +
                                                                          "where parent.[nr_project] is null and (child.[nt_project] <> '') ", "ntran");
                            if (reader != null)
                            {
                                int loopCounter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ntran", reader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + reader["nt_project"].ToKeyDisplayText() + "'", "id", "Unique ID", (loopCounter == 0));
                                    loopCounter++;
                                    if (loopCounter == 100000)
                                        loopCounter = 0;
                                }

                                // The last orphan reader is closed before the orphan section ends.
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,nproj,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntran,Orphans");
                }

            }
            // Closes the phase opened at the top, both when the table is missing and after all
            // checks have run.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
