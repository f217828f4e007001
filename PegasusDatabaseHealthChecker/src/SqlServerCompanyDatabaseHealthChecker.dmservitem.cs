/*
 * Scans the company table dmservitem for bad data and reports each problem through
 * HealthCheckerFeedback, as one part of the partial SqlServerCompanyDatabaseHealthChecker class.
 * ValidateTable_dmservitem first learns which columns exist and builds three lists of checks from
 * them and from the enabled rule types. It then reads every row once with SELECT * and runs
 * decimal readability, old-date, mandatory-value and range checks on it. A second query groups by
 * id to report duplicate ids, unless the run is cancelled or is a pre-migration check. Phase and
 * timing calls bracket each stage, and the cancellation flag on HealthCheckerFeedback.Result is
 * checked between rows so a long scan can stop early.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// COMPANY TABLE - CONTRACT ITEMS
        /// </summary>
        private void ValidateTable_dmservitem()
        {
            // Opens the feedback phase for this table. It is paired with LogPhaseEnd at the bottom
            // of the method, which runs whether or not the table exists, so every start gets its
            // end.
            HealthCheckerFeedback.LogPhaseStart("Table dmservitem", "dmservitem", "Contract Items");

            // When the table is missing, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("dmservitem"))
            {
                // The names found here decide which checks are built below. A column missing from
                // the table adds no check, so an older or partial schema is scanned only for the
                // columns it really has.
                string[] tableFieldNames = Database.GetAllFieldNames("dmservitem", "");

                //
                // empty value checks
                //

                List<string> emptyDecimalValueChecks = new List<string>();
                // Each decimal column is listed for a read test only if the EmptyValueCheck rule
                // is enabled and the column exists. The test reads the value by name for every row
                // and catches failures to convert it. With the rule switched off, this list stays
                // empty.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("id")) emptyDecimalValueChecks.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("lvalue")) emptyDecimalValueChecks.Add("lvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("lpriceid")) emptyDecimalValueChecks.Add("lpriceid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("value")) emptyDecimalValueChecks.Add("value");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("servitemid")) emptyDecimalValueChecks.Add("servitemid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("servid")) emptyDecimalValueChecks.Add("servid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("eregid")) emptyDecimalValueChecks.Add("eregid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("fcrate")) emptyDecimalValueChecks.Add("fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("fcdec")) emptyDecimalValueChecks.Add("fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("fcvalue")) emptyDecimalValueChecks.Add("fcvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && tableFieldNames.Contains("fclvalue")) emptyDecimalValueChecks.Add("fclvalue");

                //
                // date value checks
                //

                List<KeyValuePair<int, string>> emptyDateValueChecks = new List<KeyValuePair<int, string>>();
                // Date checks store the column's position in tableFieldNames next to its name, and
                // that position is later used as the reader ordinal. The scan therefore relies on
                // the name list following the same column order that SELECT * returns.
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && tableFieldNames.Contains("datecreated")) emptyDateValueChecks.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && tableFieldNames.Contains("datemodified")) emptyDateValueChecks.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && tableFieldNames.Contains("ldate")) emptyDateValueChecks.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("ldate"), "ldate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && tableFieldNames.Contains("startdate")) emptyDateValueChecks.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("startdate"), "startdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueCheck) && tableFieldNames.Contains("enddate")) emptyDateValueChecks.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("enddate"), "enddate"));

                //
                // column index values
                //

                List<KeyValuePair<int, string>> columnIndexValues = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, these entries are not gated by a rule type. Each
                // switch case below checks its own rule per row, so the full scan still runs
                // whenever any of these columns exist, even if all their rules are off.
                if (tableFieldNames.Contains("id")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("lvalue")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("lvalue"), "lvalue"));
                if (tableFieldNames.Contains("value")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("value"), "value"));
                if (tableFieldNames.Contains("fcrate")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fcrate"), "fcrate"));
                if (tableFieldNames.Contains("fcdec")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fcdec"), "fcdec"));
                if (tableFieldNames.Contains("fcvalue")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fcvalue"), "fcvalue"));
                if (tableFieldNames.Contains("fclvalue")) columnIndexValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fclvalue"), "fclvalue"));

                // The row-by-row scan, with its timing entry, only happens when at least one of
                // the three lists has an entry. Otherwise the method goes straight to duplicate
                // checking.
                if ((emptyDecimalValueChecks.Count > 0) || (emptyDateValueChecks.Count > 0) || (columnIndexValues.Count > 0))
                {
                    // Progress text for the user. The batch messages logged during the scan reuse
                    // the same wording with a batch number added.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts a timing entry under this key, and LogEndTime closes it after the
                    // scan. Both calls must use the same key string for the entry to pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservitem,Summary,Invalid values");

                    // A single forward-only reader over every column of every row feeds all three
                    // kinds of check. Each row is read exactly once, and the null test skips the
                    // scan and logs nothing when no reader is returned.
                    SqlDataReader oDataReader = Database.GetDataReader("SELECT * FROM [dmservitem]", "dmservitem", "");
                    if (oDataReader != null)
                    {
                        // iRecordCounter and iBatchCounter drive the progress messages.
                        // bIsFirstFieldDisplay starts true and is cleared after the first logged
                        // problem of the scan, then stays cleared for all later rows.
                        // sCurrentFieldValue receives each decimal read.
                        int iRecordCounter = 0;
                        bool bIsFirstFieldDisplay = true;
                        int iBatchCounter = 0;
                        string sCurrentFieldValue = string.Empty;
                        // Cancellation is checked before each row is read. A cancel during a row
                        // lets that row finish, then the loop exits and the reader is closed as
                        // normal.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (oDataReader.Read()))
                        {
                            // A fresh list for each row. It collects columns whose value could not
                            // be read, so the later range checks leave those columns alone for
                            // this row only.
                            List<string> problemFields = new List<string>();

                            //decimal empty checking
                            foreach (string fieldName in emptyDecimalValueChecks)
                            {
                                // ToString forces the provider to convert the stored value. A
                                // value the provider cannot represent throws here, and that is the
                                // point of the test. The text itself is not checked for emptiness.
                                try
                                {
                                    sCurrentFieldValue = oDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix is matched to spot a decimal the provider
                                    // could not convert. That case gets a plainer explanation
                                    // about the value being too large, and any other
                                    // InvalidOperationException has its own message quoted
                                    // instead.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Cannot read value from 'dmservitem." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bIsFirstFieldDisplay);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Cannot read value from 'dmservitem." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bIsFirstFieldDisplay);

                                    // Marking the column as a problem stops the switch below from
                                    // reading it again for this row. A second read would throw the
                                    // same exception outside any handler.
                                    problemFields.Add(fieldName);
                                    // Cleared after a logged problem, like every other path below
                                    // that logs through LogTableError or LogTableWarning with this
                                    // flag.
                                    bIsFirstFieldDisplay = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its own message. Unlike
                                    // the InvalidOperationException branch, the column is not
                                    // added to problemFields, so its range checks in the switch
                                    // still run for this row.
                                    HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Cannot read value from 'dmservitem." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bIsFirstFieldDisplay);
                                    bIsFirstFieldDisplay = false;
                                }

                                // The counter advances once per decimal column read, not once per
                                // row. When it reaches 100000, the batch number rises, a progress
                                // message is logged and the counter restarts. For example, with
                                // all 11 decimal columns present, a message appears about every
                                // 9,091 rows.
                                iRecordCounter += 1;
                                if (iRecordCounter == 100000)
                                {
                                    iBatchCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCounter));
                                    iRecordCounter = 0;
                                }
                            }

                            //date empty checking
                            foreach (KeyValuePair<int, string> fieldIndexPair in emptyDateValueChecks)
                            {
                                // Only non-null dates before 1899 are examined. The order of the
                                // two tests matters, because GetDateTime on a null column would
                                // throw, and the && stops that call whenever IsDBNull is true.
                                if ((!oDataReader.IsDBNull(fieldIndexPair.Key)) && (oDataReader.GetDateTime(fieldIndexPair.Key).Year < 1899))
                                {
                                    // The same column is read a second time to get the value used
                                    // in the messages.
                                    DateTime dtDate = oDataReader.GetDateTime(fieldIndexPair.Key);
                                    // Years before 1753 are logged as errors, since 1753 is the
                                    // lowest year the SQL Server datetime type accepts. Years 1753
                                    // to 1898 only produce a warning. For example, 1850 gives a
                                    // warning and 1600 gives an error. These date messages always
                                    // pass true rather than bIsFirstFieldDisplay.
                                    if (dtDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Invalid date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Suspect date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            //
                            // CHECK FOR MENDATORY VALUES
                            //  

                            bool bIsDataBeingEntered = tableFieldNames.Contains("state") && (oDataReader["state"].ToString() == "2");

                            // Just above, bIsDataBeingEntered is true when the table has a state
                            // column and this row's state reads as "2". The mandatory-value cases
                            // then log a warning instead of an error. The range cases do not
                            // consult it.
                            foreach (KeyValuePair<int, string> fieldIndexPair in columnIndexValues)
                            {
                                //
                                // if field is flagged as problematic then don't check its value
                                //

                                if (!problemFields.Contains(fieldIndexPair.Value))
                                {
                                    // The column name picks the rule set. The ordinal stored with
                                    // the name is used for every read inside the case.
                                    switch (fieldIndexPair.Value)
                                    {
                                        // id must be non-null and non-zero. A zero id is tolerated
                                        // on a pre-migration health check, but a null id is
                                        // reported in every run.
                                        case "id":
                                            #region id
                                            //check for blank data
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck))
                                            {
                                                // GetInt32Safe is only reached when the value is not
                                                // null, because the || stops at the IsDBNull test.
                                                if ((oDataReader.IsDBNull(fieldIndexPair.Key)) || ((oDataReader.GetInt32Safe(fieldIndexPair.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    // Rows being entered produce a warning and all other
                                                    // rows produce an error, using the same message
                                                    // text. This pattern repeats for datecreated,
                                                    // datemodified and state.
                                                    if (bIsDataBeingEntered)
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.id' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.id' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    // Cleared only when something was logged, so a row
                                                    // that passes leaves the flag as it was.
                                                    bIsFirstFieldDisplay = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        // datecreated counts as empty when it is null or equals
                                        // VariantBlankDate. The null test comes first so that
                                        // GetDateTime is never called on a null value.
                                        case "datecreated":
                                            #region datecreated
                                            //check for blank data
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck))
                                            {
                                                // A datetime equal to VariantBlankDate is treated as
                                                // an empty value, the same as SQL NULL.
                                                if ((oDataReader.IsDBNull(fieldIndexPair.Key)) || (oDataReader.GetDateTime(fieldIndexPair.Key) == VariantBlankDate))
                                                {
                                                    if (bIsDataBeingEntered)
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.datecreated' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.datecreated' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    bIsFirstFieldDisplay = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        // Same rule as datecreated, applied to datemodified: null
                                        // or VariantBlankDate is reported as empty.
                                        case "datemodified":
                                            #region datemodified
                                            //check for blank data
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck))
                                            {
                                                // IsDBNull is tested first so GetDateTime only runs
                                                // on a stored value.
                                                if ((oDataReader.IsDBNull(fieldIndexPair.Key)) || (oDataReader.GetDateTime(fieldIndexPair.Key) == VariantBlankDate))
                                                {
                                                    if (bIsDataBeingEntered)
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.datemodified' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.datemodified' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    bIsFirstFieldDisplay = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        // state must be non-null and non-zero, with no
                                        // pre-migration exception, unlike id. The value 2 still
                                        // counts as present here even though it marks the row as
                                        // being entered.
                                        case "state":
                                            #region state
                                            //check for blank data
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueCheck))
                                            {
                                                // GetInt16Safe is only reached when the value is not
                                                // null.
                                                if ((oDataReader.IsDBNull(fieldIndexPair.Key)) || (oDataReader.GetInt16Safe(fieldIndexPair.Key) == 0))
                                                {
                                                    if (bIsDataBeingEntered)
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.state' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.state' value is empty but should have a value", "id", "Id", bIsFirstFieldDisplay);
                                                    bIsFirstFieldDisplay = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        // lvalue is range-checked only, never tested for
                                        // emptiness. It is allowed from -99999999999 up to
                                        // 999999999999, and anything outside that range gives a
                                        // warning, not an error.
                                        case "lvalue":
                                            #region lvalue
                                            //check for -value in column that cannot have negatives
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                // Nulls are skipped by both range checks, so an
                                                // empty lvalue is never reported from this case.
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The lower bound is -99999999999. A zero value
                                                    // skips the comparison altogether. For example,
                                                    // -100000000000 is below the bound and produces a
                                                    // warning.
                                                    decimal minimumValue = new decimal(-99999999999L);
                                                    // The comparison is done by the reader extension
                                                    // FieldValueIsLess on the column ordinal.
                                                    // fieldValue, read through GetDecimalSafe, is used
                                                    // for the zero test and the message text.
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsLess(fieldIndexPair.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.lvalue' value '" + fieldValue + "' is less than the expected minimum value '" + minimumValue + "' for this field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }

                                            //check for silly value in column
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The upper bound is 999999999999, one digit longer
                                                    // than the magnitude of the lower bound. For
                                                    // example, 1000000000000 exceeds it and produces a
                                                    // warning.
                                                    decimal maximumValue = new decimal(999999999999L);
                                                    // As with the minimum, zero is skipped and
                                                    // FieldValueIsGreater performs the comparison.
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.lvalue' value '" + fieldValue + "' is greater than the expected maximum value '" + maximumValue + "' for this field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        // value uses exactly the same bounds and warning level as
                                        // lvalue.
                                        case "value":
                                            #region value
                                            //check for -value in column that cannot have negatives
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The lower bound is -99999999999, matching lvalue.
                                                    decimal minimumValue = new decimal(-99999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsLess(fieldIndexPair.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.value' value '" + fieldValue + "' is less than the expected minimum value '" + minimumValue + "' for this field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }

                                            //check for silly value in column
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The upper bound is 999999999999, matching lvalue.
                                                    decimal maximumValue = new decimal(999999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.value' value '" + fieldValue + "' is greater than the expected maximum value '" + maximumValue + "' for this field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        // fcrate is allowed from -9999999999 up to 99999999999,
                                        // and values outside that range give warnings.
                                        case "fcrate":
                                            #region fcrate
                                            //check for -value in column that cannot have negatives
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The lower bound is -9999999999. For example,
                                                    // -10000000000 falls below it.
                                                    decimal minimumValue = new decimal(-9999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsLess(fieldIndexPair.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.fcrate' value '" + fieldValue + "' is less than the expected minimum value '" + minimumValue + "' for this field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }

                                            //check for silly value in column
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The upper bound is 99999999999. For example,
                                                    // 100000000000 exceeds it.
                                                    decimal maximumValue = new decimal(99999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmservitem", oDataReader, "Field 'dmservitem.fcrate' value '" + fieldValue + "' is greater than the expected maximum value '" + maximumValue + "' for this field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        // fcdec has the tightest range, 0 to 9, and a breach is
                                        // logged as an error rather than a warning. For example,
                                        // 12 or -1 would each be reported.
                                        case "fcdec":
                                            #region fcdec
                                            //check for -value in column that cannot have negatives
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The minimum is 0. Because zero values skip the
                                                    // comparison, only a negative fcdec can fail this
                                                    // test.
                                                    decimal minimumValue = 0;
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsLess(fieldIndexPair.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.fcdec' value '" + fieldValue + "' is less than the allowed minimum value '" + minimumValue + "' that should be stored in the database field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }

                                            //check for silly value in column
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The maximum is 9, so a stored 10 or higher is an
                                                    // error.
                                                    decimal maximumValue = 9;
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.fcdec' value '" + fieldValue + "' is greater than the allowed maximum value '" + maximumValue + "' that should be stored in the database field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        // fcvalue is allowed from -999999999 up to 9999999999, and
                                        // values outside that range are errors, not warnings.
                                        case "fcvalue":
                                            #region fcvalue
                                            //check for -value in column that cannot have negatives
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The lower bound is -999999999, nine digits,
                                                    // tighter than the eleven-digit bound on value. For
                                                    // example, -1000000000 is reported.
                                                    decimal minimumValue = new decimal(-999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsLess(fieldIndexPair.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.fcvalue' value '" + fieldValue + "' is less than the allowed minimum value '" + minimumValue + "' that should be stored in the database field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }

                                            //check for silly value in column
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The upper bound is 9999999999. For example,
                                                    // 10000000000 is reported.
                                                    decimal maximumValue = new decimal(9999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.fcvalue' value '" + fieldValue + "' is greater than the allowed maximum value '" + maximumValue + "' that should be stored in the database field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        // fclvalue mirrors fcvalue: it is allowed from -999999999
                                        // up to 9999999999, and a breach is logged as an error.
                                        case "fclvalue":
                                            #region fclvalue
                                            //check for -value in column that cannot have negatives
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The lower bound is -999999999, the same as
                                                    // fcvalue.
                                                    decimal minimumValue = new decimal(-999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsLess(fieldIndexPair.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.fclvalue' value '" + fieldValue + "' is less than the allowed minimum value '" + minimumValue + "' that should be stored in the database field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }

                                            //check for silly value in column
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!oDataReader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    decimal fieldValue = oDataReader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // The upper bound is 9999999999, the same as
                                                    // fcvalue.
                                                    decimal maximumValue = new decimal(9999999999L);
                                                    if ((fieldValue != 0) && (oDataReader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Field 'dmservitem.fclvalue' value '" + fieldValue + "' is greater than the allowed maximum value '" + maximumValue + "' that should be stored in the database field", "id", "Id", bIsFirstFieldDisplay);
                                                        bIsFirstFieldDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                            #endregion
                                    }
                                }

                            }

                        }
                        // The reader is closed here whether the loop ended at the last row or on
                        // cancellation. Only an exception that escapes the loop would skip this
                        // close.
                        oDataReader.Close();
                        oDataReader = null;
                    }

                    // Closes the timing entry started before the scan. It is reached even when no
                    // reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservitem,Summary,Invalid values");
                }

                //
                // DUPLICATE CHECKING
                // 

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateIndexCheck))
                {
                    // The duplicates timing entry is opened and closed whenever the
                    // DuplicateIndexCheck rule is on, even if the query below is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservitem,Summary,Duplicates");


                    // Duplicates are not searched when the process was cancelled during the scan,
                    // or on a pre-migration check. The table must also have an id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck)) // pre-migration checks all db values are valid before checking for duplicates
                        if (tableFieldNames.Contains("id"))
                        {
                            // Progress message for the second stage, logged only when the
                            // duplicate query will actually run.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Only ids appearing more than once come back, one row per id. For
                            // example, three rows sharing id 42 give one result row with a count
                            // of 3. NULL ids also form a group here.
                            SqlDataReader oDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmservitem] GROUP BY [id] HAVING count(*) > 1", "dmservitem", "");
                            // A missing reader skips reporting, and the timing entry is still
                            // closed below.
                            if (oDataReader != null)
                            {
                                // Counts the duplicate ids reported so far. It decides the last
                                // argument passed to LogTableError below.
                                int iRecordCounter = 0;
                                // This loop does not check for cancellation, so every duplicate
                                // group is reported once the query has run.
                                while (oDataReader.Read())
                                {
                                    // The last argument is true only for the first duplicate, and
                                    // again each time the counter wraps at 100000. The reported
                                    // value comes from the id column of the grouped result.
                                    HealthCheckerFeedback.LogTableError("dmservitem", oDataReader, "Duplicate values '" + oDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iRecordCounter == 0));

                                    iRecordCounter += 1;
                                    // The counter restarts at 100000, so the first-display flag is
                                    // sent as true again on every 100000th duplicate.
                                    if (iRecordCounter == 100000)
                                        iRecordCounter = 0;
                                }
                                // Closes the grouping reader after every duplicate has been
                                // reported.
                                oDataReader.Close();
                                oDataReader = null;
                            }
                        }

                    // Ends the duplicates timing entry started above, using the same key.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservitem,Summary,Duplicates");
				}
			}

			// Ends the phase opened at the top of the method. It runs for every path, including
			// when the table does not exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
