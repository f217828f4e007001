/*
 * Validates the wgonf table of a SQL Server company database, but only if the table exists. It
 * reads the table's column names and the enabled rule types, then builds three lists. The first
 * holds decimal columns to test for readable values, the second holds date columns to test for
 * very old dates, and the third holds columns that get blank, range or code checks. One data
 * reader then streams every row once, and each problem is logged through HealthCheckerFeedback as
 * an error or a warning. A second query, grouped on id, reports duplicate ids. Each reader is
 * closed before the next query or step runs, and cancellation stops the row scan and skips the
 * duplicates query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whole wgonf check inside one feedback phase. LogPhaseStart here is always
        /// matched by LogPhaseEnd at the end, whether or not the table exists.
        /// </summary>
        private void ValidateTable_wgonf()
        {
            // The phase name and module are used only for feedback. The table name is also placed
            // inside the bracketed SQL queries and the logged messages.
            const string phase = "Table wgonf";
            const string table = "wgonf";
            const string module = "Group Online Filing";
            // Opens the feedback phase. Every path through the method reaches the matching
            // LogPhaseEnd at the bottom.
            HealthCheckerFeedback.LogPhaseStart(phase, table, module);

            // If the table is missing, nothing is checked, and only the phase start and end are
            // logged.
            if (Database.DoesTableExist(table))
            {
                //get list of all fields
                string[] fields = Database.GetAllFieldNames(table, "");

                // Decimal columns go into this list only when the InvalidValues rule is enabled
                // and the column exists. They are later read by name purely to force the provider
                // to convert the stored value, so bad values raise an exception here.
                List<string> decimalFieldsToCheck = new List<string>();
                // Every add below repeats the same guard. Removing a column from this list also
                // stops it being put into decimalValueErrors, so its switch case would then run
                // even after a failed read.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("id")) decimalFieldsToCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_fpsst")) decimalFieldsToCheck.Add("wgo_fpsst");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_fpsp")) decimalFieldsToCheck.Add("wgo_fpsp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_1fpsst")) decimalFieldsToCheck.Add("wgo_1fpsst");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_easst")) decimalFieldsToCheck.Add("wgo_easst");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_easp")) decimalFieldsToCheck.Add("wgo_easp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_nvrst")) decimalFieldsToCheck.Add("wgo_nvrst");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("wgo_nvrp")) decimalFieldsToCheck.Add("wgo_nvrp");

                // Each entry pairs a position from GetArrayIndex with the column name. The date
                // loop uses that position as the reader's ordinal under SELECT *, so the order of
                // names returned by GetAllFieldNames must match the column order of the query.
                var dateFieldsToCheck = new List<KeyValuePair<int,string>>();
                // Date columns are listed only when the InvalidDates rule is on. A column that
                // appears in both this list and the blank list is checked twice per row, once by
                // each loop.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("wgo_1fpsd")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_1fpsd"), "wgo_1fpsd"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("wgo_fpsd")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_fpsd"), "wgo_fpsd"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("wgo_easd")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_easd"), "wgo_easd"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("wgo_nvrd")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_nvrd"), "wgo_nvrd"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("wgo_prfpsd")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_prfpsd"), "wgo_prfpsd"));

                // Unlike the two lists above, this list is not gated by a rule here. Each case in
                // the switch checks its own rule type, which is why it also carries the
                // range-checked wgo_ columns and the code-checked wgo_latersn.
                var stringFieldsToCheckForBlanks = new List<KeyValuePair<int, string>>();
                // The stored position is used as the reader ordinal for IsDBNull and the typed
                // getters, while the name selects the switch case.
                if (fields.Contains("id")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("wgo_fpsst")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_fpsst"), "wgo_fpsst"));
                if (fields.Contains("wgo_fpsp")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_fpsp"), "wgo_fpsp"));
                if (fields.Contains("wgo_1fpsst")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_1fpsst"), "wgo_1fpsst"));
                if (fields.Contains("wgo_easst")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_easst"), "wgo_easst"));
                if (fields.Contains("wgo_easp")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_easp"), "wgo_easp"));
                if (fields.Contains("wgo_nvrst")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_nvrst"), "wgo_nvrst"));
                if (fields.Contains("wgo_nvrp")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_nvrp"), "wgo_nvrp"));
                // wgo_latersn is the only column here that gets a code check rather than a blank
                // or range check.
                if (fields.Contains("wgo_latersn")) stringFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_latersn"), "wgo_latersn"));

                // The full table scan is skipped only when all three lists are empty. The blank
                // list fills whenever any listed column exists, so in practice the scan runs even
                // when every rule is switched off, and only the per-case rule checks then do
                // nothing.
                if (decimalFieldsToCheck.Count > 0 ||
                    dateFieldsToCheck.Count > 0 ||
                    stringFieldsToCheckForBlanks.Count > 0)
                {
                    // Tells the user that the row scan is starting, before the potentially long
                    // read over the whole table.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This is the label passed with "id" to the error and warning logs in the
                    // blank, range and code checks. The date checks pass "Unique ID" instead.
                    const string rowId = "Id";

                    // This timing key must match the LogEndTime call after the scan so the two
                    // calls bracket the same section.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgonf,Summary,Invalid values");

                    // SELECT * returns every column, so the ordinals stored in the lists index
                    // straight into each row. A null reader skips the scan, but the end time is
                    // still logged.
                    var reader = Database.GetDataReader($"SELECT * FROM [{table}]", table, "");
                    if (reader != null)
                    {
                        // cnt numbers the progress batches. baseVal counts decimal field reads,
                        // not rows, and resets every 100000.
                        int cnt = 0;
                        // firstLine starts true and is set false after the first message logged by
                        // the decimal, blank, range or code checks. It is passed to every log call
                        // so the feedback can treat the first message of the scan differently. The
                        // date checks always pass true.
                        bool firstLine = true;
                        int baseVal = 0;
                        // temp only receives the converted text. Its value is never used, because
                        // the read exists to trigger a conversion failure.
                        string temp = String.Empty;
                        // Cancellation is tested before each row. A cancelled run leaves the loop
                        // part-way through the table and still reaches reader.Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            //keep a track of fields that triggered an exception so we don't run additional validation on the empty field
                            //we will have already issued a message that e.g. the field's datatype is incorrect
                            List<string> decimalValueErrors = new List<string>();

                            // Each decimal column is read by name, and any exception from the
                            // conversion is turned into a logged error instead of ending the scan.
                            foreach (var f in decimalFieldsToCheck)
                            {
                                // ToString on the indexer result forces the provider to build the
                                // whole value, which is where an oversized decimal fails.
                                try
                                {
                                    // A double conversion should also be caught by this test since the conversion on the whole object
                                    // takes place when the object is accessed.
                                    temp = reader[f].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // The provider's exception text is matched by prefix to spot a
                                    // decimal that is too large. Any other
                                    // InvalidOperationException is logged with its own message.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(table, reader, "Cannot read value from '" + table + "." + f + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", rowId, firstLine);
                                    else
                                        HealthCheckerFeedback.LogTableError(table, reader, "Cannot read value from '" + table + "." + f + "'. Reason: " + exception.Message + ".", "id", rowId, firstLine);

                                    //add the failed field to the list
                                    decimalValueErrors.Add(f);
                                    // Only this InvalidOperationException branch adds the field to
                                    // decimalValueErrors. A field that fails with another
                                    // exception type is logged below but still goes through its
                                    // switch case later in the same row.
                                    firstLine = false;
                                }
                                catch (Exception exception)
                                {
                                    // This catches any other read failure, so one bad field logs
                                    // an error and the loop carries on with the next field and the
                                    // next row.
                                    HealthCheckerFeedback.LogTableError(table, reader, "Cannot read value from '" + table + "." + f + "'. Reason: " + exception.Message + ".", "id", rowId, firstLine);
                                    firstLine = false;
                                }

                                //We are running this on a large table and this may take some time to complete,
                                //Let the user know by providing regular feedback
                                baseVal++;
                                // Progress is reported every 100000 field reads. With all eight
                                // decimal columns present, that is one batch message about every
                                // 12500 rows.
                                if (baseVal == 100000)
                                {
                                    // The batch number climbs by one per message, so the user sees
                                    // 1, 2, 3 and so on as the scan proceeds.
                                    cnt++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", cnt));
                                    baseVal = 0;
                                }
                            }

                            // A date is flagged only when it is non-null and its year is below
                            // 1899. For example, 1700 gives an error, 1800 gives a warning, and
                            // 1950 is not reported.
                            foreach (var f in dateFieldsToCheck)
                            {
                                // IsDBNull is tested first because GetDateTime cannot read a null
                                // column. The && operator keeps GetDateTime from running when the
                                // value is null.
                                if (!reader.IsDBNull(f.Key) && reader.GetDateTime(f.Key).Year < 1899)
                                {
                                    // The value is read again into a variable so that both the
                                    // year test and the message use the same date.
                                    DateTime columnValue = reader.GetDateTime(f.Key);
                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold. Years from 1753 to 1898 are legal, so they are only
                                    // marked as suspect with a warning.
                                    if (columnValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(table, reader, $"Invalid date '{columnValue:dd/MM/yyyy}' in field '{f.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(table, reader, $"Suspect date '{columnValue:dd/MM/yyyy}' in field '{f.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // On a row whose state column reads "2", blank-value findings are
                            // logged as warnings instead of errors. This affects only the blank
                            // checks for id, datecreated, datemodified and state, not the range or
                            // code checks.
                            bool nullFieldIsAWarning = fields.Contains("state") && reader["state"].ToString() == "2";

                            // Every column with a stored position is visited. Columns already
                            // recorded in decimalValueErrors are skipped, because their read
                            // failure has already been reported.
                            foreach (var f in stringFieldsToCheckForBlanks)
                            {
                                if (!decimalValueErrors.Contains(f.Value))
                                {
                                    switch (f.Value)
                                    {
                                        #region fields to check for blanks

                                        // A null id is always blank. A zero id counts as blank
                                        // except during a pre-migration check, when zero is
                                        // accepted.
                                        case "id":
                                            // Field: id, Type: Numeric, Null: False, Default[]
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankIsInvalid))
                                            {
                                                // GetInt32Safe is called only after the null test,
                                                // because the || operator stops when IsDBNull is
                                                // true.
                                                if (reader.IsDBNull(f.Key) || (reader.GetInt32Safe(f.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The choice between warning and error depends only
                                                    // on the row's state value, worked out once per row
                                                    // above.
                                                    if (nullFieldIsAWarning)
                                                        HealthCheckerFeedback.LogTableWarning(table, reader, "Field '" + table + ".id' value is empty but should have a value", "id", rowId, firstLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(table, reader, "Field '" + table + ".id' value is empty but should have a value", "id", rowId, firstLine);
                                                    // Clearing firstLine here means later messages on
                                                    // this row and on the rows after it are not treated
                                                    // as the first.
                                                    firstLine = false;
                                                }
                                            }

                                            break;

                                        // datecreated counts as blank when it is null or equals
                                        // VariantBlankDate. The earlier date loop may also report
                                        // the same column as an old date.
                                        case "datecreated":
                                            // Field: datecreated, Type: 7, Null: False, Default[Setup Date]
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankIsInvalid))
                                            {
                                                // The comparison with VariantBlankDate is exact, so
                                                // any other date, however old, is not treated as
                                                // blank here.
                                                if (reader.IsDBNull(f.Key) || reader.GetDateTime(f.Key) == VariantBlankDate)
                                                {
                                                    if (nullFieldIsAWarning)
                                                        HealthCheckerFeedback.LogTableWarning(table, reader, "Field '" + table + ".datecreated' value is empty but should have a value", "id", rowId, firstLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(table, reader, "Field '" + table + ".datecreated' value is empty but should have a value", "id", rowId, firstLine);
                                                    firstLine = false;
                                                }
                                            }

                                            break;

                                        // datemodified uses the same null or VariantBlankDate test
                                        // as datecreated.
                                        case "datemodified":
                                            // Field: datemodified, Type: 7, Null: False, Default[Setup Date]
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankIsInvalid))
                                            {
                                                if (reader.IsDBNull(f.Key) || reader.GetDateTime(f.Key) == VariantBlankDate)
                                                {
                                                    if (nullFieldIsAWarning)
                                                        HealthCheckerFeedback.LogTableWarning(table, reader, "Field '" + table + ".datemodified' value is empty but should have a value", "id", rowId, firstLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(table, reader, "Field '" + table + ".datemodified' value is empty but should have a value", "id", rowId, firstLine);
                                                    firstLine = false;
                                                }
                                            }

                                            break;

                                        // A state of null or 0 is blank. A warning needs state to
                                        // be "2", so a blank state itself always produces an
                                        // error, never a warning.
                                        case "state":
                                            // Field: state, Type: SmallInt, Null: False, Default[0]
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankIsInvalid))
                                            {
                                                // GetInt16Safe reads state as a small integer. The
                                                // earlier ToString comparison with "2" reads the
                                                // same column as text.
                                                if (reader.IsDBNull(f.Key) || (reader.GetInt16Safe(f.Key) == 0))
                                                {
                                                    if (nullFieldIsAWarning)
                                                        HealthCheckerFeedback.LogTableWarning(table, reader, "Field '" + table + ".state' value is empty but should have a value", "id", rowId, firstLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(table, reader, "Field '" + table + ".state' value is empty but should have a value", "id", rowId, firstLine);
                                                    firstLine = false;
                                                }
                                            }

                                            break;

                                        // wgo_fpsst must lie between -9 and 99. Zero is never
                                        // reported, because of the x != 0 test, so a zero stands
                                        // for no value. For example, 120 logs a maximum error, -10
                                        // logs a minimum error, and 0 or 50 log nothing.
                                        case "wgo_fpsst":
                                            // Field: wgo_fpsst, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                // The null test comes before GetDecimalSafe, so a
                                                // null value gets no range check at all and is not
                                                // reported as blank either.
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    // x is the value shown in the message. The
                                                    // comparison itself is made by FieldValueIsLess on
                                                    // the reader's own value at the same ordinal.
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    // Both conditions must hold. The x != 0 test is
                                                    // checked first, so a zero never reaches the
                                                    // comparison.
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_fpsst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            // The maximum check is separate from the minimum
                                            // check, so enabling only one rule type applies only
                                            // that bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    // FieldValueIsGreater compares the stored value with
                                                    // 99. A value of exactly 99 passes.
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_fpsst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }


                                            break;

                                        // wgo_fpsp uses the same -9 to 99 range and the same zero
                                        // exemption as wgo_fpsst. Only the field name in the
                                        // message differs.
                                        case "wgo_fpsp":
                                            // Field: wgo_fpsp, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_fpsp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_fpsp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wgo_1fpsst repeats the -9 to 99 checks, and zero is
                                        // again never reported.
                                        case "wgo_1fpsst":
                                            // Field: wgo_1fpsst, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_1fpsst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_1fpsst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wgo_easst repeats the -9 to 99 checks with the same zero
                                        // exemption.
                                        case "wgo_easst":
                                            // Field: wgo_easst, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_easst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_easst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wgo_easp repeats the -9 to 99 checks with the same zero
                                        // exemption.
                                        case "wgo_easp":
                                            // Field: wgo_easp, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_easp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_easp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wgo_nvrst repeats the -9 to 99 checks with the same zero
                                        // exemption.
                                        case "wgo_nvrst":
                                            // Field: wgo_nvrst, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_nvrst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_nvrst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wgo_nvrp repeats the -9 to 99 checks with the same zero
                                        // exemption.
                                        case "wgo_nvrp":
                                            // Field: wgo_nvrp, Type: Float, Null: False, Default[-9.000000 - 99.000000]
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    var x = reader.GetDecimalSafe(f.Key);
                                                    var y = new decimal(-9);
                                                    if ((x != 0) && reader.FieldValueIsLess<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_nvrp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    decimal x = reader.GetDecimalSafe(f.Key);
                                                    decimal y = new decimal(99);
                                                    if ((x != 0) && reader.FieldValueIsGreater<decimal>(f.Key, y))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(table, reader, string.Format("Field '" + table + ".wgo_nvrp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", x), "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wgo_latersn may hold only an empty string or one of the
                                        // capital letters A to H. Anything else logs a warning,
                                        // regardless of the row's state value.
                                        case "wgo_latersn":
                                            // Field: wgo_latersn, Type: Char, Null: False, Default[]
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                            {
                                                if (!reader.IsDBNull(f.Key))
                                                {
                                                    // GetStringSafe reads the text. The comparisons
                                                    // below are exact and case-sensitive, so "a" or "Z"
                                                    // would each be flagged.
                                                    string x = reader.GetStringSafe(f.Key);
                                                    // Each allowed code needs its own != test. Adding a
                                                    // new code means adding a test here and updating the
                                                    // list in the message.
                                                    if ((x != "") && (x != "A") && (x != "B") && (x != "C") && (x != "D") && (x != "E") && (x != "F") && (x != "G") && (x != "H") )
                                                    {
                                                        // ToKeyDisplayText formats the bad value for
                                                        // display. The message lists the recognized codes,
                                                        // so it must be kept in step with the condition
                                                        // above.
                                                        HealthCheckerFeedback.LogTableWarning(table, reader, "Unrecognized code '" + x.ToKeyDisplayText() + "' in field '" + table + "." + f.Value + "'. Recognized codes are '[Empty], A, B, C, D, E, F, G, H'", "id", rowId, firstLine);
                                                        firstLine = false;
                                                    }
                                                }
                                            }

                                            break;
                                            #endregion
                                    }
                                }
                            }
                        }

                        //we must close the datareader properly for SQL to be able to execute the TableIsEmpty call later in the process
                        reader.Close();
// ReSharper disable once RedundantAssignment
                        reader = null;
                    }

                    // The end time is logged even when the reader was null and no rows were
                    // scanned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgonf,Summary,Invalid values");
                }

                //check for duplicate id
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The timing for the duplicates check is logged whenever its rule is on, even
                    // if the query below is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgonf,Summary,Duplicates");

                    // The duplicate query is skipped when the run was cancelled, during a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                        // Grouping on id with HAVING count(*) > 1 returns one row per repeated id
                        // value. For example, id 7 stored three times produces one row and one
                        // error. SQL Server also groups NULL values together, so repeated null ids
                        // come back as one row.
                        var reader = Database.GetDataReader($"SELECT [id], count(*) FROM [{table}] GROUP BY [id] HAVING count(*) > 1", table, "");
                        if (reader != null)
                        {
                            // count decides the firstLine flag for the duplicate messages, in
                            // place of the shared firstLine used during the row scan.
                            int count = 0;
                            while (reader.Read())
                            {
                                // GetExpression("id") supplies the duplicated value for the
                                // message. The last argument is true for the first duplicate and
                                // again each time count wraps to zero.
                                HealthCheckerFeedback.LogTableError(table, reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);

                                count += 1;
                                // Resetting at 100000 means every 100000th duplicate is logged as
                                // a first line again.
                                if (count == 100000) count = 0;
                            }

                            //we must close the datareader properly for SQL to be able to execute the TableIsEmpty call later in the process
                            reader.Close();
// ReSharper disable once RedundantAssignment
                            reader = null;
                        }
                    }

                    // Closes the timing section opened for the duplicates check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgonf,Summary,Duplicates");
                }
            }
            // Ends the phase opened at the start, on every path, including when the table does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
