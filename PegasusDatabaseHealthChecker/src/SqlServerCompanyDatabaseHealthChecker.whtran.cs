/*
 * Scans the whtran table and reports data problems through HealthCheckerFeedback, as one step of
 * the SQL Server company database health check. The method fetches the column list once and builds
 * three lists from it: columns read as text, date columns, and columns whose contents are
 * validated. It then makes a single pass over every row to read, date-check and validate each
 * listed column. After that it runs a GROUP BY query for repeated id values and two anti-join
 * queries for whtran rows with no matching parent row in wname or wpayd. Each check is gated by
 * DoCheckRule and, except the first, by the cancellation flag.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        #region Table Validations

        /// <summary>
        /// Runs every enabled check for whtran in a fixed order: the invalid-values row scan, then
        /// duplicate ids, then orphaned foreign keys. Each stage opens, drains and closes its own
        /// reader before the next stage starts. So at most one of this method's readers is open at
        /// a time, and an early stage that finds no reader does not stop the later stages.
        /// </summary>
        private void ValidateTable_whtran()
        {
            // Opens the logging phase for this table. The matching LogPhaseEnd at the end of the
            // method sits outside the table-exists test, so a missing table still produces a phase
            // that opens and closes with no findings.
            HealthCheckerFeedback.LogPhaseStart("Table whtran", "whtran", "Transaction History");

            // When the table is absent, none of the column lists are built and no queries run. The
            // method only opens and closes the phase.
            if (Database.DoesTableExist("whtran"))
            {
                //Build a list of string fields to pass to the Read method so that it will only process the table rows once per record
                string[] fieldNames = Database.GetAllFieldNames(
                    "whtran"
                    , "");

                // Columns named here are later read through reader[name].ToString(), so a value
                // the provider cannot convert is caught and reported for that column. The list is
                // filled only when the NegativeValues rule is enabled, and each column is added
                // only if it exists in the table. With the rule off, the list stays empty and the
                // read stage does nothing.
                List<string> stringFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"id")) stringFields.Add(@"id");

                
                // Added with the same rule gate and existence test as the column above. The rule
                // is tested again for every column, and each test has the same outcome within one
                // call.
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_permval")) stringFields.Add(@"w4_permval");

                
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_tempval")) stringFields.Add(@"w4_tempval");

                
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_units")) stringFields.Add(@"w4_units");

                
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_rate")) stringFields.Add(@"w4_rate");

                
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_payval")) stringFields.Add(@"w4_payval");

                
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_baltd")) stringFields.Add(@"w4_baltd");

                
                if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                    if (fieldNames.Contains(@"w4_baltdtp")) stringFields.Add(@"w4_baltdtp");

                // Each entry pairs the column's ordinal in fieldNames with its name, so the row
                // loop can call IsDBNull and GetDateTime by index. Entries are added only when the
                // OldDates rule is enabled and the column exists.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates))
                    if (fieldNames.Contains(@"datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated"), @"datecreated"));

                
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates))
                    if (fieldNames.Contains(@"datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified"), @"datemodified"));

                
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates))
                    if (fieldNames.Contains(@"w4_paydte")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_paydte"), @"w4_paydte"));

                
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates))
                    if (fieldNames.Contains(@"sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_crdate"), @"sq_crdate"));

                // Unlike the two lists above, this list is built whatever rules are enabled. Each
                // switch case below tests its own rule per row, so a column can be listed here and
                // still be skipped on every row. The order of the Add calls sets the order in
                // which each row's checks run and are logged.
                var validatedFieldNames = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains(@"id")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"id"), @"id"));

                if (fieldNames.Contains(@"datecreated")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated"), @"datecreated"));

                if (fieldNames.Contains(@"datemodified")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified"), @"datemodified"));

                if (fieldNames.Contains(@"state")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"state"), @"state"));

                if (fieldNames.Contains(@"w4_ref")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_ref"), @"w4_ref"));

                if (fieldNames.Contains(@"w4_permval")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_permval"), @"w4_permval"));

                if (fieldNames.Contains(@"w4_tempval")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_tempval"), @"w4_tempval"));

                if (fieldNames.Contains(@"w4_units")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_units"), @"w4_units"));

                if (fieldNames.Contains(@"w4_rate")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_rate"), @"w4_rate"));

                if (fieldNames.Contains(@"w4_payval")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_payval"), @"w4_payval"));

                if (fieldNames.Contains(@"w4_baltd")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_baltd"), @"w4_baltd"));

                if (fieldNames.Contains(@"w4_baltdtp")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_baltdtp"), @"w4_baltdtp"));

                // w4_payfrq appears only in this list, so it is validated against its code set but
                // never read in the text-read stage.
                if (fieldNames.Contains(@"w4_payfrq")) validatedFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"w4_payfrq"), @"w4_payfrq"));

                // The scan is skipped only when all three lists are empty. validatedFieldNames
                // gets an entry whenever any of its columns exists, so in practice the scan runs
                // whenever the table has at least one of those columns.
                if ((stringFields.Count > 0) || (dateFields.Count > 0) || (validatedFieldNames.Count > 0))
                {
                    // The start and end time markers share one key string, which the feedback
                    // object can use to pair them for the timing summary.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,Summary,Invalid values");
                    // Every column is selected. The Key ordinals were taken from fieldNames and
                    // are used directly on this reader, so the scan depends on this SELECT *
                    // returning columns in the same order that GetAllFieldNames listed them.
                    System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader($"SELECT * FROM [whtran]", "whtran", "");
                    // When no reader comes back, the scan is skipped silently, but LogEndTime
                    // below still runs, so the timing entry is closed either way.
                    if (reader != null)
                    {
                        // These counters only drive progress messages. They do not change which
                        // rows are read or how many findings are logged.
                        int batchCount = 0;
                        // firstPass starts true and is set to false after the first finding logged
                        // in this scan. Every later finding in the scan passes false. The date
                        // checks are the exception: they always pass true.
                        bool firstPass = true;
                        int batchNumber = 0;
                        // Declared outside the loop and overwritten by each read. The read's
                        // purpose is to surface conversion failures, and the text itself is never
                        // used afterwards.
                        string value = string.Empty;
                        // Cancellation is checked before each row is fetched, so a cancel takes
                        // effect between rows. Any checks on the current row finish first.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Don't check text fields when a DateTime error occurs
                            List<string> invalidDateFields = new List<string>();
                            // Reads each text-listed column by name. A conversion failure on one
                            // column is logged and the loop moves on, so one bad value does not
                            // stop the rest of the row or the scan.
                            foreach (var stringField in stringFields)
                            {
                                try
                                {
                                    value = reader[stringField].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // Matches the provider's message by its leading text and swaps
                                    // in a friendlier explanation about a value too large for the
                                    // field. Any other InvalidOperationException message is passed
                                    // through as the reason.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Cannot read value from 'whtran.{stringField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Unique ID", firstPass);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Cannot read value from 'whtran.{stringField}'. Reason: {ex.Message}.", @"id", @"Unique ID", firstPass);
                                    // Only this branch marks the column. A failure caught by the
                                    // general handler below is logged but does not mark the
                                    // column, so content validation still runs for it on this row.
                                    invalidDateFields.Add(stringField);
                                    firstPass = false;
                                }
                                catch (Exception ex)
                                {
                                    // Catches any other exception from the read. It logs the
                                    // exception's message under the same record identity, and the
                                    // column is not added to invalidDateFields.
                                    HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Cannot read value from 'whtran.{stringField}'. Reason: {ex.Message}.", @"id", @"Unique ID", firstPass);
                                    firstPass = false;
                                }

                                // The counter advances once per column read, not once per row.
                                // With all eight text columns present, a progress message appears
                                // about every 12,500 rows (100,000 ÷ 8). With the NegativeValues
                                // rule off, the counter never advances and no batch messages
                                // appear.
                                batchCount++;
                                if (batchCount == 100000)
                                {
                                    // batchNumber is never reset during the scan, so the messages
                                    // count up 1, 2, 3 and so on for the whole table.
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                    batchCount = 0;
                                }
                            }
                            // Date checks run whether or not the text read failed, and NULL dates
                            // are skipped here. Dates are judged by year alone.
                            foreach (var dateField in dateFields)
                            {
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    // Dates in 1899 or later pass. Earlier dates fall into two
                                    // groups: a date in 1752 or earlier is logged as an error, and
                                    // a date from 1753 to 1898 is logged as a warning. For
                                    // example, 15/06/1752 gives an error, 01/01/1850 gives a
                                    // warning, and 31/12/1899 passes.
                                    if (reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        var dt = reader.GetDateTime(dateField.Key);
                                        // The 1753 boundary matches the lowest year that SQL
                                        // Server's datetime type can store. Dates below it are
                                        // errors rather than suspect values.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Invalid date '{dt.ToString(@"dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Suspect date '{dt.ToString(@"dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", @"id", @"Unique ID", true);
                                    }
                                }
                            }
                            // Starts as false, so when the table has no state column every
                            // empty-value finding below is an error.
                            bool deleteFlag= new bool();

                            // A state whose text is exactly "2" sets the flag, and the empty-value
                            // cases then log a warning instead of an error. NULL or any other
                            // state leaves the flag false. The flag is recomputed for every row.
                            if (fieldNames.Contains(@"state"))
                                deleteFlag = (reader[@"state"].ToString() == @"2");
                            
                            // Walks the validated columns in list order and dispatches on the
                            // column name. A name with no matching case falls through the switch
                            // and nothing happens.
                            foreach (var validatedFieldName in validatedFieldNames)
                            {
                                //No point in validating the contents if we already know there is an issue with the format of the field
                                if (!invalidDateFields.Contains(validatedFieldName.Value))
                                {
                                    switch (validatedFieldName.Value)
                                    {

                                        case @"id": // Unique ID
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // An id counts as empty when it is NULL or reads as
                                                    // 0. During a pre-migration check, a zero id is
                                                    // accepted and only NULL is reported.
                                                    if (reader.IsDBNull(validatedFieldName.Key) || ((reader.GetInt32Safe(validatedFieldName.Key) == 0) && !IsPreMigrationHealthCheck))
                                                    {
                                                        // The same empty id is reported either as a warning
                                                        // or as an error, depending on the deleteFlag
                                                        // computed for this row.
                                                        if (deleteFlag)
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, @"Field 'whtran.id' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(@"whtran", reader, @"Field 'whtran.id' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            break;


                                        case @"datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // A date counts as empty when it is NULL or equals
                                                    // VariantBlankDate. The same test is used for
                                                    // datemodified below.
                                                    if (reader.IsDBNull(validatedFieldName.Key) || reader.GetDateTime(validatedFieldName.Key) == VariantBlankDate)
                                                    {
                                                        if (deleteFlag)
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            break;


                                        case @"datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    if (reader.IsDBNull(validatedFieldName.Key) || reader.GetDateTime(validatedFieldName.Key) == VariantBlankDate)
                                                    {
                                                        if (deleteFlag)
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            break;


                                        case @"state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // A state counts as empty when it is NULL or its
                                                    // Int16 reading is 0. The flag check above compares
                                                    // the text with "2", so a row with state 0 always
                                                    // gets this empty finding as an error, never as a
                                                    // warning.
                                                    if (reader.IsDBNull(validatedFieldName.Key) || reader.GetInt16Safe(validatedFieldName.Key) == 0)
                                                    {
                                                        if (deleteFlag)
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            break;


                                        case @"w4_ref":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // Only NULL or a zero-length string counts as empty.
                                                    // A value made only of spaces is not treated as
                                                    // empty by this test.
                                                    if (reader.IsDBNull(validatedFieldName.Key) || reader.GetStringSafe(validatedFieldName.Key) == @"")
                                                    {
                                                        if (deleteFlag)
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value is empty but should have a value", @"id", @"Unique ID", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            break;


                                        // The eight currency cases from w4_permval to w4_baltdtp
                                        // share the same structure. Each runs a lower-bound check
                                        // under FieldValidation and an upper-bound check under
                                        // OutOfMaxLength, and each can log at most one warning per
                                        // bound.
                                        case @"w4_permval": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_permval' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        // NULL was excluded just above, so the value read
                                                        // here is what the bounds are tested against. A
                                                        // value of exactly zero skips the comparison
                                                        // entirely.
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;

                                                        // The bound test is done by FieldValueIsLess on the
                                                        // reader column, not on currentValue; currentValue
                                                        // is used only for the zero skip and the message.
                                                        // For example, -1000000000 is below -999999999 and
                                                        // logs a warning, while -999999999 itself passes.
                                                        if (currentValue != 0.0m && reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                // Applies the ceiling of 9999999999. That is ten
                                                // nines, one digit more than the nine-digit floor,
                                                // so the accepted range is not symmetric around
                                                // zero. For example, 10000000000 is logged, while
                                                // 9999999999 passes.
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {
                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            // Read again rather than reused, because the
                                                            // currentValue from the lower-bound block is scoped
                                                            // to that block. Both blocks read the same column of
                                                            // the same row.
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue != 0.0m &&  reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Same bounds, rule gates and zero skip as w4_permval,
                                        // applied to w4_tempval.
                                        case @"w4_tempval": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_tempval' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;
                                                        if (currentValue != 0.0m &&  reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {

                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue !=0.0m &&  reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Same bounds, rule gates and zero skip as the other
                                        // currency columns, applied to w4_units.
                                        case @"w4_units": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_units' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;
                                                        if (currentValue !=0.0m &&  reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {
                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue !=0.0m &&  reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Same bounds, rule gates and zero skip as the other
                                        // currency columns, applied to w4_rate.
                                        case @"w4_rate": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_rate' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;
                                                        if (currentValue !=0.0m &&  reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {
                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue != 0.0m && reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Same bounds, rule gates and zero skip as the other
                                        // currency columns, applied to w4_payval.
                                        case @"w4_payval": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_payval' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;
                                                        if (currentValue != 0.0m && reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {
                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue != 0.0m && reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Same bounds, rule gates and zero skip as the other
                                        // currency columns, applied to w4_baltd.
                                        case @"w4_baltd": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_baltd' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;
                                                        if (currentValue != 0.0m && reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {
                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue != 0.0m && reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Same bounds, rule gates and zero skip as the other
                                        // currency columns, applied to w4_baltdtp.
                                        case @"w4_baltdtp": // Currency values
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidation))
                                                {
                                                    //Field 'w4_baltdtp' value '' is less than the expected minimum value '' for this field. 
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                        decimal minValidationValue = -999999999;
                                                        if (currentValue != 0.0m && reader.FieldValueIsLess(validatedFieldName.Key, minValidationValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is less than the expected minimum value '{minValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfMaxLength))
                                                    {
                                                        if (!reader.IsDBNull(validatedFieldName.Key))
                                                        {
                                                            decimal currentValue = reader.GetDecimalSafe(validatedFieldName.Key);
                                                            decimal maxValidationValue = 9999999999;
                                                            if (currentValue != 0.0m && reader.FieldValueIsGreater(validatedFieldName.Key, maxValidationValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Field '{@"whtran"}.{validatedFieldName.Value}' value '{currentValue}' is greater than the expected maximum value '{maxValidationValue}' for this field", @"id", @"Unique ID", firstPass);
                                                                firstPass = false;
                                                            }
                                                        }
                                                    }
                                            }
                                            break;


                                        // Checks the pay frequency against a fixed set of codes
                                        // under the InvalidValues rule. A NULL value is not
                                        // reported.
                                        case @"w4_payfrq": // Valid Options
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                                {
                                                    if (!reader.IsDBNull(validatedFieldName.Key))
                                                    {
                                                        var value_whtran_w4_payfrq = reader.GetStringSafe(validatedFieldName.Key);
                                                        // The comparison is exact and case-sensitive, with
                                                        // no trimming. "m", "W " and a non-NULL empty string
                                                        // are all reported as unrecognized, while "2", "4",
                                                        // "M" and "W" pass.
                                                        if ((value_whtran_w4_payfrq != @"2") && (value_whtran_w4_payfrq != @"4") && (value_whtran_w4_payfrq != @"M") && (value_whtran_w4_payfrq != @"W"))
                                                        {
                                                            // The value goes through ToKeyDisplayText before it
                                                            // appears in the message. The list of accepted codes
                                                            // is written into the message text, so any change to
                                                            // the codes above must also be made here.
                                                            HealthCheckerFeedback.LogTableWarning(@"whtran", reader, $"Unrecognized code '{value_whtran_w4_payfrq.ToKeyDisplayText()}' in field '{@"whtran"}.{validatedFieldName.Value}'. Recognized codes are '2, 4, M, W'", @"id", @"Unique ID", firstPass);
                                                            firstPass = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether the table was fully
                        // read or the scan was cancelled. A connection is assumed to allow only
                        // one open reader at a time, so this reader must be closed before the next
                        // stage opens another.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,Summary,Invalid values");
                }
                // The timing markers are logged whenever the Duplicates rule is enabled, even when
                // the inner conditions skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,Summary,Duplicates");
                    // The duplicate query is not run after a cancel, during a pre-migration check,
                    // or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains(@"id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that appears more than once, with its
                        // count. A NULL id, if present more than once, forms its own group and is
                        // reported the same way.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader($"SELECT [id], count(*) FROM [whtran] GROUP BY [id] HAVING count(*) > 1", "whtran", "");
                        if (reader != null)
                        {
                            int batchCount = 0;

                            // This loop does not check the cancellation flag, so every duplicate
                            // group returned is logged.
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps to 0. For example, it is true for the
                                // 1st, 100,001st and 200,001st group and false for all others.
                                HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Duplicate values '{reader.GetExpression(@"id")}' found in 'id'. This should be unique.", @"id", @"Unique ID", (batchCount == 0));

                                batchCount++;
                                // Resetting at 100,000 only affects the flag passed above. Unlike
                                // the main scan, this stage logs no progress message.
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,Summary,Duplicates");
                }

                // Two independent orphan checks follow, one for each parent table. Each has its
                // own cancellation and column-existence test, so either can run without the other.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // Runs only if whtran has the w4_ref foreign key column. The parent table's
                    // key column is checked separately below.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"w4_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        // Reads the parent table's columns, passing whtran as the second argument.
                        // When the parent lacks wn_ref, no query runs, but the start and end times
                        // are still logged.
                        string[] parentFieldNames = Database.GetAllFieldNames("wname", "whtran");
                        if (parentFieldNames.Contains(@"wn_ref"))
                        {
                            // The LEFT JOIN keeps only child rows with no parent match.
                            // Empty-string keys are excluded by the filter, and a NULL w4_ref also
                            // fails the <> '' test under SQL's three-valued logic, so blank and
                            // NULL keys are never reported as orphans.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [whtran] child LEFT OUTER JOIN [wname] parent on child.[w4_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[w4_ref] <> '') ", "whtran", "");
                            if (reader != null)
                            {
                                int batchCount = 0;
                                // This loop does not check the cancellation flag, so every orphan
                                // returned is logged.
                                while (reader.Read())
                                {
                                    // Every column of the orphaned row is returned, so the log
                                    // entry can identify the record by id. The foreign key shown
                                    // is w4_ref from that row, formatted by ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '{reader[@"w4_ref"].ToKeyDisplayText()}'", @"id", @"Unique ID", batchCount == 0);

                                    batchCount++;
                                    // The counter wraps at 100,000 only to repeat the true flag on
                                    // the log call, as in the duplicate stage.
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,wname,Orphans");
                    }
                    // Same pattern as the wname check above, with the w4_trncde column pointing to
                    // wy_cde in wpayd. Its own cancellation test lets a cancel during the first
                    // orphan check stop this one.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"w4_trncde"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,wpayd,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        string[] parentFieldNames = Database.GetAllFieldNames("wpayd", "whtran");
                        if (parentFieldNames.Contains(@"wy_cde"))
                        {
                            // As with the wname query, rows whose w4_trncde is empty or NULL are
                            // never reported. Only non-blank codes with no wpayd row are returned.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [whtran] child LEFT OUTER JOIN [wpayd] parent on child.[w4_trncde] = parent.[wy_cde] where parent.[wy_cde] is null and (child.[w4_trncde] <> '') ", "whtran", "");
                            if (reader != null)
                            {
                                int batchCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(@"whtran", reader, $"Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '{reader[@"w4_trncde"].ToKeyDisplayText()}'", @"id", @"Unique ID", batchCount == 0);

                                    batchCount++;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,wpayd,Orphans");
                    }
                    // This closing marker is logged whenever the ReferentialIntegrity rule is
                    // enabled, even when both orphan checks above were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,Orphans");
                }
            }

            // Closes the phase opened at the top. It runs whether or not the table existed and
            // whatever rules were enabled.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
