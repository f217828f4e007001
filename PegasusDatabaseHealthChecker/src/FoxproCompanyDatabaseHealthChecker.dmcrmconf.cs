/*
 * Validates the rows of the dmcrmconf table and reports each problem through HealthCheckerFeedback
 * as an error or a warning tied to the current row. The single method first builds three column
 * lists from the field names the table really has, filtered by which DoCheckRule rules are
 * enabled. It then streams every row once through one data reader, running read-failure, old-date,
 * empty-value and numeric range checks in that order per row, and afterwards runs a grouped query
 * to report repeated id values. Feedback calls must pair up: LogPhaseStart with LogPhaseEnd, and
 * each LogStartTime with a LogEndTime using the same key string.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using ExtensionMethods;
    using Feedback;
    using DatabaseHealthCheckerInterfaces;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every dmcrmconf check inside one feedback phase and returns nothing; all findings
        /// go to the log. If DoesTableExist reports the table missing, only the phase start and end
        /// are logged and no query is issued. Each logged problem passes the reader, so the
        /// feedback layer can take the offending row's "id" column as the identifying value, with
        /// "Id" or "Unique ID" as its label.
        /// </summary>
        private void ValidateTable_dmcrmconf()
        {
            // Start the log section for the table
            HealthCheckerFeedback.LogPhaseStart("Table dmcrmconf", "dmcrmconf", "Set Options");

            // Only process if the table exists
            if (this.Database.DoesTableExist("dmcrmconf"))
            {
                // Get the actual field names within the table
                var tableFieldNames = this.Database.GetAllFieldNames("dmcrmconf");

                // Get list of field names that shouldn't be NULL
                var notNullFields = new List<string>();
                // Every not-null entry is gated by the CheckNotNull rule and by the column
                // actually being present. A table with an older, shorter layout therefore still
                // validates without a read of a missing field. With the rule off, this list stays
                // empty and the first per-row stage does nothing.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    // Each of the following blocks repeats the same two tests for one column, so
                    // adding a column to this stage means adding one more block of the same shape.
                    if (tableFieldNames.Contains("id")) notNullFields.Add("id");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("s1colour")) notNullFields.Add("s1colour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("s2colour")) notNullFields.Add("s2colour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("s3colour")) notNullFields.Add("s3colour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("s4colour")) notNullFields.Add("s4colour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("s5colour")) notNullFields.Add("s5colour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("s6colour")) notNullFields.Add("s6colour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    // defhdowner appears only in this list and has no case in the switch further
                    // down. For this column, a failed read in the first per-row stage is therefore
                    // the only problem that can be reported.
                    if (tableFieldNames.Contains("defhdowner")) notNullFields.Add("defhdowner");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("holcolour")) notNullFields.Add("holcolour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("wecolour")) notNullFields.Add("wecolour");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("wkpatcol")) notNullFields.Add("wkpatcol");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    // The three nottime columns are range checked later against the narrower
                    // bounds of -99 to 999, in addition to being read here.
                    if (tableFieldNames.Contains("hdnottime")) notNullFields.Add("hdnottime");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("acnottime")) notNullFields.Add("acnottime");
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                {
                    if (tableFieldNames.Contains("sonottime")) notNullFields.Add("sonottime");
                }

                // Get list of field names that are datetime
                var dateTimeFields = new List<KeyValuePair<int, string>>();
                // Date columns are kept as ordinal and name pairs, so the row loop can call
                // IsDBNull and GetDateTime by position rather than resolving the name on every
                // row. The name is kept only for the message text.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDateValid))
                {
                    // The +1 skips the recno column that the query places ahead of the table's own
                    // columns. For example, if datecreated sits at index 2 of tableFieldNames, it
                    // is read at reader ordinal 3. The code relies on GetAllFieldNames listing
                    // columns in the same order that SELECT * returns them.
                    if (tableFieldNames.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDateValid))
                {
                    if (tableFieldNames.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Also get a 'full' list for the invalid values check
                var invalidCharactersFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without consulting any rule. It
                // is therefore non-empty whenever any listed column exists, which is enough for
                // the row loop to run. Each case in the later switch checks its own rule instead.
                if (tableFieldNames.Contains("id")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (tableFieldNames.Contains("datecreated")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed here for two reasons. Its value is checked for emptiness, and
                // its text decides, row by row, whether empty-value problems are logged as
                // warnings or as errors.
                if (tableFieldNames.Contains("state")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                if (tableFieldNames.Contains("s1colour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("s1colour") + 1, "s1colour"));
                if (tableFieldNames.Contains("s2colour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("s2colour") + 1, "s2colour"));
                if (tableFieldNames.Contains("s3colour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("s3colour") + 1, "s3colour"));
                if (tableFieldNames.Contains("s4colour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("s4colour") + 1, "s4colour"));
                if (tableFieldNames.Contains("s5colour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("s5colour") + 1, "s5colour"));
                if (tableFieldNames.Contains("s6colour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("s6colour") + 1, "s6colour"));
                if (tableFieldNames.Contains("holcolour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("holcolour") + 1, "holcolour"));
                if (tableFieldNames.Contains("wecolour")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wecolour") + 1, "wecolour"));
                if (tableFieldNames.Contains("wkpatcol")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wkpatcol") + 1, "wkpatcol"));
                // The order of this list sets the order in which one row's range and empty-value
                // problems are written to the log.
                if (tableFieldNames.Contains("hdnottime")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("hdnottime") + 1, "hdnottime"));
                if (tableFieldNames.Contains("acnottime")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("acnottime") + 1, "acnottime"));
                if (tableFieldNames.Contains("sonottime")) invalidCharactersFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sonottime") + 1, "sonottime"));

                // Only process if there are field to work with
                if (notNullFields.Count > 0 || dateTimeFields.Count > 0 || invalidCharactersFields.Count > 0)
                {
                    // Feedback
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Start timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcrmconf,Summary,Invalid values");

                    // Get reader
                    var reader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcrmconf", "dmcrmconf");

                    // When GetDataReader returns null, the whole per-row stage is skipped, but the
                    // Invalid values timer is still ended below. The start and end calls therefore
                    // stay paired.
                    if (reader != null)
                    {
                        // recordCount is reset to zero each time it reaches 100000. batchCount
                        // only ever increases and numbers the progress messages those resets
                        // produce.
                        var recordCount = 0;
                        // firstFieldInTable is passed as the final argument of the logging calls
                        // and is set to false after any problem is logged. It is therefore true
                        // only until the table's first reported issue in this stage. The date
                        // checks pass a literal true instead of this flag.
                        var firstFieldInTable = true;
                        #region On Batch ('On Batch' is every 100,000)
                        var batchCount = 0;
                        var currentValue = string.Empty;
                        #endregion
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan at the next row boundary. Execution then falls through to close the
                        // reader and end the timer, rather than leaving either open.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Keep track of fields with invalid values
                            var fieldsWithInvalidValue = new List<string>();

                            #region Check for Invalid Values
                            // The first per-row stage reads each not-null column as text. The
                            // value itself is not compared with anything here; the purpose is to
                            // catch columns the provider cannot read for this row.
                            // fieldsWithInvalidValue is created fresh for every row, so a failure
                            // on one row does not suppress checks on the next.
                            foreach (var fieldName in notNullFields)
                            {
                                // A failure is caught per field, so one unreadable column logs its
                                // problem and the loop moves on to the next column instead of
                                // ending the whole table scan.
                                try
                                {
                                    // Reading by name goes through the OLE DB provider's
                                    // conversion of the stored value. This conversion can throw,
                                    // which the catch blocks below handle.
                                    currentValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException iex)
                                {
                                    // The provider's exception message is matched by its opening
                                    // words to recognise a decimal the provider cannot represent.
                                    // That case gets a plain-language explanation, while any other
                                    // InvalidOperationException has its own message quoted in the
                                    // log.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Cannot read value from 'dmcrmconf.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFieldInTable);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Cannot read value from 'dmcrmconf.{fieldName}'. Reason: {iex.Message}.", "id", "Id", firstFieldInTable);
                                    }

                                    // Recording the name makes the switch below skip this column
                                    // for the current row. GetDecimalSafe or GetDateTime is then
                                    // not asked to read the same unreadable value a second time.
                                    fieldsWithInvalidValue.Add(fieldName);
                                    firstFieldInTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions of any other type are logged with their message
                                    // quoted, using the same table, reader and id arguments as the
                                    // provider-specific cases.
                                    HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Cannot read value from 'dmcrmconf.{fieldName}'. Reason: {ex.Message}.", "id", "Id", firstFieldInTable);
                                    firstFieldInTable = false;
                                }

                                #region On Batch
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    // Every time recordCount reaches 100000, one numbered progress
                                    // line is written to the phase log and the counter starts
                                    // again from zero.
                                    batchCount++;
                                    var message = $"Checking for invalid values batch {batchCount}";
                                    HealthCheckerFeedback.LogPhaseMessage(message);
                                    recordCount = 0;
                                }
                                #endregion
                            }

                            // Now check dates
                            foreach (var fieldName in dateTimeFields)
                            {
                                // Null dates are skipped first, because && short-circuits before
                                // GetDateTime would be asked to convert a null. For example, year
                                // 1752 gives an error, 1850 gives a warning, and 1899 or later
                                // logs nothing.
                                if (!reader.IsDBNull(fieldName.Key) && reader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    var badDate = reader.GetDateTime(fieldName.Key);
                                    // Dates from 1753 through 1898 are only flagged as suspect.
                                    // Anything earlier than 1753 is reported as invalid, matching
                                    // the cut-off quoted in the error text.
                                    if (badDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Invalid date '{badDate:dd/MM/yyyy}' in field '{fieldName.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", reader, $"Suspect date '{badDate:dd/MM/yyyy}' in field '{fieldName.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Now check for invalid values within fields
                            var isPendingRecord = tableFieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // isPendingRecord is true only when the table has a state column and
                            // that column's text for this row is "2". The Contains test runs
                            // first, so reader["state"] is never evaluated on a table without the
                            // column. For pending rows, the empty-value checks below log warnings
                            // instead of errors.
                            foreach (var fieldname in invalidCharactersFields)
                            {
                                // Columns that failed to read in the first stage are skipped for
                                // this row. Columns in this list but not among the not-null
                                // fields, such as datecreated or state, are read here for the
                                // first time.
                                if (!fieldsWithInvalidValue.Contains(fieldname.Value))
                                {
                                    // Each case asks DoCheckRule for its own rule before reading
                                    // anything. Turning a rule off therefore removes only that
                                    // kind of check, while the row loop and the other checks still
                                    // run.
                                    switch (fieldname.Value)
                                    {
                                        // id is checked only for emptiness here; duplicate id
                                        // values are reported by the separate grouped query after
                                        // the scan.
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // reported in every run, while an id of zero from
                                                // GetDecimalSafe is reported only when
                                                // IsPreMigrationHealthCheck is false.
                                                if (reader.IsDBNull(fieldname.Key) || reader.GetDecimalSafe(fieldname.Key) == 0 && !this.IsPreMigrationHealthCheck)
                                                {
                                                    // The message text is the same for both severities;
                                                    // only a pending row (state "2") downgrades the
                                                    // problem from an error to a warning.
                                                    if (isPendingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", reader, $"Field 'dmcrmconf.id' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.id' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    // Clearing the flag after the first logged problem
                                                    // means every later logging call in this scan passes
                                                    // false.
                                                    firstFieldInTable = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty))
                                            {
                                                // A creation date counts as empty when it is null or
                                                // equals VariantBlankDate. IsDBNull is tested first,
                                                // so GetDateTime is never handed a null.
                                                if (reader.IsDBNull(fieldname.Key) || reader.GetDateTime(fieldname.Key) == VariantBlankDate)
                                                {
                                                    if (isPendingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", reader, $"Field 'dmcrmconf.datecreated' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.datecreated' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    firstFieldInTable = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty))
                                            {
                                                // The same null-or-VariantBlankDate test as for
                                                // datecreated, applied here to the modification
                                                // date, with the same pending-row downgrade.
                                                if (reader.IsDBNull(fieldname.Key) || reader.GetDateTime(fieldname.Key) == VariantBlankDate)
                                                {
                                                    if (isPendingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", reader, $"Field 'dmcrmconf.datemodified' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.datemodified' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    firstFieldInTable = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty))
                                            {
                                                // state is read through GetInt16Safe and treated as
                                                // empty when it is null or zero. isPendingRecord, by
                                                // contrast, compared the text form of the same
                                                // column with "2".
                                                if (reader.IsDBNull(fieldname.Key) || reader.GetInt16Safe(fieldname.Key) == 0)
                                                {
                                                    if (isPendingRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", reader, $"Field 'dmcrmconf.state' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.state' value is empty but should have a value", "id", "Id", firstFieldInTable);
                                                    firstFieldInTable = false;
                                                }
                                            }
                                            break;

                                        // The sN colour columns, holcolour, wecolour and wkpatcol
                                        // all follow one pattern. Nulls are ignored, zero is never
                                        // flagged, and any other value below -9999999 or above
                                        // 99999999 is logged as an error, regardless of whether
                                        // the row is pending.
                                        case "s1colour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    // The value is read once so it can be quoted in the
                                                    // message, while the comparison itself is done by
                                                    // FieldValueIsLess on the same ordinal.
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    // The != 0 test short-circuits first, so a zero
                                                    // never reaches the comparison. For example,
                                                    // -10000000 is below -9999999 and is logged, while
                                                    // -9999999 itself passes because it is not less than
                                                    // the minimum.
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s1colour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            // The minimum and maximum checks are independent
                                            // blocks, each gated by its own rule, so either can be
                                            // switched off alone. With both rules on, a non-null
                                            // value is read and compared twice.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    // For example, 100000000 is greater than 99999999
                                                    // and is reported with that value quoted, while
                                                    // 99999999 itself passes the check.
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s1colour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds, zero exemption and null handling as
                                        // s1colour; only the column name in the messages differs.
                                        case "s2colour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s2colour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s2colour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // s3colour uses the shared colour bounds, -9999999 to
                                        // 99999999, with zero never reported.
                                        case "s3colour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s3colour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s3colour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // s4colour is checked exactly like the other sN colour
                                        // columns.
                                        case "s4colour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s4colour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s4colour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // s5colour is checked with the same minimum and maximum as
                                        // the other colour columns.
                                        case "s5colour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s5colour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s5colour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // s6colour is the last of the numbered colour columns and
                                        // shares their bounds and zero exemption.
                                        case "s6colour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s6colour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.s6colour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // holcolour uses the same -9999999 to 99999999 range as
                                        // the sN colour columns, and it is also in the not-null
                                        // read list.
                                        case "holcolour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.holcolour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.holcolour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wecolour is range checked with the colour bounds; a null
                                        // value skips both the minimum and the maximum test.
                                        case "wecolour":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.wecolour' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.wecolour' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // wkpatcol shares the colour bounds, so for example
                                        // 123456789 is reported as above the maximum while 0 is
                                        // never reported.
                                        case "wkpatcol":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-9999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.wkpatcol' value '{currentValueNumber}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(99999999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.wkpatcol' value '{currentValueNumber}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The nottime columns use the narrower range of -99 to
                                        // 999. For example, 1000 or -100 is logged as an error,
                                        // while 999, -99 and 0 all pass.
                                        case "hdnottime":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    // The minimum for the nottime columns is -99, so
                                                    // -100 is the first value that fails this check.
                                                    var minValueNumber = new decimal(-99);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.hdnottime' value '{currentValueNumber}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    // The maximum for the nottime columns is 999, so
                                                    // 1000 is the first value that fails this check.
                                                    var maxValueNumber = new decimal(999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.hdnottime' value '{currentValueNumber}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // acnottime uses the same -99 to 999 bounds and zero
                                        // exemption as hdnottime.
                                        case "acnottime":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-99);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.acnottime' value '{currentValueNumber}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.acnottime' value '{currentValueNumber}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // sonottime is the last column in the switch and is
                                        // checked exactly like the other two nottime columns.
                                        case "sonottime":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMin))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var minValueNumber = new decimal(-99);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsLess<decimal>(fieldname.Key, minValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.sonottime' value '{currentValueNumber}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNumericMax))
                                            {
                                                if (!reader.IsDBNull(fieldname.Key))
                                                {
                                                    var currentValueNumber = reader.GetDecimalSafe(fieldname.Key);
                                                    var maxValueNumber = new decimal(999);
                                                    if (currentValueNumber != 0 && reader.FieldValueIsGreater<decimal>(fieldname.Key, maxValueNumber))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Field 'dmcrmconf.sonottime' value '{currentValueNumber}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", firstFieldInTable);
                                                        firstFieldInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                            #endregion
                        }
                        // The reader is closed here, before the duplicate query below opens a
                        // second reader on the same table. This also runs when the scan ended
                        // early through cancellation.
                        reader.Close();
                        reader = null;
                    }

                    // End timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcrmconf,Summary,Invalid values");
                }

                // Check for duplicates
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // Start timer
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcrmconf,Summary,Duplicates");

                    // Only proceed if the primary key exists
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        // Duplicate checking is skipped after a cancel, on pre-migration runs, and
                        // when the table has no id column. The Duplicates timer is still started
                        // and ended around the skipped work.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouped query returns one row per id value that appears more than
                        // once. For example, three records sharing id 7 produce a single result
                        // row and so a single logged error.
                        var reader = this.Database.GetDataReader("SELECT id, count(*) FROM dmcrmconf GROUP BY id HAVING count(*) > 1", "dmcrmconf");

                        // As with the row scan, a null reader skips this stage quietly and the
                        // timer end below still runs.
                        if (reader != null)
                        {
                            var count = 0;
                            while (reader.Read())
                            {
                                // The id text is taken through GetExpression on the grouped
                                // reader. count == 0 makes the final logging argument true for the
                                // first duplicate reported.
                                HealthCheckerFeedback.LogTableError("dmcrmconf", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000)
                                    count = 0;
                            }
                            // Closing the grouped reader ends the duplicate stage; the LogPhaseEnd
                            // below then runs on every path, including when the table does not
                            // exist.
                            reader.Close();
                            reader = null;
                        }
                    }

                    // End timer
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcrmconf,Summary,Duplicates");
                }
            }

            // End the log section for the table
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
