/*
 * Validates the crline table of a SQL Server company database and reports what it finds through
 * HealthCheckerFeedback as table errors or warnings. One full-table scan checks each row for
 * unreadable numeric values, very old dates, empty required fields and numbers outside fixed
 * bounds. Grouped queries then look for duplicate keys, and left-join queries look for rows whose
 * foreign keys have no parent in pname, cname, cware, crhead or cgline. Each check runs only when
 * its column exists and DoCheckRule allows its rule type. The shared ProcessCancelled flag stops
 * work between steps and between rows of the scan.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Collections.Concurrent;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for a SQL Server Company Database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the crline checks in a fixed order: phase start, the row scan, duplicate queries,
        /// orphan queries, then phase end. Each step opens its own reader and closes it before the
        /// next step begins, so only one reader on this table is open at a time. A missing column
        /// disables only the checks that need it; the rest still run.
        /// </summary>
        private void ValidateTable_crline()
        {
            // This call is paired with LogPhaseEnd at the end of the method, which runs even when
            // the table does not exist. A missing table therefore still produces a phase with no
            // findings.
            HealthCheckerFeedback.LogPhaseStart("Table crline", "crline", "R.T.V. Lines");

            // When the table is absent, every check is skipped and nothing is logged between phase
            // start and phase end.
            if (Database.DoesTableExist("crline"))
            {
                // This column list is the single source for all the existence tests below, and
                // also for the ordinals passed to the reader. The empty second argument is passed
                // as it stands.
                var fields = Database.GetAllFieldNames("crline", "");
                // Collects column names that the scan reads by name to see whether they can be
                // converted. It is filled only while the Decimal rule is on, and only with columns
                // present in the table.
                var integerDataTypes = new List<string>();

                // Each line repeats the rule test, so turning the Decimal rule off leaves the list
                // empty. Adding a column here also requires it to exist in the table, or it is
                // silently skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("id")) integerDataTypes.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("ri_line")) integerDataTypes.Add("ri_line");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("ri_cgline")) integerDataTypes.Add("ri_cgline");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("ri_weight")) integerDataTypes.Add("ri_weight");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("ri_qtyret")) integerDataTypes.Add("ri_qtyret");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("ri_cost")) integerDataTypes.Add("ri_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && fields.Contains("ri_value")) integerDataTypes.Add("ri_value");

                // Pairs a column ordinal with its name, so the scan can read dates by position and
                // still name the column in messages. For example, if datecreated were the third
                // name returned, the pair would be (2, "datecreated"), assuming GetArrayIndex is
                // zero-based.
                var dateFields = new List<KeyValuePair<int, string>>();

                // The index from GetArrayIndex is used directly as the reader ordinal for the
                // SELECT * query. It must therefore match the position at which SQL Server returns
                // that column.
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && fields.Contains("ri_retdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_retdate"), "ri_retdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Unlike the two lists above, this one is filled without any rule test. Each
                // switch case checks its own rule later, so the list is non-empty whenever one of
                // these columns exists. That alone is enough to make the full scan run.
                List<KeyValuePair<int, string>> notZeroDataFields = new List<KeyValuePair<int, string>>();

                if (fields.Contains("id")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("ri_line")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_line"), "ri_line"));
                if (fields.Contains("ri_cgline")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_cgline"), "ri_cgline"));
                if (fields.Contains("ri_weight")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_weight"), "ri_weight"));
                if (fields.Contains("ri_qtyret")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_qtyret"), "ri_qtyret"));
                if (fields.Contains("ri_cost")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_cost"), "ri_cost"));
                if (fields.Contains("ri_value")) notZeroDataFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ri_value"), "ri_value"));

                // The scan runs if any list has entries. Because notZeroDataFields is not
                // rule-gated, a table with an id column is scanned even when every value rule is
                // switched off.
                if (integerDataTypes.Count > 0 || dateFields.Count > 0 || notZeroDataFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key passed here must equal the one passed to LogEndTime after the scan,
                    // so that the start and end times pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crline,Summary,Invalid values");

                    // A full-table read, one row at a time. The ordinals stored in dateFields and
                    // notZeroDataFields index into this column set.
                    var reader = Database.GetDataReader("SELECT * FROM [crline]", "crline", "");

                    // When no reader is returned, the scan is skipped without a message, but the
                    // end time below is still logged.
                    if (reader != null)
                    {
                        // Drives only the batch progress message. It advances once per numeric
                        // field read, not once per row.
                        var recordCounter = 0;
                        // Starts true and becomes false after the first issue this scan logs for a
                        // field read, zero check or range check. Later calls pass false. The date
                        // checks pass true on their own terms.
                        var firstRun = true;

                        // Variables for batch indexing
                        var batchIndex = 0;

                        // Receives the converted text only so that the read is performed. The
                        // conversion is what raises the exception the catch blocks report.
                        var fieldValue = string.Empty;

                        // Cancellation is tested before each row. A cancel stops the loop at a row
                        // boundary and falls through to closing the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every row, so a field that failed to read is excluded
                            // from the value checks on that row only.
                            var fieldsNotToCheckValueAgainstIfTheRecordFailed = new List<string>();

                            // Check that the value of each numeric field can be read
                            foreach (var fieldName in integerDataTypes)
                            {
                                // Reading by name and calling ToString forces the provider to
                                // convert the stored value. A value it cannot convert surfaces
                                // here rather than in the checks further down.
                                try
                                {
                                    // Check if we can read the value from the record
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This error occurs when an invalid value has been put in the field
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("crline", reader, "Cannot read value from 'crline." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                    else
                                        HealthCheckerFeedback.LogTableError("crline", reader, "Cannot read value from 'crline." + fieldName + "'. Reason: " + ex.Message + ".", @"ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);

                                    // Add this field to our not to check list as the record failed in some way so it is not worth checking for invalid data in the field
                                    fieldsNotToCheckValueAgainstIfTheRecordFailed.Add(fieldName);

                                    // Cleared after the first logged read failure, so the flag
                                    // passed to later calls in this scan is false.
                                    firstRun = false;
                                }
                                catch (Exception ex)
                                {
                                    // This branch does not add the field to the exclusion list.
                                    // The switch below will still test this field for the same
                                    // row.
                                    HealthCheckerFeedback.LogTableError("crline", reader, "Cannot read value from 'crline." + fieldName + "'. Reason: " + ex.Message + ".", @"ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                    firstRun = false;
                                }

                                // The increment sits inside the per-field loop. With all seven
                                // numeric columns present, 100000 is reached after about 14286
                                // rows (100000 / 7) rather than 100000 rows.
                                recordCounter++;

                                // When no numeric columns are listed, this block never runs and no
                                // batch messages appear, however many rows are read.
                                if (recordCounter == 100000)
                                {
                                    batchIndex++;

                                    // batchIndex counts completed blocks of 100000 field reads, so
                                    // the first message says batch 1.
                                    HealthCheckerFeedback.LogPhaseMessage($@"Checking for invalid values batch {batchIndex}");

                                    // Resetting to zero, rather than taking a remainder, makes the
                                    // message fire again after every further 100000 reads.
                                    recordCounter = 0;
                                }
                            }

                            // Dates can't be less than ~ yr 1899
                            foreach (var columnDefinition in dateFields)
                            {
                                // Null dates are skipped. Only years before 1899 go on to the
                                // inner test. For example, 1800 is logged as a suspect warning,
                                // 1700 is logged as an invalid error, and 1950 is not logged.
                                if (!reader.IsDBNull(columnDefinition.Key) && reader.GetDateTime(columnDefinition.Key).Year < 1899)
                                {
                                    // The date is read a second time so that it can be formatted
                                    // as dd/MM/yyyy and given a severity by year. The final true
                                    // argument is passed whatever earlier issues were logged for
                                    // the row.
                                    var _date = reader.GetDateTime(columnDefinition.Key);

                                    // Less than this value cannot be stored in SQL DateTime field
                                    if (_date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("crline", reader, "Invalid date '" + _date.ToString("dd/MM/yyyy") + @"' in field '" + columnDefinition.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("crline", reader, "Suspect date '" + _date.ToString("dd/MM/yyyy") + @"' in field '" + columnDefinition.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Compares the text form of state with "2". A null state converts to
                            // an empty string, so such a record is treated as not deleted.
                            bool isDeletedRecord = fields.Contains("state") && reader["state"].ToString() == "2";

                            // There's no need to check these fields if there is invalid data in the field as this field will have been identified in the previous step(s)

                            foreach (var columnDefinition in notZeroDataFields)
                            {
                                // Skips value checks for fields whose read already failed with
                                // InvalidOperationException on this row. The same column is not
                                // reported twice for one cause.
                                if (!fieldsNotToCheckValueAgainstIfTheRecordFailed.Contains(columnDefinition.Value))
                                {
                                    // Matches on the column name stored in the pair. Each case
                                    // tests its own rule before doing anything, so a listed column
                                    // can still go unchecked.
                                    switch (columnDefinition.Value)
                                    {
                                        case "id":
                                            // The id, datecreated, datemodified and state cases
                                            // are all gated by the Zero rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Zero))
                                            {
                                                // Null is always reported. Zero is reported only
                                                // outside a pre-migration check, so a pre-migration
                                                // run flags a null id but not an id of 0.
                                                if (reader.IsDBNull(columnDefinition.Key) || (reader.GetInt32Safe(columnDefinition.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // For a record whose state is "2", an empty required
                                                    // field is logged as a warning; for any other state
                                                    // it is an error. The same split is used for the
                                                    // other three empty-field cases.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", reader, @"Field 'crline.id' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", reader, @"Field 'crline.id' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);

                                                    // Shared with the read-failure and range checks, so
                                                    // whichever check logs first in the scan is the only
                                                    // one that passes true.
                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        // A date equal to VariantBlankDate is treated the same as
                                        // null and reported as empty.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Zero))
                                            {
                                                // A null is caught by IsDBNull before GetDateTime is
                                                // reached, because the || stops evaluating once the
                                                // first test is true.
                                                if (reader.IsDBNull(columnDefinition.Key) || reader.GetDateTime(columnDefinition.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", reader, @"Field 'crline.datecreated' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", reader, @"Field 'crline.datecreated' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);

                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        // Same test and severity split as datecreated, applied to
                                        // datemodified.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Zero))
                                            {
                                                if (reader.IsDBNull(columnDefinition.Key) || reader.GetDateTime(columnDefinition.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", reader, @"Field 'crline.datemodified' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", reader, @"Field 'crline.datemodified' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);

                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        // A state of 0 or null counts as empty. A record whose
                                        // state is empty can never be "2", so it is always
                                        // reported as an error, not a warning.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Zero))
                                            {
                                                // Uses GetInt16Safe here, where the id case uses
                                                // GetInt32Safe.
                                                if (reader.IsDBNull(columnDefinition.Key) || reader.GetInt16Safe(columnDefinition.Key) == 0)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", reader, @"Field 'crline.state' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", reader, @"Field 'crline.state' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);

                                                    firstRun = false;
                                                }
                                            }
                                            break;

                                        // Bounds for ri_line are -999999 and 9999999. A value of 0
                                        // is exempt from both checks.
                                        case "ri_line":
                                            // The lower-bound test runs under GreaterThanMinMax
                                            // and the upper-bound test under LessThanMinMax, so
                                            // each rule can be turned off on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    // The decimal is read only for the zero test and the
                                                    // message text. The comparison itself is delegated
                                                    // to FieldValueIsLess on the raw column.
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var min = new decimal(-999999);

                                                    // For example, -1000000 is non-zero and lies below
                                                    // -999999, so an error is logged. -999999 itself
                                                    // passes.
                                                    if (_value != decimal.Zero && reader.FieldValueIsLess(columnDefinition.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_line' value '{_value}' is less than the allowed minimum value '-999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            // Re-reads the value independently, so this check does
                                            // not depend on the lower-bound block having run.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var max = new decimal(9999999);

                                                    // For example, 10000000 exceeds 9999999 and is
                                                    // logged as an error. 0 would be skipped even though
                                                    // it lies inside the range.
                                                    if (_value != decimal.Zero && reader.FieldValueIsGreater(columnDefinition.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_line' value '{_value}' is greater than the allowed maximum value '9999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Uses the same bounds as ri_line (-999999 to 9999999) and
                                        // the same zero exemption and error severity.
                                        case "ri_cgline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var min = new decimal(-999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsLess(columnDefinition.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_cgline' value '{_value}' is less than the allowed minimum value '-999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var max = new decimal(9999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsGreater(columnDefinition.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_cgline' value '{_value}' is greater than the allowed maximum value '9999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // ri_weight is the only range check here logged as a
                                        // warning. Its bounds are -99999 and 999999, and a message
                                        // says "expected" rather than "allowed".
                                        case "ri_weight":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var min = new decimal(-99999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsLess(columnDefinition.Key, min))
                                                    {
                                                        // For example, a weight of -100000 produces a
                                                        // warning here and does not stop the row's other
                                                        // checks.
                                                        HealthCheckerFeedback.LogTableWarning("crline", reader, $"Field 'crline.ri_weight' value '{_value}' is less than the expected minimum value '-99999' for this field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var max = new decimal(999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsGreater(columnDefinition.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crline", reader, $"Field 'crline.ri_weight' value '{_value}' is greater than the expected maximum value '999999' for this field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Bounds for ri_qtyret are -99999999 and 999999999.
                                        // Breaches are errors.
                                        case "ri_qtyret":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var min = new decimal(-99999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsLess(columnDefinition.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_qtyret' value '{_value}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var max = new decimal(999999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsGreater(columnDefinition.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_qtyret' value '{_value}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Bounds for ri_cost are -99999999999 and 999999999999.
                                        // Both literals fit in a long, so the decimal constructor
                                        // used here takes them exactly.
                                        case "ri_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var min = new decimal(-99999999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsLess(columnDefinition.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_cost' value '{_value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var max = new decimal(999999999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsGreater(columnDefinition.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_cost' value '{_value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Uses the same bounds as ri_cost. A breach of either
                                        // bound is an error.
                                        case "ri_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var min = new decimal(-99999999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsLess(columnDefinition.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_value' value '{_value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinMax))
                                            {
                                                if (!reader.IsDBNull(columnDefinition.Key))
                                                {
                                                    var _value = reader.GetDecimalSafe(columnDefinition.Key);

                                                    var max = new decimal(999999999999);

                                                    if (_value != decimal.Zero && reader.FieldValueIsGreater(columnDefinition.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", reader, $"Field 'crline.ri_value' value '{_value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "ri_rhref|ri_line", "RTV Reference|Line Number", firstRun);
                                                        firstRun = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Reached after the last row or after a cancel. Clearing the variable
                        // keeps the closed reader from being reused in this scope.
                        reader.Close();

                        reader = null;
                    }

                    // Logged even when the reader was null or the scan was cancelled, so the
                    // timing pair is never left open.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crline,Summary,Invalid values");
                }

                // The duplicate checks do not depend on the scan and run even if the scan was
                // cancelled; each inner block re-tests cancellation itself.
                if (DoCheckRule(HealthCheckerRuleTypes.LookForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crline,Summary,Duplicates");

                    // Needs both parts of the composite key. If either column is missing, this
                    // check is skipped with no message.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("ri_rhref") && fields.Contains("ri_line"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per repeated key pair, not one per duplicate record. For
                        // example, three rows sharing the same ri_rhref and ri_line produce a
                        // single error.
                        var reader = Database.GetDataReader(@"SELECT [ri_rhref],[ri_line], count(*) FROM [crline] GROUP BY [ri_rhref],[ri_line] HAVING count(*) > 1", "crline", "");

                        if (reader != null)
                        {
                            var recordCounter = 0;

                            while (reader.Read())
                            {
                                // GetExpression builds the displayed key from the pipe-separated
                                // column list. The last argument is true only for the first row,
                                // and again after each reset of the counter.
                                HealthCheckerFeedback.LogTableError("crline", reader, @"Duplicate values '" + reader.GetExpression("ri_rhref|ri_line") + @"' found in 'ri_rhref|ri_line'. This should be unique.", @"ri_rhref|ri_line", "RTV Reference|Line Number", (recordCounter == 0));
                                recordCounter++;

                                // After 100000 reported keys the counter returns to 0, so the next
                                // row passes true again.
                                if (recordCounter == 100000)
                                    recordCounter = 0;
                            }

                            reader.Close();

                            reader = null;
                        }
                    }

                    // Skipped on a pre-migration check, which matches the id zero test above that
                    // also relaxes its rule in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // One row per id value that occurs more than once. A null id does not form
                        // such a group, because count(*) in the query groups all nulls together
                        // and reports them under a null id only if there are two or more.
                        var reader = Database.GetDataReader(@"SELECT [id], count(*) FROM [crline] GROUP BY [id] HAVING count(*) > 1", "crline", "");

                        if (reader != null)
                        {
                            var recordCounter = 0;

                            while (reader.Read())
                            {
                                // Identifies the finding by the id column alone, with the label
                                // "Id", unlike the other checks, which use the composite key.
                                HealthCheckerFeedback.LogTableError("crline", reader, @"Duplicate values '" + reader.GetExpression("id") + @"' found in 'id'. This should be unique.", @"id", "Id", (recordCounter == 0));
                                recordCounter++;

                                if (recordCounter == 100000)
                                    recordCounter = 0;
                            }

                            reader.Close();

                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.crline,Summary,Duplicates");
                }

                // Each of the five parent checks below tests cancellation and the child column
                // before it starts, and logs its own start and end times.
                if (DoCheckRule(HealthCheckerRuleTypes.LookForOrphans))
                {
                    // Without ri_account the whole pname check, including its timing, is skipped.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("ri_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,pname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's key column is checked before the join is built. If it is
                        // missing, no query runs, but the end time below is still logged.
                        var parentFields = Database.GetAllFieldNames("pname", "crline");

                        if (parentFields.Contains("pn_account"))
                        {
                            // Rows whose parent match is null after the outer join are the
                            // orphans. Blank child keys are excluded, so an empty ri_account is
                            // not reported.
                            var reader = Database.GetDataReader(@"SELECT child.* FROM [crline] child LEFT OUTER JOIN [pname] parent on child.[ri_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[ri_account] <> '') ", "crline", "");

                            if (reader != null)
                            {
                                var recordCounter = 0;

                                while (reader.Read())
                                {
                                    // Reports the unmatched key value as formatted by
                                    // ToKeyDisplayText, while the record is identified by ri_rhref
                                    // and ri_line.
                                    HealthCheckerFeedback.LogTableError("crline", reader, @"Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["ri_account"]) + @"'", "ri_rhref|ri_line", "RTV Reference|Line Number", recordCounter == 0);
                                    recordCounter++;

                                    // Resets as in the duplicate loops, so the first-row flag
                                    // turns true again after each 100000 orphans.
                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();

                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,pname,Orphans");
                    }

                    // Same pattern as the pname check, joining ri_cnref to cname.cn_ref and
                    // skipping blank references.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("ri_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,cname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFields = Database.GetAllFieldNames("cname", "crline");

                        if (parentFields.Contains("cn_ref"))
                        {
                            var reader = Database.GetDataReader(@"SELECT child.* FROM [crline] child LEFT OUTER JOIN [cname] parent on child.[ri_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[ri_cnref] <> '') ", "crline", "");

                            if (reader != null)
                            {
                                var recordCounter = 0;

                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crline", reader, @"Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["ri_cnref"]) + @"'", "ri_rhref|ri_line", "RTV Reference|Line Number", recordCounter == 0);
                                    recordCounter++;

                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();

                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,cname,Orphans");
                    }

                    // Same pattern, joining ri_retware to cware.cw_code. Only the warehouse column
                    // is tested.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("ri_retware"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,cware,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFields = Database.GetAllFieldNames("cware", "crline");

                        if (parentFields.Contains("cw_code"))
                        {
                            var reader = Database.GetDataReader(@"SELECT child.* FROM [crline] child LEFT OUTER JOIN [cware] parent on child.[ri_retware] = parent.[cw_code] where parent.[cw_code] is null and (child.[ri_retware] <> '') ", "crline", "");

                            if (reader != null)
                            {
                                var recordCounter = 0;

                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crline", reader, @"Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["ri_retware"]) + @"'", "ri_rhref|ri_line", "RTV Reference|Line Number", recordCounter == 0);
                                    recordCounter++;

                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();

                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,cware,Orphans");
                    }

                    // Same pattern, joining ri_rhref to crhead.rh_ref. A line whose reference is
                    // blank is not treated as orphaned.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("ri_rhref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,crhead,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFields = Database.GetAllFieldNames("crhead", "crline");

                        if (parentFields.Contains("rh_ref"))
                        {
                            var reader = Database.GetDataReader(@"SELECT child.* FROM [crline] child LEFT OUTER JOIN [crhead] parent on child.[ri_rhref] = parent.[rh_ref] where parent.[rh_ref] is null and (child.[ri_rhref] <> '') ", "crline", "");

                            if (reader != null)
                            {
                                var recordCounter = 0;

                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crline", reader, @"Referential integrity issue. No matching record can be found in 'crhead' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["ri_rhref"]) + @"'", "ri_rhref|ri_line", "RTV Reference|Line Number", recordCounter == 0);
                                    recordCounter++;

                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();

                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,crhead,Orphans");
                    }

                    // The cgline link is a two-part key, so both child columns and both parent
                    // columns must exist before the query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("ri_cgref") && fields.Contains("ri_cgline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,cgline,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFields = Database.GetAllFieldNames("cgline", "crline");

                        if (parentFields.Contains("ci_chref") && parentFields.Contains("ci_line"))
                        {
                            // A row is an orphan when no parent matches on both parts and at least
                            // one part is set. For example, ri_cgref blank with ri_cgline 3 is
                            // still checked; blank with 0 is ignored.
                            var reader = Database.GetDataReader(@"SELECT child.* FROM [crline] child LEFT OUTER JOIN [cgline] parent on child.[ri_cgref] = parent.[ci_chref] and child.[ri_cgline] = parent.[ci_line] where parent.[ci_chref] is null and (child.[ri_cgref] <> '' or child.[ri_cgline] <> (0)) ", "crline", "");

                            if (reader != null)
                            {
                                var recordCounter = 0;

                                while (reader.Read())
                                {
                                    // Shows both parts of the missing key joined by a pipe, in the
                                    // same order as the join.
                                    HealthCheckerFeedback.LogTableError("crline", reader, @"Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["ri_cgref"]) + @"|" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["ri_cgline"]) + @"'", "ri_rhref|ri_line", "RTV Reference|Line Number", recordCounter == 0);
                                    recordCounter++;

                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();

                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,cgline,Orphans");
                    }

                    // Written under a group key that covers all five parent checks. It is logged
                    // even when cancellation or missing columns skipped every one of them.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crline,Orphans");
                }
            }

            // Runs whether or not the table existed and whether or not processing was cancelled,
            // so every phase start is matched by an end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
