/*
 * Checks the ftran table of a company database for unreadable values, out-of-range dates, empty
 * key fields, unrecognised type codes, out-of-range numbers and repeated id values.
 * ValidateTable_ftran first reads the table's field names and builds three lists of columns to
 * test. Each list holds only columns that exist, and two of them also depend on which rules
 * DoCheckRule enables. One forward pass over a data reader then runs every check on each row and
 * sends each problem to HealthCheckerFeedback as an error or a warning. A separate grouped query
 * finds repeated ids, and the phase opened first is always closed last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table ftran

        /// <summary>
        /// Runs all ftran checks inside one feedback phase: a row-by-row scan for invalid values,
        /// then a grouped query for duplicate ids. Each check depends on two things: the matching
        /// rule must be enabled through DoCheckRule, and the column must be present in the table. A
        /// missing column skips its check instead of failing the query. Problems are reported
        /// against the row through HealthCheckerFeedback, with "id" as the identifying column. The
        /// method returns nothing and does not stop on the first problem. It keeps going until the
        /// reader is exhausted or the run is cancelled.
        /// </summary>
        private void ValidateTable_ftran()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes. That closing call sits
            // outside the table-exists branch, so the start and end stay paired even when ftran is
            // absent.
            HealthCheckerFeedback.LogPhaseStart("Table ftran", "ftran", "Transactions");

            // When the table does not exist, no checks run and nothing is reported beyond the
            // phase start and end.
            if (Database.DoesTableExist("ftran"))
            {
                // The field-name list is the source for every Contains test and every column
                // position below. An older table that lacks a column simply drops that column from
                // all three check lists.
                var tableDefinition = Database.GetAllFieldNames("ftran", "");

                // Columns listed here are only read, one at a time, inside a try block. A read the
                // provider cannot convert is reported, and the column can then be excluded from
                // that row's range checks.
                var validCharacterFields = new List<string>();
                // The rule is tested again on every line, so when ValidCharacters is off this list
                // stays empty and no read-test happens for any column.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("id")) validCharacterFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_period")) validCharacterFields.Add("ft_period");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_year")) validCharacterFields.Add("ft_year");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_deprty")) validCharacterFields.Add("ft_deprty");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_qty")) validCharacterFields.Add("ft_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_deprtp")) validCharacterFields.Add("ft_deprtp");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_deprtd")) validCharacterFields.Add("ft_deprtd");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_dispno")) validCharacterFields.Add("ft_dispno");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_seq")) validCharacterFields.Add("ft_seq");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_lifeuse")) validCharacterFields.Add("ft_lifeuse");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_deprun")) validCharacterFields.Add("ft_deprun");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidCharacters) && tableDefinition.Contains("ft_curcost")) validCharacterFields.Add("ft_curcost");

                // Each entry pairs a reader ordinal with the column name. The ordinal is used for
                // the typed reads (IsDBNull, GetDateTime) and the name is used in the messages.
                var datesToCheck = new List<KeyValuePair<int, string>>();
                // One is added to the position in the field-name list because the scan query puts
                // its own recno column first. Every table column therefore sits one place later in
                // the reader. For example, a column at position 0 in the list is read at ordinal
                // 1.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && tableDefinition.Contains("datecreated")) datesToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && tableDefinition.Contains("datemodified")) datesToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && tableDefinition.Contains("ft_date")) datesToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_date") + 1, "ft_date"));

                // Unlike the two lists above, this one ignores the rules. Each column is added
                // whenever it exists, and the rule for it is tested per row inside the switch
                // below.
                var fieldsToCheck = new List<KeyValuePair<int, string>>();
                if (tableDefinition.Contains("id")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("id") + 1, "id"));
                if (tableDefinition.Contains("datecreated")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableDefinition.Contains("datemodified")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableDefinition.Contains("state")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("state") + 1, "state"));
                if (tableDefinition.Contains("ft_type")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_type") + 1, "ft_type"));
                if (tableDefinition.Contains("ft_period")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_period") + 1, "ft_period"));
                if (tableDefinition.Contains("ft_year")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_year") + 1, "ft_year"));
                if (tableDefinition.Contains("ft_deprty")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_deprty") + 1, "ft_deprty"));
                if (tableDefinition.Contains("ft_qty")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_qty") + 1, "ft_qty"));
                if (tableDefinition.Contains("ft_deprtp")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_deprtp") + 1, "ft_deprtp"));
                if (tableDefinition.Contains("ft_deprtd")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_deprtd") + 1, "ft_deprtd"));
                if (tableDefinition.Contains("ft_dispno")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_dispno") + 1, "ft_dispno"));
                if (tableDefinition.Contains("ft_seq")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_seq") + 1, "ft_seq"));
                if (tableDefinition.Contains("ft_lifeuse")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_lifeuse") + 1, "ft_lifeuse"));
                if (tableDefinition.Contains("ft_deprun")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_deprun") + 1, "ft_deprun"));
                if (tableDefinition.Contains("ft_curcost")) fieldsToCheck.Add(new KeyValuePair<int, string>(tableDefinition.GetArrayIndex("ft_curcost") + 1, "ft_curcost"));

                // Because fieldsToCheck depends only on which columns exist, this branch runs
                // whenever any of the listed ftran columns is present. The full-table scan is
                // skipped only if none of them is.
                if (validCharacterFields.Count > 0 || datesToCheck.Count > 0 || fieldsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key must match the one passed to LogEndTime after the scan, so
                    // both calls use the same literal.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ftran,Summary,Invalid values");
                    // RecNo() is selected as the first column ahead of all table columns, which is
                    // the reason for the plus-one ordinals above. Rows are read forward only, one
                    // at a time, so memory does not grow with table size.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ftran", "ftran", "");
                    // A null reader skips the scan, but the end time below is still logged so the
                    // timing pair stays balanced.
                    if (reader != null)
                    {
                        // The counter rises once per column read-test, not once per row, and
                        // drives the periodic batch progress message.
                        var readCount = 0;
                        // The flag starts true and becomes false after the first problem reported
                        // with it, and nothing sets it back during the scan. Every later call that
                        // passes it therefore receives false. The date checks and the duplicate
                        // query pass their own values instead.
                        var logError = true;
                        var batchNumber = 0;
                        // This holds only the text of the last read-test. The read is what
                        // matters, because a conversion failure surfaces as an exception.
                        var value = string.Empty;

                        // Cancellation is checked before each row is fetched. A cancelled run
                        // stops after finishing the current row and still closes the reader and
                        // logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This is rebuilt for every row. It names the columns whose read
                            // failed in this row so the switch below skips them for this row only.
                            var invalidFields = new List<string>();

                            foreach (var field in validCharacterFields)
                            {
                                try
                                {
                                    // Reading through the name indexer makes the provider convert
                                    // the stored value. A value it cannot convert throws here
                                    // instead of inside the later typed reads.
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The decimal-overflow case is recognised only by this message
                                    // prefix and gets a clearer text suggesting the value is too
                                    // large for the field. Any other InvalidOperationException
                                    // text is passed through as the reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                            "Cannot read value from 'ftran." + field +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", logError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                            "Cannot read value from 'ftran." + field + "'. Reason: " + ex.Message + ".", "id", "Id",
                                            logError);
                                    // Only this catch records the column as unreadable. That keeps
                                    // GetDecimalSafe and the range comparisons from running
                                    // against a value the provider already failed to convert.
                                    invalidFields.Add(field);
                                    logError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are reported but the column is not
                                    // added to invalidFields. The range checks for that column
                                    // still run on this row.
                                    HealthCheckerFeedback.LogTableError("ftran", reader,
                                        "Cannot read value from 'ftran." + field + "'. Reason: " + ex.Message + ".", "id", "Id",
                                        logError);
                                    logError = false;
                                }

                                // The increment is outside the try, so failed reads count too.
                                readCount += 1;
                                // With all twelve read-test columns enabled, each row adds 12. The
                                // total reaches 100000 partway through the 8334th row, since 8333
                                // × 12 = 99996, and the first batch message is written then.
                                if (readCount == 100000)
                                {
                                    batchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // The count restarts, so each further batch message marks
                                    // another 100000 read-tests, and batchNumber numbers the
                                    // messages 1, 2, 3 and onward.
                                    readCount = 0;
                                }
                            }

                            // The date checks do not consult invalidFields. They run for every
                            // listed date column on every row, whatever happened in the
                            // read-tests.
                            foreach (var fieldToCheck in datesToCheck)
                            {
                                // The null test short-circuits the GetDateTime call, so a null
                                // date is never read as a DateTime. Only dates before the year
                                // 1899 go on to the inner tests.
                                if (!reader.IsDBNull(fieldToCheck.Key) && reader.GetDateTime(fieldToCheck.Key).Year < 1899)
                                {
                                    var theDate = reader.GetDateTime(fieldToCheck.Key);
                                    // Dates before 1753 are errors and dates from 1753 to 1898 are
                                    // warnings. For example, a year of 1700 logs an error and 1850
                                    // logs a warning, while 1899 and later are not reported by
                                    // this check.
                                    if (theDate.Year < 1753)
                                    {
                                        // This call always passes true instead of logError and
                                        // does not clear logError, so date problems leave the
                                        // shared flag untouched.
                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                            "Invalid date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // The message prints the date as dd/MM/yyyy, the same
                                        // format as the error text above.
                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                            "Suspect date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The record is treated as inactive only when a state column exists
                            // and its text equals "2". Without the column every record counts as
                            // active, so missing-value problems below are reported as errors.
                            var recordIsInactive = tableDefinition.Contains("state") && reader["state"].ToString() == "2";

                            // Each row walks the same column list in the order it was built, so
                            // findings for one row appear in column order.
                            foreach (var fieldToCheck in fieldsToCheck)
                            {
                                // A column whose read-test threw InvalidOperationException in this
                                // row is skipped entirely, both its missing-value check and its
                                // range check.
                                if (!invalidFields.Contains(fieldToCheck.Value))
                                {
                                    // Each case tests its own rule through DoCheckRule, so one
                                    // column can be checked for range while another is checked for
                                    // missing values, depending on which rules are on.
                                    switch (fieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingDefaultValue))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // when this is not a pre-migration check.
                                                if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDecimalSafe(fieldToCheck.Key) == decimal.Zero && !IsPreMigrationHealthCheck)
                                                {
                                                    // An empty id on an inactive record is reported as a
                                                    // warning. The same problem on any other record is
                                                    // reported as an error.
                                                    if (recordIsInactive)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader, "Field 'ftran.id' value is empty but should have a value", "id", "Id", logError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", reader, "Field 'ftran.id' value is empty but should have a value", "id", "Id", logError);
                                                    logError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingDefaultValue))
                                            {
                                                // A date is treated as empty when it is null or
                                                // equal to VariantBlankDate. Any other date passes,
                                                // however old, because age is handled by the date
                                                // loop above.
                                                if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (recordIsInactive)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader, "Field 'ftran.datecreated' value is empty but should have a value", "id", "Id", logError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", reader, "Field 'ftran.datecreated' value is empty but should have a value", "id", "Id", logError);
                                                    logError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingDefaultValue))
                                            {
                                                // The same emptiness rule as datecreated is applied,
                                                // with the same inactive-record downgrade to a
                                                // warning.
                                                if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (recordIsInactive)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader, "Field 'ftran.datemodified' value is empty but should have a value", "id", "Id", logError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", reader, "Field 'ftran.datemodified' value is empty but should have a value", "id", "Id", logError);
                                                    logError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingDefaultValue))
                                            {
                                                // A state of null or 0 counts as empty. Note that
                                                // recordIsInactive is derived from this same column,
                                                // so an empty state is never treated as inactive.
                                                if (reader.IsDBNull(fieldToCheck.Key) || reader.GetInt16Safe(fieldToCheck.Key) == 0)
                                                {
                                                    if (recordIsInactive)
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader, "Field 'ftran.state' value is empty but should have a value", "id", "Id", logError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ftran", reader, "Field 'ftran.state' value is empty but should have a value", "id", "Id", logError);
                                                    logError = false;
                                                }
                                            }
                                            break;
                                        case "ft_type":
                                            // The type column is checked against a fixed set of
                                            // codes only when ValidKeyValueList is enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidKeyValueList))
                                            {
                                                // A null type is not reported here, so only values
                                                // that are present but unrecognised raise a warning.
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var keyValue = reader.GetStringSafe(fieldToCheck.Key);
                                                    // Ten single-letter codes are accepted, compared
                                                    // with == as exact, case-sensitive strings. For
                                                    // example, "a" or "A " would not match "A" and would
                                                    // be reported.
                                                    if (keyValue != "A" && keyValue != "D" && keyValue != "E" && 
                                                        keyValue != "M" && keyValue != "O" && keyValue != "P" && 
                                                        keyValue != "R" && keyValue != "S" && keyValue != "T" && 
                                                        keyValue != "Y")
                                                    {
                                                        // Unrecognised codes are warnings, not errors.
                                                        // ToKeyDisplayText formats the offending value for
                                                        // the message, and the text lists the accepted
                                                        // codes.
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            "Unrecognized code '" + keyValue.ToKeyDisplayText() +
                                                            "' in field 'ftran." + fieldToCheck.Value + "'. Recognized codes are 'A, D, E, M, O, P, R, S, T, Y'",
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ft_period":
                                            // The same pattern is used for every numeric column
                                            // from here on: a minimum test then a maximum test,
                                            // each under its own rule, each skipping null values.
                                            // Here the range is -9 to 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-9);
                                                    // A zero value is exempt from both limits. The
                                                    // comparison is made by FieldValueIsLess on the
                                                    // reader column rather than on value1, which only
                                                    // fills the message. For example, -10 is reported
                                                    // and 0 is not.
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            // The maximum test re-reads the value independently of
                                            // the minimum test, so either test works with the
                                            // other rule switched off. For example, a period of
                                            // 100 is reported as above 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(99);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The year is range-checked from -999 to 9999, and values
                                        // outside it are reported as errors.
                                        case "ft_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            // For example, a year of 10000 is reported as above
                                            // 9999, while 2024 or 0 are not reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(9999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This is one of four wide-range money-style columns (with
                                        // ft_deprtp, ft_deprtd and ft_curcost) whose out-of-range
                                        // values are reported as warnings with "expected" wording,
                                        // rather than errors with "allowed" wording.
                                        case "ft_deprty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    // The limit -999999999999 fits in a long, so this
                                                    // uses the decimal constructor that takes a long and
                                                    // loses no digits.
                                                    var value2 = new decimal(-999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprty' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    // The upper limit has one more digit than the lower
                                                    // limit's magnitude, so the accepted range is not
                                                    // symmetric: -999999999999 to 9999999999999.
                                                    var value2 = new decimal(9999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprty' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The quantity is checked from -9999999 to 99999999, and
                                        // breaches are errors.
                                        case "ft_qty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-9999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_qty' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            // For example, 100000000 is reported as above the
                                            // maximum, while 99999999 is accepted.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(99999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_qty' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This uses the same warning-level limits as ft_deprty:
                                        // -999999999999 to 9999999999999.
                                        case "ft_deprtp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprtp' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(9999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprtp' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This also uses the shared wide range and warning level,
                                        // with its own column name in the messages.
                                        case "ft_deprtd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprtd' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(9999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprtd' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;                                        
                                        // This is checked as an error from -9999999 to 99999999,
                                        // the same limits as ft_qty.
                                        case "ft_dispno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-9999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_dispno' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(99999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_dispno' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The sequence must lie between -99 and 999. For example,
                                        // 1000 or -100 is reported, while 0 is exempt like every
                                        // other numeric column.
                                        case "ft_seq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-99);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_seq' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_seq' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The accepted range is -999 to 9999, reported as errors.
                                        case "ft_lifeuse":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_lifeuse' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(9999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_lifeuse' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The accepted range is -99 to 999, the same as ft_seq,
                                        // reported as errors.
                                        case "ft_deprun":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-99);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprun' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ftran", reader,
                                                            string.Format("Field 'ftran.ft_deprun' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This is the last of the warning-level wide-range
                                        // columns, with the same limits as ft_deprty.
                                        case "ft_curcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(-999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsLess(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_curcost' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var value1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    var value2 = new decimal(9999999999999);
                                                    if (value1 != decimal.Zero && reader.FieldValueIsGreater(fieldToCheck.Key, value2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ftran", reader,
                                                            string.Format("Field 'ftran.ft_curcost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1),
                                                            "id", "Id", logError);
                                                        logError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens its own reader, so
                        // the two are never open together.
                        reader.Close();
                        reader = null;
                    }
                    // This closes the timing started before the scan. It runs even when the reader
                    // was null, and also after a cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ftran,Summary,Invalid values");
                }

                // The duplicate check is independent of the scan above and runs even when no scan
                // happened, provided the rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The timing pair is written whenever the rule is on, even when the conditions
                    // below skip the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ftran,Summary,Duplicates");
                    // Duplicates are not looked for during a pre-migration check, after a
                    // cancellation, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableDefinition.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouped query returns one row per id value that appears more than
                        // once, so three records sharing one id produce one report, not three.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM ftran GROUP BY id HAVING count(*) > 1", "ftran", "");
                        if (reader != null)
                        {
                            var count = 0;
                            // This loop does not check for cancellation, so it reads every
                            // duplicate group once the query has started.
                            while (reader.Read())
                            {
                                // The id is read through GetExpression for the message. The final
                                // flag is true only for the first group and then once every 100000
                                // groups, as set by the reset below.
                                HealthCheckerFeedback.LogTableError("ftran", reader,
                                    "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id", count == 0);
                                count++;
                                // Resetting at 100000 makes the flag true again for the 100001st
                                // group, the 200001st group and so on, rather than only once.
                                if (count == 100000) count = 0;
                            }
                            // The duplicate reader is closed before the phase ends.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ftran,Summary,Duplicates");
                }
            }
            // This closes the phase opened at the top of the method. It runs in every case,
            // including when the table was missing or the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
