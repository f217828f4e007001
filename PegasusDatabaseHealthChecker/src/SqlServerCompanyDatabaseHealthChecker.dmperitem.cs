/*
 * Validates the dmperitem table of a SQL Server company database as one logged phase. When the
 * table exists, its column list decides which checks apply. Every row is then scanned once for
 * unreadable decimals, very old dates, empty required values and out-of-range numbers, and a
 * separate query looks for repeated id values. The names from GetAllFieldNames gate each check,
 * and their positions are used as ordinals on the SELECT * reader. DoCheckRule switches, the
 * IsPreMigrationHealthCheck flag and the cancellation flag on HealthCheckerFeedback.Result decide
 * which parts run, and every finding goes to HealthCheckerFeedback as a table error or warning
 * keyed by the row's id.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Implement a Health Check Rule Engine for a SQL Server database.
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whole dmperitem check. LogPhaseStart here and LogPhaseEnd at the end bracket
        /// it, and LogPhaseEnd is reached on every path, so the phase is closed even when the table
        /// is missing.
        /// </summary>
        private void ValidateTable_dmperitem()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmperitem", "dmperitem", "Period / Item links");

            // A missing table produces no table messages at all; only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dmperitem"))
            {
                #region dmperitem

                // Column names as the database reports them. The Contains tests below use default
                // string equality, so they are exact, case-sensitive matches against these names.
                string[] FieldNames = Database.GetAllFieldNames("dmperitem");
                
                // Columns whose read is tested for conversion failures. Each is added only when
                // the NumericValueCheck rule is on and the column exists, so with the rule off
                // this list stays empty and no read test runs.
                List<string> DecimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("id")) DecimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("peritemid")) DecimalFields.Add("peritemid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("servperid")) DecimalFields.Add("servperid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("servitemid")) DecimalFields.Add("servitemid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("value")) DecimalFields.Add("value");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("billedby")) DecimalFields.Add("billedby");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("fcrate")) DecimalFields.Add("fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("fcdec")) DecimalFields.Add("fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericValueCheck) && FieldNames.Contains("fcvalue")) DecimalFields.Add("fcvalue");

                // Date columns paired with their ordinal, added only under the NumericDateCheck
                // rule. The ordinal is passed straight to IsDBNull and GetDateTime on the SELECT *
                // reader, so it relies on GetAllFieldNames and GetArrayIndex giving the same
                // column order as that reader.
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.NumericDateCheck) && FieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.NumericDateCheck) && FieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.NumericDateCheck) && FieldNames.Contains("billdate")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("billdate"), "billdate"));
                
                // Columns for the empty-value and range checks. Unlike the two lists above, they
                // are added without a rule test; the rules are tested per field inside the row
                // loop. This list is therefore non-empty whenever any listed column exists, and
                // the row scan then runs even with every rule off.
                List<KeyValuePair<int, string>> IsEmptyFields = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id"));
                if (FieldNames.Contains("datecreated")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (FieldNames.Contains("datemodified")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (FieldNames.Contains("state")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state"));
                if (FieldNames.Contains("value")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("value"), "value"));
                if (FieldNames.Contains("fcrate")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("fcrate"), "fcrate"));
                if (FieldNames.Contains("fcdec")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("fcdec"), "fcdec"));
                if (FieldNames.Contains("fcvalue")) IsEmptyFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("fcvalue"), "fcvalue"));

                // The full-table scan runs only when at least one list has an entry; a table with
                // none of these columns goes straight to the duplicate check.
                if ((DecimalFields.Count > 0) || (DateFields.Count > 0) || (IsEmptyFields.Count > 0))
                {
                    /* Check for invalid fields */
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key is matched by the LogEndTime call after the scan, which is logged
                    // even when the reader cannot be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmperitem,Summary,Invalid values");

                    // Reads every column of every row; the stored ordinals index into this column
                    // order. A null reader skips the scan, but the end time is still logged.
                    SqlDataReader sqlReader = Database.GetDataReader("SELECT * FROM [dmperitem]", "dmperitem");
                    if (sqlReader != null)
                    {
                        // RecordCount and BatchCounter drive the progress message. HeaderWritten
                        // starts true and is cleared after the first message that passes it, so
                        // only that first message of the scan gets true as its last argument.
                        int RecordCount = 0;
                        bool HeaderWritten = true;
                        int BatchCounter = 0;
                        string FieldValue = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
                        {
                            // Holds the decimal columns whose read threw InvalidOperationException
                            // on this row, so the empty and range checks skip them. It is rebuilt
                            // for every row.
                            List<string> CannotProcessFields = new List<string>();

                            foreach (string Field in DecimalFields)
                            {                                   
                                /* Try block in case a field is too large to be cast to the data type, i.e., the value being too large for the field */
                                try
                                {
                                    // The read itself is the test: fetching the value through the
                                    // indexer throws when the stored value cannot be converted,
                                    // and the resulting text is not examined further.
                                    FieldValue = sqlReader[Field].ToString();
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // A message starting with this provider text gets the
                                    // explanation that the stored value is too large; any other
                                    // InvalidOperationException reports its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Cannot read value from 'dmperitem." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", HeaderWritten);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Cannot read value from 'dmperitem." + Field + "'. Reason: " + e.Message + ".", "id", "Id", HeaderWritten);
                                    }
                                    // Marking the field stops the id, value, fcrate, fcdec or
                                    // fcvalue check below from reading the same failing value
                                    // again for this row.
                                    CannotProcessFields.Add(Field);
                                    HeaderWritten = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are reported too, but the field is not
                                    // added to CannotProcessFields, so its empty or range check
                                    // below still reads it.
                                    HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Cannot read value from 'dmperitem." + Field + "'. Reason: " + e.Message + ".", "id", "Id", HeaderWritten);
                                    HeaderWritten = false;
                                }

                                // The counter advances once per decimal field read, not once per
                                // row. With all nine decimal columns present, 100000 reads are
                                // reached after about 11,111 rows; a batch message is then logged
                                // and counting restarts at zero. With the NumericValueCheck rule
                                // off, no batch message appears.
                                RecordCount++;
                                if (RecordCount == 100000) { BatchCounter += 1; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter)); RecordCount = 0; };
                            }

                            // Only non-null dates before the year 1899 are reported. For example,
                            // 1752-12-31 falls before 1753, the lowest year SQL Server's datetime
                            // type holds, and is logged as an error. 1800-06-01 is logged as a
                            // warning, and any date in 1899 or later passes.
                            foreach (KeyValuePair<int, string> Field in DateFields)
                            {
                                if (!sqlReader.IsDBNull(Field.Key) && (sqlReader.GetDateTime(Field.Key).Year < 1899))
                                {
                                    if (sqlReader.GetDateTime(Field.Key).Year < 1753)
                                    {
                                        // These date messages always pass true as the last
                                        // argument and use the label 'Unique ID'; they leave
                                        // HeaderWritten unchanged.
                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, @"Invalid date '" + sqlReader.GetDateTime(Field.Key).ToString("dd/MM/yyyy") + @"' in field '" + Field.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, @"Suspect date '" + sqlReader.GetDateTime(Field.Key).ToString("dd/MM/yyyy") + @"' in field '" + Field.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            /* State set to 'transferred import' when importing/migrating ~ as entries are missing certain fields defaults in order to resolve this issue */
                            bool IsStateTransferredImport = ((FieldNames.Contains("state")) && (sqlReader["state"].ToString() == "2"));

                            // Each column in the list gets its own check from the switch. When the
                            // row's state reads as the text '2', empty-value findings on id,
                            // datecreated, datemodified and state are logged as warnings rather
                            // than errors; the range checks ignore that flag.
                            foreach (KeyValuePair<int, string> Field in IsEmptyFields)
                            {
                                // Skips a column whose decimal read failed on this row.
                                if (!CannotProcessFields.Contains(Field.Value))
                                {
                                    switch (Field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyValueCheck))
                                            {
                                                // NULL is reported in every run, but a value read as
                                                // zero through GetInt32Safe is reported only outside
                                                // a pre-migration check. For example, id 0 in a
                                                // pre-migration run gives no message, while a NULL
                                                // id is reported either way.
                                                if (sqlReader.IsDBNull(Field.Key) || ((sqlReader.GetInt32Safe(Field.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (IsStateTransferredImport)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, "Field 'dmperitem.id' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Field 'dmperitem.id' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    HeaderWritten = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyValueCheck))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // exactly as NULL does.
                                                if (sqlReader.IsDBNull(Field.Key) || (sqlReader.GetDateTime(Field.Key) == VariantBlankDate))
                                                {
                                                    if (IsStateTransferredImport)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, "Field 'dmperitem.datecreated' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Field 'dmperitem.datecreated' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    HeaderWritten = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyValueCheck))
                                            {
                                                // Same rule as datecreated: NULL or VariantBlankDate
                                                // is treated as empty.
                                                if (sqlReader.IsDBNull(Field.Key) || (sqlReader.GetDateTime(Field.Key) == VariantBlankDate))
                                                {
                                                    if (IsStateTransferredImport)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, "Field 'dmperitem.datemodified' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Field 'dmperitem.datemodified' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    HeaderWritten = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyValueCheck))
                                            {
                                                // State is read through GetInt16Safe, and NULL or
                                                // zero counts as empty.
                                                if (sqlReader.IsDBNull(Field.Key) || (sqlReader.GetInt16Safe(Field.Key) == 0))
                                                {
                                                    if (IsStateTransferredImport)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, "Field 'dmperitem.state' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, "Field 'dmperitem.state' value is empty but should have a value", "id", "Id", HeaderWritten);
                                                    }
                                                    HeaderWritten = false;
                                                }
                                            }
                                            break;

                                        case "value":
                                            // Range checks for value. NULL and zero are never
                                            // compared, so a zero never produces a message. The
                                            // limits run from -99999999999 to 999999999999, and
                                            // breaches are logged as warnings, not errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMinimumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    // GetDecimalSafe supplies the value shown in the
                                                    // message and used for the zero test, while
                                                    // FieldValueIsLess compares the column at this
                                                    // ordinal against the limit.
                                                    decimal FieldValue_NumericMin = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMin = new decimal(-99999999999);
                                                    if ((FieldValue_NumericMin != decimal.Zero) && sqlReader.FieldValueIsLess(Field.Key, NumericLimit_NumericMin))
                                                    {
                                                        // Custom '#' formats still print every integer
                                                        // digit, so the full limit -99999999999 appears even
                                                        // though the format has fewer placeholders.
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, $"Field 'dmperitem.value' value '{FieldValue_NumericMin}' is less than the expected minimum value '{NumericLimit_NumericMin.ToString("######")}' for this field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }

                                            // The maximum check reads the value again and is gated
                                            // by its own rule, so the minimum and maximum rules
                                            // can each be on alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMaximumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMax = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMax = new decimal(999999999999);
                                                    if ((FieldValue_NumericMax != decimal.Zero) && sqlReader.FieldValueIsGreater(Field.Key, NumericLimit_NumericMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, $"Field 'dmperitem.value' value '{FieldValue_NumericMax}' is greater than the expected maximum value '{NumericLimit_NumericMax.ToString("###############")}' for this field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fcrate":
                                            // fcrate uses narrower warning limits of -9999999999
                                            // to 99999999999. For example, 100000000000 is
                                            // non-zero and above the maximum, so it is logged,
                                            // while 0 is skipped by the zero test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMinimumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMin = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMin = new decimal(-9999999999);
                                                    if ((FieldValue_NumericMin != decimal.Zero) && sqlReader.FieldValueIsLess(Field.Key, NumericLimit_NumericMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, $"Field 'dmperitem.fcrate' value '{FieldValue_NumericMin}' is less than the expected minimum value '{NumericLimit_NumericMin.ToString("##############")}' for this field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMaximumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMax = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMax = new decimal(99999999999);
                                                    if ((FieldValue_NumericMax != decimal.Zero) && sqlReader.FieldValueIsGreater(Field.Key, NumericLimit_NumericMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmperitem", sqlReader, $"Field 'dmperitem.fcrate' value '{FieldValue_NumericMax}' is greater than the expected maximum value '{NumericLimit_NumericMax.ToString("#############")}' for this field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fcdec":
                                            // fcdec must lie between 0 and 9, and breaches are
                                            // errors. With a minimum of zero the zero gate hides
                                            // nothing: a stored -1 is non-zero and below 0, so it
                                            // is logged, and 0 itself is within range.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMinimumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMin = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMin = decimal.Zero;
                                                    if ((FieldValue_NumericMin != decimal.Zero) && sqlReader.FieldValueIsLess(Field.Key, NumericLimit_NumericMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, $"Field 'dmperitem.fcdec' value '{FieldValue_NumericMin}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMaximumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMax = sqlReader.GetDecimalSafe(Field.Key);
                                                    // For example, a stored 10 is non-zero and greater
                                                    // than 9, so it is logged as an error.
                                                    decimal NumericLimit_NumericMax = new decimal(9);
                                                    if ((FieldValue_NumericMax != decimal.Zero) && sqlReader.FieldValueIsGreater(Field.Key, NumericLimit_NumericMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, $"Field 'dmperitem.fcdec' value '{FieldValue_NumericMax}' is greater than the allowed maximum value '{NumericLimit_NumericMax.ToString("#")}' that should be stored in the database field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fcvalue":
                                            // fcvalue limits are -999999999 to 9999999999, and
                                            // breaches are errors rather than the warnings used
                                            // for value and fcrate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMinimumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMin = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMin = new decimal(-999999999);
                                                    if ((FieldValue_NumericMin != decimal.Zero) && sqlReader.FieldValueIsLess(Field.Key, NumericLimit_NumericMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, $"Field 'dmperitem.fcvalue' value '{FieldValue_NumericMin}' is less than the allowed minimum value '{NumericLimit_NumericMin.ToString("#########")}' that should be stored in the database field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueMaximumCheck))
                                            {
                                                if (!sqlReader.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue_NumericMax = sqlReader.GetDecimalSafe(Field.Key);
                                                    decimal NumericLimit_NumericMax = new decimal(9999999999);
                                                    if ((FieldValue_NumericMax != decimal.Zero) && sqlReader.FieldValueIsGreater(Field.Key, NumericLimit_NumericMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, $"Field 'dmperitem.fcvalue' value '{FieldValue_NumericMax}' is greater than the allowed maximum value '{NumericLimit_NumericMax.ToString("###########")}' that should be stored in the database field", "id", "Id", HeaderWritten);
                                                        HeaderWritten = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed whether the loop ended at the last row or on
                        // cancellation, before the duplicate query opens its own reader.
                        sqlReader.Close();
                        sqlReader = null;
                    }

                    // Pairs with the start time above and is logged whether or not the reader
                    // opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmperitem,Summary,Invalid values");
                }

                // The duplicate check is gated only by its own rule, not by the three field lists
                // above.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
                {
                    // The start and end times are logged even when cancellation or a pre-migration
                    // run skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmperitem,Summary,Duplicates");
                    // Skipped during a pre-migration check, in the same way a zero id goes
                    // unreported then, and skipped once the run has been cancelled.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (FieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The server groups by id and returns one row per id that occurs more
                            // than once, with its count, so this reader yields one row per
                            // duplicated value rather than one per record.
                            SqlDataReader sqlReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmperitem] GROUP BY [id] HAVING count(*) > 1", "dmperitem");
                            if (sqlReader != null)
                            {
                                int RecordCount = 0;
                                // Unlike the row scan, this loop does not test cancellation; once
                                // started, it runs to the end of the duplicate list.
                                while (sqlReader.Read())
                                {
                                    // The last argument is true for the first duplicate and again
                                    // whenever the counter wraps. Rows 1, 100001, 200001 and so on
                                    // get true, and all others get false.
                                    HealthCheckerFeedback.LogTableError("dmperitem", sqlReader, @"Duplicate values '" + sqlReader.GetExpression("id") + @"' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);
                                    RecordCount++;
                                    if (RecordCount == 100000) RecordCount = 0;
                                }
                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmperitem,Summary,Duplicates");
                }

                #endregion
            }
            // Closes the phase opened at the start, on every path, including a missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
