/*
 * Scans the SQL Server table dsprod for bad data and reports each problem through
 * HealthCheckerFeedback as an error or a warning. When the table exists, the column names read
 * once from the database decide which checks run, together with the rules switched on through
 * DoCheckRule. One full pass over every row tests for values the provider cannot read, very old
 * dates, empty key fields and numbers outside fixed ranges. Separate queries then list repeated id
 * values and rows whose lookup codes have no match in pname, cname, zxchg or cfact. Each stage
 * checks the shared cancellation flag before it starts, and the phase is closed at the end even
 * when the table is missing.
 */
#region Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every check for dsprod in a fixed order: the row scan for invalid values, then
        /// duplicates, then orphans. All findings go to HealthCheckerFeedback and nothing is
        /// returned. A later stage does not depend on an earlier one, but each later stage is
        /// skipped once the process has been cancelled.
        /// </summary>
        private void ValidateTable_dsprod()
        {
            // Opens the phase that LogPhaseEnd at the bottom of the method closes. The pair runs
            // even when the table does not exist, so every call leaves the feedback log balanced.
            HealthCheckerFeedback.LogPhaseStart("Table dsprod", "dsprod", "Supplier Products");

            // Without the table nothing is queried, and the method goes straight to LogPhaseEnd.
            if (Database.DoesTableExist("dsprod"))
            {
                // These names drive every later decision. LINQ Contains compares strings with
                // exact, case-sensitive equality, so a column is only checked if its name matches
                // the literal here exactly. Positions taken from this array are later used as
                // column ordinals on a SELECT * reader, so the code relies on that reader
                // returning columns in the same order as this array.
                string[] tableFieldNames = Database.GetAllFieldNames("dsprod", "");

                // Holds the columns whose values are read once per row just to prove they can be
                // converted. It stays empty when the Database_DataType_Invalid rule is off. It
                // also leaves out any listed column that the table lacks.
                List<string> requiredFields = new List<string>();
            
                // Each column gets its own test, so a missing column is left out without affecting
                // the others. The rule is checked again on each line, but it gives the same answer
                // every time.
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("id"))) requiredFields.Add("id");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_fcdec"))) requiredFields.Add("ds_fcdec");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_cost"))) requiredFields.Add("ds_cost");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_disc"))) requiredFields.Add("ds_disc");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_ldqty"))) requiredFields.Add("ds_ldqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_ldcost"))) requiredFields.Add("ds_ldcost");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_liqty"))) requiredFields.Add("ds_liqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_licost"))) requiredFields.Add("ds_licost");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_ecqty"))) requiredFields.Add("ds_ecqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_lead"))) requiredFields.Add("ds_lead");
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Invalid)) && (tableFieldNames.Contains("ds_fundec"))) requiredFields.Add("ds_fundec");

                // Each entry pairs a column ordinal (Key) with its name (Value). The reader can
                // then be read by position inside the row loop, with no name lookup on each row.
                List<KeyValuePair<int, string>> datetimeFields = new List<KeyValuePair<int, string>>();
            
                // Only collected when the Database_DataType_OutOfRange_Date rule is on. The
                // ordinal comes from GetArrayIndex on the name array, which is why the name array
                // and the reader's columns must be in the same order.
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_OutOfRange_Date)) && (tableFieldNames.Contains("datecreated"))) datetimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_OutOfRange_Date)) && (tableFieldNames.Contains("datemodified"))) datetimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_OutOfRange_Date)) && (tableFieldNames.Contains("ds_lddate"))) datetimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_lddate"), "ds_lddate"));
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_OutOfRange_Date)) && (tableFieldNames.Contains("ds_lidate"))) datetimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_lidate"), "ds_lidate"));
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_OutOfRange_Date)) && (tableFieldNames.Contains("sq_crdate"))) datetimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if ((DoCheckRule(HealthCheckerRuleTypes.Database_DataType_OutOfRange_Date)) && (tableFieldNames.Contains("sq_amdate"))) datetimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Lists the columns that go through the per-field switch further down. Unlike the
                // two lists above, entries are added only on whether the column exists. Each
                // switch case then checks its own rule, so a column can be listed here and still
                // produce no checks when its rules are off.
                List<KeyValuePair<int, string>> indexFields = new List<KeyValuePair<int, string>>();

                // The order of these lines sets the order in which a row's problems are logged,
                // because the switch loop walks this list in sequence.
                if (tableFieldNames.Contains("id")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("ds_account")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_account"), "ds_account"));
                if (tableFieldNames.Contains("ds_fcdec")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_fcdec"), "ds_fcdec"));
                if (tableFieldNames.Contains("ds_cost")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_cost"), "ds_cost"));
                if (tableFieldNames.Contains("ds_disc")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_disc"), "ds_disc"));
                if (tableFieldNames.Contains("ds_ldqty")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_ldqty"), "ds_ldqty"));
                if (tableFieldNames.Contains("ds_ldcost")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_ldcost"), "ds_ldcost"));
                if (tableFieldNames.Contains("ds_liqty")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_liqty"), "ds_liqty"));
                if (tableFieldNames.Contains("ds_licost")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_licost"), "ds_licost"));
                if (tableFieldNames.Contains("ds_ecqty")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_ecqty"), "ds_ecqty"));
                if (tableFieldNames.Contains("ds_lead")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_lead"), "ds_lead"));
                if (tableFieldNames.Contains("ds_fundec")) indexFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ds_fundec"), "ds_fundec"));

                // Skips the whole row scan, including its timing entries, when no column qualified
                // for any check. An empty or stripped-down table therefore costs no full read.
                if ((requiredFields.Count > 0) || (datetimeFields.Count > 0) || (indexFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    // The same key string is passed to LogEndTime once the scan finishes, which
                    // pairs the two timing entries. Changing one without the other would leave
                    // them unmatched.
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.dsprod,Summary,Invalid values");

                    // Reads every column of every row in one forward-only pass. The SELECT * is
                    // what allows the positional Key values above to address the right columns.
                    SqlDataReader sqlReader = Database.GetDataReader("SELECT * FROM [dsprod]", "dsprod", "");

                    // A null reader skips the scan quietly, but the end time below is still
                    // logged, so the timing pair stays closed.
                    if (sqlReader != null)
                    {
                        // Progress counter used only for batch messages. It is reset to zero at
                        // 100000, so it never holds a running total.
                        int totalRows = 0;
                        // Passed to each log call that takes it. It starts true and is set to
                        // false once an entry has been logged with it, so only the first such
                        // entry in this scan goes out with true.
                        bool isFirstEntry = true;
                        // Numbers the progress messages. It goes up by one each time totalRows
                        // reaches 100000, so the first message says batch 1.
                        int currentBatch = 0;
                        // Receives the converted text of each required field. The conversion
                        // itself is the check; the text is not read anywhere else.
                        string currentValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel request
                        // stops the scan between rows. Rows already read keep the problems they
                        // reported.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
                        {
                            // Made fresh for each row, so a field that failed to read on one row
                            // is still checked normally on the next.
                            List<string> skipFields = new List<string>();

                            // Pass one for the row: force each required column through the
                            // provider's conversion. This exposes values that are stored but
                            // cannot be turned into .NET values.
                            foreach (var field in requiredFields)
                            {
                                try
                                {
                                    // ToString on the indexer result makes the provider build the
                                    // value. A stored decimal that is too large for System.Decimal
                                    // throws at this point, not later.
                                    currentValue = sqlReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This message prefix is matched as literal text from the
                                    // exception, so it selects the overflow case. Any other
                                    // InvalidOperationException falls to the general wording
                                    // below, which includes the exception's own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Cannot read value from 'dsprod.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstEntry);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Cannot read value from 'dsprod.{field}'. Reason: {ex.Message}.", "id", "Id", isFirstEntry);
                                    }

                                    // Only failures caught as InvalidOperationException add the
                                    // field here. The switch loop then skips that field for this
                                    // row instead of reading the same value again with
                                    // GetDecimalSafe.
                                    skipFields.Add(field);
                                    isFirstEntry = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged in the same form but does not
                                    // add the field to skipFields. That field still goes through
                                    // its switch case on this row.
                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Cannot read value from 'dsprod.{field}'. Reason: {ex.Message}.", "id", "Id", isFirstEntry);
                                    isFirstEntry = false;
                                }

                                // This counter goes up once for each required field read, inside
                                // the field loop. When it reaches 100000, a message with the next
                                // batch number is logged and the counter starts again from zero.
                                totalRows += 1;
                                if (totalRows == 100000)
                                {
                                    currentBatch += 1;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {currentBatch}");
                                    totalRows = 0;
                                }
                            }

                            // Pass two for the row: date sanity. Only dates earlier than 1899 are
                            // looked at, and NULLs are never reported here.
                            foreach (var field in datetimeFields)
                            {
                                // IsDBNull is tested first, so GetDateTime is never called on a
                                // NULL. The && operator short-circuits, so a NULL date is simply
                                // passed over.
                                if (!sqlReader.IsDBNull(field.Key) && sqlReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime testDt = sqlReader.GetDateTime(field.Key);
                                    // 1753-01-01 is the earliest value the SQL Server datetime
                                    // type can hold, so earlier years count as errors while later
                                    // old years are only warnings. For example, 1700 gives an
                                    // error, 1850 gives a warning, and 1899 or any later year
                                    // gives nothing.
                                    if (testDt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Invalid date '{testDt.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Suspect date '{testDt.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the row's state column holds the value whose text is "2",
                            // empty-field problems in the switch below are logged as warnings
                            // instead of errors. A table with no state column never switches to
                            // warnings. The range checks ignore this flag.
                            var suspendAsWarnings = (tableFieldNames.Contains("state") && sqlReader["state"].ToString() == "2");

                            // Pass three for the row: field-by-field checks in the order of
                            // indexFields. Each case looks up its own rule, so the rules that are
                            // switched on decide which tests actually run.
                            foreach (var field in indexFields)
                            {
                                // Skips a field whose value already failed to convert on this row.
                                // Reading it again would throw or repeat the same problem.
                                if (skipFields.Contains(field.Value))
                                    continue;

                                switch (field.Value)
                                {
                                    // id is tested under the Database_DataType_Empty_Text rule,
                                    // like the text and date key fields, even though it is read as
                                    // an integer.
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Empty_Text))
                                        {
                                            // && binds tighter than ||, so this reads as NULL OR
                                            // (zero AND not pre-migration). A NULL id is reported
                                            // in every run, but an id of 0 is reported only
                                            // outside a pre-migration check.
                                            if (sqlReader.IsDBNull(field.Key) || sqlReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (suspendAsWarnings)
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.id' value is empty but should have a value", "id", "Id", isFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.id' value is empty but should have a value", "id", "Id", isFirstEntry);

                                                isFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Empty_Text))
                                        {
                                            // A date counts as empty when it is NULL or equal to
                                            // VariantBlankDate. Any other value passes, however
                                            // old; old values are handled by the date pass above.
                                            if (sqlReader.IsDBNull(field.Key) || sqlReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (suspendAsWarnings)
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.datecreated' value is empty but should have a value", "id", "Id", isFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.datecreated' value is empty but should have a value", "id", "Id", isFirstEntry);

                                                isFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Empty_Text))
                                        {
                                            // Same empty test as datecreated. Both columns share
                                            // VariantBlankDate as the value that counts as blank.
                                            if (sqlReader.IsDBNull(field.Key) || sqlReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (suspendAsWarnings)
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.datemodified' value is empty but should have a value", "id", "Id", isFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.datemodified' value is empty but should have a value", "id", "Id", isFirstEntry);

                                                isFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Empty_Text))
                                        {
                                            // A state of 0 counts as empty, the same as NULL. A
                                            // row with state 0 is reported here, while state 2
                                            // turns its empty-field problems into warnings.
                                            if (sqlReader.IsDBNull(field.Key) || sqlReader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (suspendAsWarnings)
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.state' value is empty but should have a value", "id", "Id", isFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.state' value is empty but should have a value", "id", "Id", isFirstEntry);

                                                isFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case "ds_account":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_Empty_Text))
                                        {
                                            // Only a NULL or a zero-length string counts as empty,
                                            // because the result is compared with string.Empty. A
                                            // value made only of spaces passes unless
                                            // GetStringSafe trims it.
                                            if (sqlReader.IsDBNull(field.Key) || sqlReader.GetStringSafe(field.Key) == string.Empty)
                                            {
                                                if (suspendAsWarnings)
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.ds_account' value is empty but should have a value", "id", "Id", isFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_account' value is empty but should have a value", "id", "Id", isFirstEntry);

                                                isFirstEntry = false;
                                            }
                                        }
                                        break;
                                    // Each numeric case runs up to two independent checks, a
                                    // minimum and a maximum, each under its own rule. One value
                                    // can therefore produce both messages if its limits overlap.
                                    case "ds_fcdec":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            // A NULL value is never range-checked. Only stored
                                            // numbers are compared against the limits.
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                // testValue is used only for the zero test and the
                                                // message text. The comparison itself is done by
                                                // FieldValueIsLess on the reader column.
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = 0;
                                                // Zero is exempt from range checks. With a minimum
                                                // of 0 this makes no difference, since 0 is not less
                                                // than 0. For example, -1 is reported and 0 or 5 is
                                                // not.
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_fcdec' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                // Together with the minimum above, this gives an
                                                // allowed range of 0 to 9. A value of 12 is logged
                                                // as greater than 9, and 9 itself passes because the
                                                // test is strictly greater.
                                                Decimal maxValue = 9;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_fcdec' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ds_cost":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                // Allowed range for ds_cost is -99999999999 (eleven
                                                // nines) to 999999999999 (twelve nines). The
                                                // negative limit has one digit fewer because the
                                                // minus sign takes up one position of the same
                                                // overall width.
                                                Decimal minValue = -99999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_cost' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        // The maximum test runs on its own, even if the minimum
                                        // test above already logged this row. Both tests read the
                                        // value again with GetDecimalSafe.
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 999999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_cost' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // ds_disc is the one numeric field whose range problems are
                                    // warnings rather than errors. Its messages speak of the
                                    // expected range, not the allowed one.
                                    case "ds_disc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                // Together with the maximum below, the range for
                                                // ds_disc is -9999 to 99999. For example, -10000 or
                                                // 100000 each raise a warning, while 99999 passes.
                                                Decimal minValue = -9999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.ds_disc' value '{testValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 99999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dsprod", sqlReader, $"Field 'dsprod.ds_disc' value '{testValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // ds_ldqty, ds_liqty and ds_ecqty share the range -999999999
                                    // to 9999999999, while ds_ldcost and ds_licost share the wider
                                    // range used for ds_cost. Editing one of them does not change
                                    // the others.
                                    case "ds_ldqty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = -999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_ldqty' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                // Ten nines. Any value above this is reported as an
                                                // error, and zero is still exempt because of the
                                                // testValue != 0 guard.
                                                Decimal maxValue = 9999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_ldqty' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same limits and logging as ds_cost: an error below
                                    // -99999999999 or above 999999999999.
                                    case "ds_ldcost":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = -99999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_ldcost' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 999999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_ldcost' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same limits as ds_ldqty. The minimum and maximum checks log
                                    // separately, so an out-of-range value produces exactly one of
                                    // the two messages.
                                    case "ds_liqty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = -999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_liqty' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 9999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_liqty' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same limits as ds_cost and ds_ldcost. Both are reported as
                                    // errors, never as warnings, whatever the row's state is.
                                    case "ds_licost":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = -99999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_licost' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 999999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_licost' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same range as the other quantity fields: -999999999 to
                                    // 9999999999.
                                    case "ds_ecqty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = -999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_ecqty' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 9999999999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_ecqty' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ds_lead":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                // Range for ds_lead is -99 to 999. For example, -100
                                                // and 1000 are both errors, while -99 and 999 pass
                                                // because both comparisons are strict.
                                                Decimal minValue = -99;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_lead' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 999;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_lead' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same 0 to 9 range as ds_fcdec. A negative value is reported
                                    // by the minimum check and a value of 10 or more by the
                                    // maximum check.
                                    case "ds_fundec":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_DataType_NegativeValue))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = 0;
                                                if (testValue != 0 && sqlReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                     HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_fundec' value '{testValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.Database_ExceedsConstraintRange))
                                        {
                                            if (!sqlReader.IsDBNull(field.Key))
                                            {
                                                Decimal testValue = sqlReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = 9;
                                                if (testValue != 0 && sqlReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Field 'dsprod.ds_fundec' value '{testValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", isFirstEntry);
                                                    isFirstEntry = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // The reader is closed after the loop ends, whether it ended because the
                        // rows ran out or because the process was cancelled. The variable name is
                        // reused by the later query blocks, each in its own scope.
                        sqlReader.Close();
                        sqlReader = null;
                    }

                    // Closes the timing entry opened before the scan, using the same key.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,Summary,Invalid values");
                }
                // The duplicate check starts a new timing entry even when cancellation or the
                // inner conditions stop it from querying. The start and end entries are still both
                // written.
                if (DoCheckRule(HealthCheckerRuleTypes.Database_HasDuplicatePrimaryKeys))
                {
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.dsprod,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // A pre-migration run never checks for duplicates, so duplicate ids are
                        // reported only in a full check.
                        if (!IsPreMigrationHealthCheck)
                        {
                            // Without an id column there is nothing to group on, and the query is
                            // not sent.
                            if (tableFieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                                // The grouping returns one row per id that occurs more than once,
                                // not one row per copy. For example, an id stored three times
                                // yields a single row with count 3, and so a single error.
                                string sqlQuery = "SELECT [id], count(*) FROM [dsprod] GROUP BY [id] HAVING count(*) > 1";
                                SqlDataReader sqlReader = Database.GetDataReader(sqlQuery, "dsprod", "");

                                if (sqlReader != null)
                                {
                                    int totalRows = 0;

                                    // This loop has no cancellation check. Once started, it reads
                                    // to the end of the duplicate list.
                                    while (sqlReader.Read())
                                    {
                                        // totalRows == 0 is the first-entry flag here. It is true
                                        // for the first duplicate and again for the first one
                                        // after each reset at 100000, such as the 100001st.
                                        HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Duplicate values '{sqlReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", totalRows == 0);

                                        // This counter only feeds the flag above; no batch
                                        // messages are logged in this loop.
                                        totalRows += 1;
                                        if (totalRows == 100000)
                                            totalRows = 0;
                                    }

                                    sqlReader.Close();
                                    sqlReader = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,Summary,Duplicates");
                }
                // Orphan checks run only under this rule. Four child columns are each matched to a
                // key column in another table, and each check needs both columns to exist.
                if (DoCheckRule(HealthCheckerRuleTypes.Database_HasForeignRelationships))
                {
                    // The cancellation flag is checked again before each of the four checks, so a
                    // cancel takes effect between them, not inside a running query loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("ds_account"))
                    {
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.dsprod,pname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for orphaned records");

                        // Reads the parent table's column names. If pname does not have
                        // pn_account, no join is attempted, but the check's timing entries are
                        // still logged.
                        string[] pnameFieldNames = Database.GetAllFieldNames("pname", "dsprod");
                        if (pnameFieldNames.Contains("pn_account"))
                        {
                            string sqlQuery = "";

                            // The left outer join keeps every dsprod row. Rows that find no parent
                            // come back with NULL parent columns, and the WHERE clause keeps only
                            // those rows.
                            sqlQuery += "SELECT child.* ";
                            sqlQuery += "FROM [dsprod] child ";
                            sqlQuery += "LEFT OUTER JOIN [pname] parent ";
                            sqlQuery += "on child.[ds_account] = parent.[pn_account] ";
                            // Rows with an empty ds_account are left out because they have no
                            // reference to check. A NULL ds_account is also left out, since
                            // comparing NULL with '' is not true in SQL.
                            sqlQuery += "where parent.[pn_account] is null and (child.[ds_account] <> '') ";

                            SqlDataReader sqlReader = Database.GetDataReader(sqlQuery, "dsprod", "");

                            if (sqlReader != null)
                            {
                                int totalRows = 0;

                                while (sqlReader.Read())
                                {
                                    // Each child row whose code has no parent gives one error. If
                                    // several dsprod rows share a missing code, each row is
                                    // reported. ToKeyDisplayText formats the key for the message.
                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{sqlReader["ds_account"].ToKeyDisplayText()}'", "id", "Id", totalRows == 0);

                                    totalRows += 1;
                                    if (totalRows == 100000)
                                        totalRows = 0;
                                }

                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,pname,Orphans");
                    }

                    // Same pattern as the pname check: ds_cnref is matched to cname.cn_ref, with
                    // empty and NULL codes not reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("ds_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.dsprod,cname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for orphaned records");

                        string[] cnameFieldNames = Database.GetAllFieldNames("cname", "dsprod");
                        if (cnameFieldNames.Contains("cn_ref"))
                        {
                            string sqlQuery = "";

                            sqlQuery += "SELECT child.* ";
                            sqlQuery += "FROM [dsprod] child ";
                            sqlQuery += "LEFT OUTER JOIN [cname] parent ";
                            sqlQuery += "on child.[ds_cnref] = parent.[cn_ref] ";
                            // Only non-empty codes with no cname match come back. Each one is
                            // reported through the loop below with the same first-entry handling
                            // based on totalRows.
                            sqlQuery += "where parent.[cn_ref] is null and (child.[ds_cnref] <> '') ";

                            SqlDataReader sqlReader = Database.GetDataReader(sqlQuery, "dsprod", "");

                            if (sqlReader != null)
                            {
                                int totalRows = 0;

                                while (sqlReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{sqlReader["ds_cnref"].ToKeyDisplayText()}'", "id", "Id", totalRows == 0);

                                    totalRows += 1;
                                    if (totalRows == 100000)
                                        totalRows = 0;
                                }

                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,cname,Orphans");
                    }

                    // Same pattern for currency codes: ds_curr is matched to zxchg.xc_curr.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("ds_curr"))
                    {
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.dsprod,zxchg,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for orphaned records");

                        string[] zxchgFieldNames = Database.GetAllFieldNames("zxchg", "dsprod");
                        if (zxchgFieldNames.Contains("xc_curr"))
                        {
                            string sqlQuery = "";

                            sqlQuery += "SELECT child.* ";
                            sqlQuery += "FROM [dsprod] child ";
                            sqlQuery += "LEFT OUTER JOIN [zxchg] parent ";
                            sqlQuery += "on child.[ds_curr] = parent.[xc_curr] ";
                            sqlQuery += "where parent.[xc_curr] is null and (child.[ds_curr] <> '') ";

                            SqlDataReader sqlReader = Database.GetDataReader(sqlQuery, "dsprod", "");

                            if (sqlReader != null)
                            {
                                int totalRows = 0;

                                while (sqlReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{sqlReader["ds_curr"].ToKeyDisplayText()}'", "id", "Id", totalRows == 0);

                                    totalRows += 1;
                                    if (totalRows == 100000)
                                        totalRows = 0;
                                }

                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,zxchg,Orphans");
                    }

                    // Same pattern: ds_fact is matched to cfact.cf_code. It is the last of the
                    // four orphan checks and is skipped if the process was cancelled during the
                    // earlier ones.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("ds_fact"))
                    {
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.dsprod,cfact,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for orphaned records");

                        string[] cfactFieldNames = Database.GetAllFieldNames("cfact", "dsprod");
                        if (cfactFieldNames.Contains("cf_code"))
                        {
                            string sqlQuery = "";

                            sqlQuery += "SELECT child.* ";
                            sqlQuery += "FROM [dsprod] child ";
                            sqlQuery += "LEFT OUTER JOIN [cfact] parent ";
                            sqlQuery += "on child.[ds_fact] = parent.[cf_code] ";
                            sqlQuery += "where parent.[cf_code] is null and (child.[ds_fact] <> '') ";

                            SqlDataReader sqlReader = Database.GetDataReader(sqlQuery, "dsprod", "");

                            if (sqlReader != null)
                            {
                                int totalRows = 0;

                                while (sqlReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dsprod", sqlReader, $"Referential integrity issue. No matching record can be found in 'cfact' for foreign key '{sqlReader["ds_fact"].ToKeyDisplayText()}'", "id", "Id", totalRows == 0);

                                    totalRows += 1;
                                    if (totalRows == 100000)
                                        totalRows = 0;
                                }

                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,cfact,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.dsprod,Orphans");
                }
            }

            // Closes the phase opened by LogPhaseStart. It runs on every path, including a missing
            // table and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
