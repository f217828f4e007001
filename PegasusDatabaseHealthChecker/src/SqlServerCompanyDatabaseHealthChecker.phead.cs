/*
 * Checks the phead table as one logged phase. When the table exists, its column list decides which
 * checks can apply. Every row is then read once through a single reader: numeric columns are
 * test-read, date columns are checked for very old years, and the remaining fields get
 * empty-value, min/max range and code checks. After the scan, grouped queries look for duplicate
 * ph_trref and id values. Left-join queries then find phead rows whose ph_suptype, ph_account or
 * ph_fcurr has no match in plook, pname or zxchg. Each issue goes to HealthCheckerFeedback as a
 * table error or warning, and the feedback result's cancellation flag is checked before each
 * section and before each row of the scan.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    partial class SqlServerCompanyDatabaseHealthChecker
    {
        #region Validate Table phead -------------------------------------

        /// <summary>
        /// Takes no input and returns nothing; results go only to HealthCheckerFeedback. The
        /// sections run in a fixed order: the invalid-values row scan, duplicates, then orphans.
        /// The scan is gated by whether its column lists have entries. Duplicates and orphans are
        /// each gated by one DoCheckRule test. A new rule type therefore needs its own gate
        /// wherever it is checked.
        /// </summary>
        private void ValidateTable_phead()
        {
            // Opens the phase with the table name and a display caption. The matching LogPhaseEnd
            // sits outside the existence test, so each call of this method pairs one phase start
            // with one phase end.
            HealthCheckerFeedback.LogPhaseStart("Table phead", "phead", "PIR Header");

            // When phead is absent, every check is skipped and control goes straight to
            // LogPhaseEnd. The result is an empty phase rather than an error.
            if (Database.DoesTableExist("phead"))
            {
                // Every check below depends on this list. A check is set up only for a column
                // named here, so a phead without, for example, ph_fcrate simply skips that
                // column's tests. The second argument is empty here, while the parent lookups
                // below pass "phead".
                string[] columnNames = Database.GetAllFieldNames("phead", "");

                // Holds columns whose values are read once per row inside a try block, so a value
                // the provider cannot convert is reported instead of stopping the scan. The list
                // stays empty when NumericRangeCheck is off.
                List<string> numericColumns = new List<string>();
                // Each of these lines applies the same two tests: the rule type must be enabled
                // and the column must exist. Their order sets the order in which columns are read
                // and in which read errors for a row are logged.
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("id")) numericColumns.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_set1day")) numericColumns.Add("ph_set1day");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_set1")) numericColumns.Add("ph_set1");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_set2day")) numericColumns.Add("ph_set2day");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_set2")) numericColumns.Add("ph_set2");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_fcrate")) numericColumns.Add("ph_fcrate");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_fcdec")) numericColumns.Add("ph_fcdec");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_fcval")) numericColumns.Add("ph_fcval");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_fcmval")) numericColumns.Add("ph_fcmval");
                // ph_trvalue and the value columns after it join the same read test as the set and
                // currency columns above. They also appear again in mandatoryFields for their
                // range checks.
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_trvalue")) numericColumns.Add("ph_trvalue");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_mval")) numericColumns.Add("ph_mval");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_vatval")) numericColumns.Add("ph_vatval");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_mvat")) numericColumns.Add("ph_mvat");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_vatset1")) numericColumns.Add("ph_vatset1");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NumericRangeCheck) && columnNames.Contains("ph_vatset2")) numericColumns.Add("ph_vatset2");

                // Despite the Dict suffix, this is a list of pairs. Key is the column's position
                // in columnNames, used as the reader ordinal, and Value is the name shown in
                // messages. Because positions come from columnNames, that array's order must match
                // the column order returned by SELECT * for the ordinals to point at the right
                // fields.
                List<KeyValuePair<int, string>> fieldNameValidForDateCheckDict = new List<KeyValuePair<int, string>>();
                // Only date columns belong here, because the per-row check reads each listed
                // ordinal with GetDateTime. A non-date column added to this list would fail at
                // that read.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("datecreated")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("datemodified")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
                // ph_trdate, ph_taxdate, ph_dueday, ph_audate, sq_crdate and ph_assdate join the
                // two audit columns. All of them get the same year test.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("ph_trdate")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_trdate"), "ph_trdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("ph_taxdate")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_taxdate"), "ph_taxdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("ph_dueday")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_dueday"), "ph_dueday"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("ph_audate")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_audate"), "ph_audate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("sq_crdate")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && columnNames.Contains("ph_assdate")) fieldNameValidForDateCheckDict.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_assdate"), "ph_assdate"));

                // Unlike the two lists above, this one is filled without any rule test. It is
                // therefore non-empty whenever phead has any of these columns, and the rule gates
                // are applied per field inside the switch instead. Each entry's Value selects a
                // switch case and its Key is the reader ordinal.
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                // id, datecreated, datemodified and state get an empty-value check. ph_trtype gets
                // a code check. The remaining fields get min/max range checks.
                if (columnNames.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), "id"));
                // datecreated and datemodified are in both the date list and this one. The date
                // list tests the year, and this list tests for a blank value, so one row can log
                // both kinds of issue for the same field.
                if (columnNames.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
                if (columnNames.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
                // state appears only in this list. Its value also decides, for every row, whether
                // empty-value issues are warnings or errors.
                if (columnNames.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), "state"));
                // ph_set1day through ph_vatset2 appear both in numericColumns and here. If a
                // column's read fails with InvalidOperationException on a row, the skip in the
                // field loop keeps its range case from reading that value again.
                if (columnNames.Contains("ph_set1day")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_set1day"), "ph_set1day"));
                if (columnNames.Contains("ph_set1")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_set1"), "ph_set1"));
                if (columnNames.Contains("ph_set2day")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_set2day"), "ph_set2day"));
                if (columnNames.Contains("ph_set2")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_set2"), "ph_set2"));
                // ph_trtype is in no other list, so it has no test-read and no date test, only the
                // code check.
                if (columnNames.Contains("ph_trtype")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_trtype"), "ph_trtype"));
                if (columnNames.Contains("ph_fcrate")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_fcrate"), "ph_fcrate"));
                if (columnNames.Contains("ph_fcdec")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_fcdec"), "ph_fcdec"));
                if (columnNames.Contains("ph_fcval")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_fcval"), "ph_fcval"));
                if (columnNames.Contains("ph_fcmval")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_fcmval"), "ph_fcmval"));
                if (columnNames.Contains("ph_trvalue")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_trvalue"), "ph_trvalue"));
                if (columnNames.Contains("ph_mval")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_mval"), "ph_mval"));
                if (columnNames.Contains("ph_vatval")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_vatval"), "ph_vatval"));
                if (columnNames.Contains("ph_mvat")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_mvat"), "ph_mvat"));
                if (columnNames.Contains("ph_vatset1")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_vatset1"), "ph_vatset1"));
                if (columnNames.Contains("ph_vatset2")) mandatoryFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ph_vatset2"), "ph_vatset2"));

                // The row scan runs if any list has an entry. mandatoryFields ignores rule
                // settings, so a table with any of those columns is scanned even when every rule
                // type is off. In that case the per-field DoCheckRule tests keep the scan from
                // logging anything.
                if (numericColumns.Count > 0 || fieldNameValidForDateCheckDict.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing label opened here is closed at the end of this block whether or
                    // not a reader comes back, so LogStartTime and LogEndTime stay paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phead,Summary,Invalid values");

                    // Reads the whole table in one forward-only pass. Every check below works on
                    // the current row of this reader, so a value cannot be revisited once Read
                    // moves on.
                    SqlDataReader reader = this.Database.GetDataReader("SELECT * FROM [" + "phead" + "]", "phead", "");

                    // A null reader skips the scan without a message, and the end-time log below
                    // still runs.
                    if (reader != null)
                    {
                        // Counts individual numeric column reads, not rows, and wraps at 100000 to
                        // emit a progress message.
                        int batchStatusCount = 0;
                        // Starts true and is set false after the first issue logged by the
                        // numeric, empty, range or code checks. Nothing in the scan sets it back
                        // to true, so only the first such issue in the table carries true. The
                        // date checks and the duplicate and orphan queries pass their own values
                        // for this argument.
                        bool recordPointerFirstPass = true;
                        // Number of progress batches reported so far. It only grows during the
                        // scan, so messages read batch 1, batch 2 and so on.
                        int extraBatchCount = 0;
                        // Receives each numeric value as text. The call to reader[col] that fills
                        // it is where a value the provider cannot convert raises the exceptions
                        // caught below.
                        string d = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows. The current row first finishes all of its checks.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Created fresh for each row. It collects the columns whose read
                            // failed with InvalidOperationException on this row, so the switch
                            // below skips them instead of reading the same bad value again.
                            List<string> numericColumnErrors = new List<string>();

                            // Reads each listed column through the name indexer. The outcome for a
                            // column on a row is either a clean read or exactly one logged error.
                            foreach (string col in numericColumns)
                            {
                                try
                                {
                                    // A NULL comes back as DBNull, whose text is empty, so NULLs
                                    // pass this read without an error.
                                    d = reader[col].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The message prefix selects a plain explanation for the
                                    // decimal conversion failure. Any other
                                    // InvalidOperationException has its own message appended
                                    // instead. Because the match is on the start of the exception
                                    // text, differently worded text falls into the generic branch.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Rows in this check, and in the mandatory checks below,
                                        // are identified to the feedback by ph_trref with the
                                        // caption Our Reference.
                                        HealthCheckerFeedback.LogTableError("phead", reader, "Cannot read value from 'phead." + col +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("phead", reader, "Cannot read value from 'phead." + col +
                                            "'. Reason: " + e.Message + ".",
                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                    }
                                    // The column is recorded only in this branch, so only
                                    // InvalidOperationException failures stop the later switch
                                    // from reading the column again.
                                    numericColumnErrors.Add(col);
                                    // The flag is cleared after either message above, since both
                                    // log an issue.
                                    recordPointerFirstPass = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged with their message, but the
                                    // column is not added to numericColumnErrors. That column's
                                    // mandatory check still reads it later in the same row.
                                    HealthCheckerFeedback.LogTableError("phead", reader, "Cannot read value from 'phead." + col +
                                        "'. Reason: " + e.Message + ".",
                                        "ph_trref", "Our Reference", recordPointerFirstPass);
                                    recordPointerFirstPass = false;
                                }

                                // Runs after every column read, including failed ones. With all 15
                                // numeric columns present, the 100000th read falls partway through
                                // row 6667, because 6666 rows × 15 = 99990 reads. A batch message
                                // therefore appears about every 6,667 rows.
                                batchStatusCount++;
                                // The exact equality test followed by the reset keeps the counter
                                // from ever passing 100000.
                                if (batchStatusCount == 100000)
                                {
                                    extraBatchCount++;
                                    // string.Format puts the running batch number into the text,
                                    // so the second wrap logs batch 2.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", extraBatchCount));
                                    // Resetting to zero means the next message comes after another
                                    // 100000 reads.
                                    batchStatusCount = 0;
                                }
                            }

                            // Applies the date test to each listed column. NULL values are
                            // skipped, and only years before 1899 go on to the severity test.
                            foreach (var col in fieldNameValidForDateCheckDict)
                            {
                                // GetDateTime is called here and again on the next line for the
                                // same ordinal. Both calls read the current row, so they return
                                // the same value.
                                if (!reader.IsDBNull(col.Key) && reader.GetDateTime(col.Key).Year < 1899)
                                {
                                    // dt supplies both the year test and the dd/MM/yyyy text in
                                    // the message.
                                    DateTime dt = reader.GetDateTime(col.Key);

                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold. For example, 1752-12-31 is logged as an error,
                                    // 1850-06-01 as a warning, and 1899-01-01 passes both tests.
                                    if (dt.Year < 1753)
                                    {
                                        // Date messages identify the row by id with the caption
                                        // Unique ID, and always pass true as the last argument,
                                        // unlike the numeric and mandatory checks.
                                        HealthCheckerFeedback.LogTableError("phead", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") +
                                            "' in field '" + col.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Years from 1753 to 1898 are storable but suspect, so
                                        // they are reported as warnings rather than errors.
                                        HealthCheckerFeedback.LogTableWarning("phead", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") +
                                            "' in field '" + col.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Computed once per row for the empty-value checks. When state reads
                            // "2", an empty id, datecreated, datemodified or state is logged as a
                            // warning rather than an error. The Contains test keeps the indexer
                            // from being called on a table without a state column.
                            bool isTransmitted = columnNames.Contains("state") && reader["state"].ToString() == "2";

                            // Walks the mandatory list in the order it was built. Each entry's
                            // name selects a switch case, and its ordinal is used for the typed
                            // reads.
                            foreach (var ma in mandatoryFields)
                            {
                                // Skips a column whose numeric read already failed on this row, so
                                // one bad value produces one error, not two.
                                if (!numericColumnErrors.Contains(ma.Value))
                                {
                                    // Each case applies its own DoCheckRule gates. Turning off
                                    // EmptyCheck, MinValueCheck, MaxValueCheck or EnumCheck
                                    // silences only the cases that use that rule.
                                    switch (ma.Value)
                                    {
                                        // id is checked here only for emptiness. Its readability
                                        // was already tested in the first loop when
                                        // NumericRangeCheck is on.
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // Because && binds tighter than ||, this reads as
                                                // NULL or (zero and not pre-migration). A NULL id is
                                                // reported in every run, while an id of 0 is
                                                // reported only when IsPreMigrationHealthCheck is
                                                // false.
                                                if (reader.IsDBNull(ma.Key) || reader.GetInt32Safe(ma.Key) == 0 && !this.IsPreMigrationHealthCheck)
                                                {
                                                    // The same severity choice is made for datecreated,
                                                    // datemodified and state below: a warning for rows
                                                    // whose state reads "2", an error otherwise.
                                                    if (isTransmitted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, "Field 'phead.id' value is empty but should have a value",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, "Field 'phead.id' value is empty but should have a value",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    // Set after either branch, since both log an issue
                                                    // for this row.
                                                    recordPointerFirstPass = false;
                                                }
                                            }
                                            break;
                                        // datecreated is read with GetDateTime, so this case
                                        // relies on the column holding a date type.
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // A datecreated equal to VariantBlankDate counts as
                                                // empty, the same as NULL.
                                                if (reader.IsDBNull(ma.Key) || reader.GetDateTime(ma.Key) == VariantBlankDate)
                                                {
                                                    if (isTransmitted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, "Field 'phead.datecreated' value is empty but should have a value",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, "Field 'phead.datecreated' value is empty but should have a value",
                                                             "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    recordPointerFirstPass = false;
                                                }
                                            }
                                            break;
                                        // Applies the same blank test as datecreated, to
                                        // datemodified.
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // As with datecreated, either NULL or a value equal
                                                // to VariantBlankDate is reported.
                                                if (reader.IsDBNull(ma.Key) || reader.GetDateTime(ma.Key) == VariantBlankDate)
                                                {
                                                    if (isTransmitted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, "Field 'phead.datemodified' value is empty but should have a value",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, "Field 'phead.datemodified' value is empty but should have a value",
                                                             "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    recordPointerFirstPass = false;
                                                }
                                            }
                                            break;
                                        // state is read with GetInt16Safe. A state of 0 counts as
                                        // empty, the same as NULL.
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                if (reader.IsDBNull(ma.Key) || reader.GetInt16Safe(ma.Key) == 0)
                                                {
                                                    if (isTransmitted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, "Field 'phead.state' value is empty but should have a value",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, "Field 'phead.state' value is empty but should have a value",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                    }
                                                    recordPointerFirstPass = false;
                                                }
                                            }
                                            break;
                                        // The range checks skip NULL and also any value of exactly
                                        // 0, so zero is accepted even where it lies outside the
                                        // bounds. For ph_set1day, -12 is logged as below -9 and
                                        // 150 as above 99, while 5 and 0 pass.
                                        case "ph_set1day":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    // The value is read into val for the message text.
                                                    // The comparison itself goes through
                                                    // FieldValueIsLess on the same ordinal.
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    // ph_set1day and ph_set2day are held to -9 through
                                                    // 99, and breaches are errors with 'allowed'
                                                    // wording. Several wider fields further down use
                                                    // warnings with 'expected' wording instead.
                                                    decimal minNumeric = -9;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_set1day' value '{val}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            // The maximum test reads the value again, independent
                                            // of the minimum test. Either, both or neither test
                                            // may run, depending on the two rule types.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 99;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_set1day' value '{val}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_set1 is bounded by -999999999 and 9999999999, so the
                                        // minimum has one digit fewer than the maximum. For
                                        // example, -1000000000 is logged below the minimum and
                                        // 10000000000 above the maximum. Breaches here are
                                        // warnings.
                                        case "ph_set1":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    // A value such as -500000000 lies inside this
                                                    // minimum and passes.
                                                    decimal minNumeric = -999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_set1' value '{val}' is less than the expected minimum value '-999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 9999999999; // (10^10)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_set1' value '{val}' is greater than the expected maximum value '9999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_set2day uses the same -9 to 99 error bounds as
                                        // ph_set1day. For example, a value of 100 is logged as an
                                        // error.
                                        case "ph_set2day":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -9;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_set2day' value '{val}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 99;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_set2day' value '{val}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_set2 shares ph_set1's bounds and warning level.
                                        case "ph_set2":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_set2' value '{val}' is less than the expected minimum value '-999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 9999999999; // (10^10)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_set2' value '{val}' is greater than the expected maximum value '9999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Any non-NULL value other than exactly "I" or "C" is
                                        // logged as a warning. The comparison is ordinal and
                                        // case-sensitive, so "i", or "I" followed by a trailing
                                        // space, is reported.
                                        case "ph_trtype":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.EnumCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    string val = reader.GetStringSafe(ma.Key);

                                                    if (val != "I" && val != "C")
                                                    {
                                                        // ToKeyDisplayText formats the unrecognised code for
                                                        // the message, and the field name comes from
                                                        // ma.Value.
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'phead." + ma.Value +
                                                            "'. Recognized codes are 'C, I'", "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_fcrate is bounded by -9999999999 and 99999999999, and
                                        // breaches are warnings. For example, 100000000000 is
                                        // reported above the maximum.
                                        case "ph_fcrate":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -9999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_fcrate' value '{val}' is less than the expected minimum value '-9999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 99999999999; // (10^11)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_fcrate' value '{val}' is greater than the expected maximum value '99999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_fcdec is held to 0 through 9 as errors. Zero is
                                        // skipped before the comparison, so the minimum test can
                                        // only fire for negatives. For example, -1 is logged as
                                        // below 0 and 12 as above 9.
                                        case "ph_fcdec":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = 0;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_fcdec' value '{val}' is less than the allowed minimum value '0' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 9;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_fcdec' value '{val}' is greater than the allowed maximum value '9' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_fcval has the same numeric bounds as ph_fcrate but
                                        // reports breaches as errors with 'allowed' wording.
                                        case "ph_fcval":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    // For example, -10000000000 falls below this minimum
                                                    // and is logged.
                                                    decimal minNumeric = -9999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_fcval' value '{val}' is less than the allowed minimum value '-9999999999' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 99999999999; // (10^11)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_fcval' value '{val}' is greater than the allowed maximum value '99999999999' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_fcmval shares ph_fcval's bounds and error level.
                                        case "ph_fcmval":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -9999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_fcmval' value '{val}' is less than the allowed minimum value '-9999999999' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 99999999999; // (10^11)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phead", reader, $"Field 'phead.ph_fcmval' value '{val}' is greater than the allowed maximum value '99999999999' that should be stored in the database field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_trvalue is bounded by -99999999999 and 999999999999,
                                        // and breaches are warnings. ph_mval, ph_vatval and
                                        // ph_mvat below use the same bounds and level.
                                        case "ph_trvalue":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -99999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_trvalue' value '{val}' is less than the expected minimum value '-99999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    // 999999999999 passes, while 1000000000000 is
                                                    // reported.
                                                    decimal maxNumeric = 999999999999;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_trvalue' value '{val}' is greater than the expected maximum value '999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_mval uses the same bounds and warning level as
                                        // ph_trvalue.
                                        case "ph_mval":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -99999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_mval' value '{val}' is less than the expected minimum value '-99999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 999999999999;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_mval' value '{val}' is greater than the expected maximum value '999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_vatval uses the same bounds and warning level as
                                        // ph_trvalue.
                                        case "ph_vatval":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -99999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_vatval' value '{val}' is less than the expected minimum value '-99999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 999999999999;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_vatval' value '{val}' is greater than the expected maximum value '999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_mvat uses the same bounds and warning level as
                                        // ph_trvalue.
                                        case "ph_mvat":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -99999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_mvat' value '{val}' is less than the expected minimum value '-99999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 999999999999;

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_mvat' value '{val}' is greater than the expected maximum value '999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_vatset1 is bounded by -999999999999 and
                                        // 9999999999999, the widest range in this switch, and
                                        // breaches are warnings. ph_vatset2 matches it.
                                        case "ph_vatset1":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -999999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_vatset1' value '{val}' is less than the expected minimum value '-999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 9999999999999; // (10^13)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_vatset1' value '{val}' is greater than the expected maximum value '9999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ph_vatset2 uses the same bounds and warning level as
                                        // ph_vatset1.
                                        case "ph_vatset2":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal minNumeric = -999999999999;

                                                    if (val != 0 && reader.FieldValueIsLess<decimal>(ma.Key, minNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_vatset2' value '{val}' is less than the expected minimum value '-999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }

                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(ma.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(ma.Key);
                                                    decimal maxNumeric = 9999999999999; // (10^13)-1

                                                    if (val != 0 && reader.FieldValueIsGreater<decimal>(ma.Key, maxNumeric))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phead", reader, $"Field 'phead.ph_vatset2' value '{val}' is greater than the expected maximum value '9999999999999' for this field",
                                                            "ph_trref", "Our Reference", recordPointerFirstPass);
                                                        recordPointerFirstPass = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Every name in mandatoryFields has its own case. A name
                                        // added to that list without a case here would land in
                                        // this branch and go unchecked.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed after the loop, whether the loop ran out of rows or stopped on
                        // cancellation, before the duplicate queries open readers of their own.
                        reader.Close(); reader = null;
                    }

                    // Closes the invalid-values timing label. It is reached even when no reader
                    // was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phead,Summary,Invalid values");

                }

                // The duplicate checks run only when DuplicatesCheck is on. Their timing label
                // wraps both queries, and each query tests for cancellation before it starts.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phead,Summary,Duplicates");

                    // ph_trref is checked in every run, including pre-migration ones, unlike id
                    // below.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnNames.Contains("ph_trref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouping is done by SQL Server. Each result row is one ph_trref
                        // value that occurs more than once, so one error is logged per duplicated
                        // value, not per duplicated row. Three rows sharing a value give one
                        // result row with count 3. GROUP BY also puts all NULLs into one group, so
                        // repeated NULLs are reported.
                        SqlDataReader reader = this.Database.GetDataReader("SELECT [ph_trref], count(*) FROM [phead] GROUP BY [ph_trref] HAVING count(*) > 1", "phead", "");

                        if (reader != null)
                        {
                            int numRecords = 0;

                            // This loop does not test for cancellation, so a duplicate query that
                            // has started runs to the end of its results.
                            while (reader.Read())
                            {
                                // GetExpression reads the grouped value from the result row for
                                // the message. The last argument is true for the first result and
                                // again after every 100000 results.
                                HealthCheckerFeedback.LogTableError("phead", reader, "Duplicate values '" + reader.GetExpression("ph_trref") +
                                    "' found in 'ph_trref'. This should be unique.", "ph_trref", "Our Reference", numRecords == 0);

                                numRecords++;
                                // Wrapping the counter at 100000 makes numRecords == 0 true again
                                // on results 1, 100001, 200001 and so on.
                                if (numRecords == 100000) numRecords = 0;
                            }

                            reader.Close(); reader = null;
                        }
                    }

                    // The id duplicate check is skipped in pre-migration runs, just as the zero-id
                    // test in the row scan is.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && columnNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Uses the same grouping as for ph_trref, keyed on id. Messages identify
                        // rows by id with the caption Id.
                        SqlDataReader reader = this.Database.GetDataReader("SELECT [id], count(*) FROM [phead] GROUP BY [id] HAVING count(*) > 1", "phead", "");

                        if (reader != null)
                        {
                            int numRecords = 0;

                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("phead", reader, "Duplicate values '" + reader.GetExpression("id") +
                                    "' found in 'id'. This should be unique.", "id", "Id", numRecords == 0);

                                numRecords++;
                                if (numRecords == 100000) numRecords = 0;
                            }

                            reader.Close(); reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.phead,Summary,Duplicates");
                }

                // The parent checks look for phead rows whose key has no match in a lookup table.
                // Each of the three runs only if the process has not been cancelled and phead has
                // the child column. Each also confirms that the parent columns exist before it
                // queries.
                if (this.DoCheckRule(HealthCheckerRuleTypes.ParentExistsCheck))
                {
                    // ph_suptype -> plook/S
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnNames.Contains("ph_suptype"))
                    {
                        // Each lookup has its own timing label, opened only when that lookup
                        // passes its cancellation and column tests.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phead,plook,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Field names of plook are fetched with phead as the second argument. If
                        // plook lacks lk_type or lk_code, the query is skipped, but the timing
                        // label is still closed.
                        var allFieldNames = Database.GetAllFieldNames("plook", "phead");

                        if (allFieldNames.Contains("lk_type") && allFieldNames.Contains("lk_code"))
                        {
                            // The LEFT OUTER JOIN keeps every phead row and leaves the parent
                            // columns NULL where no plook row has lk_type 'S' and a matching
                            // lk_code. Testing parent.lk_type IS NULL therefore selects just the
                            // orphans. The <> '' test drops empty ph_suptype values, and under SQL
                            // comparison rules it also drops NULL ones.
                            SqlDataReader reader = this.Database.GetDataReader("SELECT child.* FROM [phead] child LEFT OUTER JOIN [plook] parent on " +
                                "'S' = parent.[lk_type] and child.[ph_suptype] = parent.[lk_code] where parent.[lk_type] is null and (child.[ph_suptype] <> '') ", "phead", "");

                            if (reader != null)
                            {
                                int numRecords = 0;

                                while (reader.Read())
                                {
                                    // The key is shown as S, a bar, then the code, mirroring the
                                    // two-part join. Rows are identified by ph_trref.
                                    HealthCheckerFeedback.LogTableError("phead", reader, "Referential integrity issue. No matching record can be found in 'plook' for foreign key 'S|" +
                                    reader["ph_suptype"].ToKeyDisplayText() + "'", "ph_trref", "Our Reference", numRecords == 0);

                                    numRecords++;
                                    if (numRecords == 100000) numRecords = 0;
                                }

                                // Each orphan reader is closed before the next lookup opens its
                                // own.
                                reader.Close();
                                reader = null;
                            }
                        }

                        // Closes the plook timing label, including when the query was skipped
                        // because plook lacked a join column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.phead,plook,Orphans");
                    }

                    // ph_account -> pname/pn_account
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnNames.Contains("ph_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phead,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // pname is checked through pn_account only. If that column is missing, the
                        // account query is skipped.
                        var allFieldNames = Database.GetAllFieldNames("pname", "phead");

                        if (allFieldNames.Contains("pn_account"))
                        {
                            // Uses the same anti-join: a phead row is reported when ph_account is
                            // non-empty and no pname row has that pn_account. SELECT child.*
                            // returns whole phead rows, so the feedback can read ph_trref from
                            // each one.
                            SqlDataReader reader = this.Database.GetDataReader("SELECT child.* FROM [phead] child LEFT OUTER JOIN [pname] parent on " +
                                "child.[ph_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[ph_account] <> '') ", "phead", "");

                            if (reader != null)
                            {
                                int numRecords = 0;

                                while (reader.Read())
                                {
                                    // The message shows the unmatched account as formatted by
                                    // ToKeyDisplayText, with no type prefix because this join has
                                    // one key part.
                                    HealthCheckerFeedback.LogTableError("phead", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" +
                                    reader["ph_account"].ToKeyDisplayText() + "'", "ph_trref", "Our Reference", numRecords == 0);

                                    numRecords++;
                                    if (numRecords == 100000) numRecords = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.phead,pname,Orphans");
                    }

                    // ph_fcurr -> zxchg/xc_curr
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnNames.Contains("ph_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phead,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // zxchg must have xc_curr for the currency query to run. Otherwise only
                        // the timing label is logged.
                        var allFieldNames = Database.GetAllFieldNames("zxchg", "phead");

                        if (allFieldNames.Contains("xc_curr"))
                        {
                            // Currency codes in ph_fcurr are matched against xc_curr. A phead row
                            // whose ph_fcurr is empty or NULL is not reported.
                            SqlDataReader reader = this.Database.GetDataReader("SELECT child.* FROM [phead] child LEFT OUTER JOIN [zxchg] parent on " +
                                "child.[ph_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[ph_fcurr] <> '') ", "phead", "");

                            if (reader != null)
                            {
                                int numRecords = 0;

                                while (reader.Read())
                                {
                                    // Every orphan message across the three lookups carries
                                    // ph_trref, so results from different lookups can be tied to
                                    // the same phead row.
                                    HealthCheckerFeedback.LogTableError("phead", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" +
                                    reader["ph_fcurr"].ToKeyDisplayText() + "'", "ph_trref", "Our Reference", numRecords == 0);

                                    numRecords++;
                                    if (numRecords == 100000) numRecords = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.phead,zxchg,Orphans");
                    }

                    // Logged once after the three lookups whenever ParentExistsCheck is on, even
                    // if each lookup was skipped because of cancellation or a missing column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phead,Orphans");
                }
            }

            // Runs whether or not phead exists, closing the phase opened by LogPhaseStart.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
