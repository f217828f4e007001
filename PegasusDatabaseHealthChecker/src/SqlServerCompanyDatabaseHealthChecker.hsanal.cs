/*
 * Validates the hsanal table of a SQL Server company database and reports what it finds through
 * HealthCheckerFeedback, as one part of the partial class SqlServerCompanyDatabaseHealthChecker.
 * ValidateTable_hsanal opens a feedback phase and, if the table exists, builds column lists from
 * the table's actual field names, keeping only those allowed by the enabled rules. It then streams
 * every row once to test readability, date ranges, mandatory values, codes and numeric limits.
 * After that it runs one GROUP BY query for repeated id values and up to three LEFT OUTER JOIN
 * queries for foreign keys with no parent in sname, ssale or cname. Cancellation is checked before
 * each row of the main scan and before the duplicate and orphan queries, and the phase is closed
 * at the end whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Sql Server Company Specific Database Health Checker
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Methods

        /// <summary>
        /// Runs the enabled checks on hsanal in a fixed order: invalid values, then duplicates,
        /// then orphans. Every finding goes to HealthCheckerFeedback with "id" and "Unique ID" as
        /// the key column and label, and each call gets the reader while it sits on the row
        /// concerned. Nothing is returned; all results build up in the feedback object.
        /// </summary>
        private void ValidateTable_hsanal()
        {
            #region Phase Start

            // Paired with LogPhaseEnd at the bottom of the method, which runs even when the table
            // is missing. An absent hsanal therefore gives an empty phase, and its absence is not
            // reported here.
            HealthCheckerFeedback.LogPhaseStart("Table hsanal", "hsanal", "History");

            #endregion

            // Every query below names hsanal directly, so all column discovery and scanning sits
            // inside this guard.
            if (Database.DoesTableExist("hsanal"))
            {
                // The real column names drive everything that follows. A check is set up only for
                // a column that is present, so a schema without, say, sa_cost skips the sa_cost
                // checks instead of failing on a missing column.
                string[] tableFieldNames = Database.GetAllFieldNames("hsanal");

                #region Field-type Specific Variables (string)

                // Columns whose values are only read back as strings, to prove the provider can
                // convert them. Each one is gated by the TrimTrailingWhiteSpace rule, but the loop
                // below does no trimming. With that rule disabled this list stays empty and the
                // readability test does not run.
                List<string> stringFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.TrimTrailingWhiteSpace))
                {
                    if (tableFieldNames.Contains("id")) stringFields.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TrimTrailingWhiteSpace))
                {
                    if (tableFieldNames.Contains("sa_trvalue")) stringFields.Add("sa_trvalue");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TrimTrailingWhiteSpace))
                {
                    if (tableFieldNames.Contains("sa_qty")) stringFields.Add("sa_qty");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TrimTrailingWhiteSpace))
                {
                    if (tableFieldNames.Contains("sa_cost")) stringFields.Add("sa_cost");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TrimTrailingWhiteSpace))
                {
                    if (tableFieldNames.Contains("sa_discost")) stringFields.Add("sa_discost");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TrimTrailingWhiteSpace))
                {
                    if (tableFieldNames.Contains("sa_adjsv")) stringFields.Add("sa_adjsv");
                }

                #endregion

                #region Field-type Specific Variables (DateTime)

                // Pairs of (column ordinal, column name) for the date-range test, filled only when
                // AllowableDates is enabled. The ordinal is the column's position in
                // tableFieldNames and is later passed straight to the reader, so this relies on
                // that array listing columns in the same order that SELECT * returns them.
                List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.AllowableDates))
                {
                    // GetArrayIndex is called only after Contains has confirmed the name is
                    // present, so the lookup always has a match to find.
                    if (tableFieldNames.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.AllowableDates))
                {
                    if (tableFieldNames.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.AllowableDates))
                {
                    if (tableFieldNames.Contains("sa_trdate")) dateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_trdate"), "sa_trdate"));
                }

                #endregion

                #region Field-type Specific Variables (String + DateTime) for Error Messages

                // Unlike the two lists above, this list has no rule gates, because each switch
                // case below checks its own rule on every row. It decides which columns take part
                // in the mandatory, code and limit checks. Columns such as sa_account, sa_ancode
                // and sa_product are used only by the orphan queries.
                List<KeyValuePair<int, string>> errorMessageFields = new List<KeyValuePair<int, string>>();

                // The same (ordinal, name) form as the date list, because the switch cases read by
                // ordinal and match cases by name.
                if (tableFieldNames.Contains("id")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));

                if (tableFieldNames.Contains("datecreated")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));

                if (tableFieldNames.Contains("datemodified")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                if (tableFieldNames.Contains("state")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));

                if (tableFieldNames.Contains("sa_trtype")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_trtype"), "sa_trtype"));

                if (tableFieldNames.Contains("sa_trvalue")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_trvalue"), "sa_trvalue"));

                if (tableFieldNames.Contains("sa_qty")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_qty"), "sa_qty"));

                if (tableFieldNames.Contains("sa_cost")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_cost"), "sa_cost"));

                if (tableFieldNames.Contains("sa_advance")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_advance"), "sa_advance"));

                if (tableFieldNames.Contains("sa_discost")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_discost"), "sa_discost"));

                if (tableFieldNames.Contains("sa_adjsv")) errorMessageFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sa_adjsv"), "sa_adjsv"));

                #endregion

                // The row scan runs when any of the three lists is non-empty. errorMessageFields
                // has no rule gate, so a table with any of its listed columns is scanned even if
                // every rule is disabled; each case then skips its own checks and the rows are
                // read without findings.
                if (!(stringFields.Count <= 0 && dateTimeFields.Count <= 0) || errorMessageFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same label goes to LogEndTime after the scan. That call is made even
                    // when the reader comes back null, so the start and end times are always
                    // logged in pairs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,Summary,Invalid values");

                    // SELECT * is read as a forward-only stream. Each row of the table passes
                    // through once, and all checks for a row happen while the reader is positioned
                    // on it.
                    SqlDataReader readerForInvalid = Database.GetDataReader("SELECT * FROM [hsanal]", "hsanal");

                    // A null reader skips the scan without a message. Only the start and end times
                    // around it are logged.
                    if (readerForInvalid != null)
                    {
                        // Incremented inside the string-field loop and reset at 100000 to drive
                        // the numbered batch messages.
                        int recordCounterForInvalid = 0;
                        // Passed as the last argument to the feedback calls that use it, then set
                        // to false once an issue has been logged with it. The date checks below
                        // pass true directly instead.
                        bool isFirstErrorInRecord = true;
                        // attemptedValue receives the string read for each string field; only the
                        // success or failure of that read matters.
                        int batchRecordCounter = 0; string attemptedValue = string.Empty;

                        // Cancellation is checked before each Read. A cancel request therefore
                        // stops the scan between rows and falls through to Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && readerForInvalid.Read())
                        {

                            // Created fresh for each row. It collects the columns whose read
                            // threw, so the switch below skips them on this row.
                            List<string> fieldsWithManualErrors = new List<string>();
                            #region Check for Invalid String Values
                            foreach (string fieldName in stringFields)
                            {
                                // Reading through ToString makes the provider convert the stored
                                // value. A decimal it cannot represent shows up here as an
                                // exception, not later inside a typed getter.
                                try
                                {
                                    // Call the string representation of the desired field to validate the reader can retrieve that value
                                    attemptedValue = readerForInvalid[fieldName].ToString();
                                }
                                catch (InvalidOperationException iex)
                                {
                                    // An InvalidOperationException with this message prefix gets a
                                    // plainer text about the value being too large. Any other
                                    // InvalidOperationException has its own message copied into
                                    // the finding.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Logged as an error, not a warning, because the value
                                        // cannot be read back at all.
                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Cannot read value from 'hsanal." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstErrorInRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Cannot read value from 'hsanal." + fieldName + "'. Reason: " + iex.Message + ".", "id", "Unique ID", isFirstErrorInRecord);
                                    }
                                    // Every failed read records the field as failed, so its
                                    // switch case below does not read it again.
                                    fieldsWithManualErrors.Add(fieldName);
                                    isFirstErrorInRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Every other exception type is reported the same way with its
                                    // message. One unreadable column therefore never stops the
                                    // checks on the remaining columns or rows.
                                    HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Cannot read value from 'hsanal." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstErrorInRecord);
                                    fieldsWithManualErrors.Add(fieldName);
                                    isFirstErrorInRecord = false;
                                }

                                // Each time this counter reaches 100000, the batch number goes up
                                // by one, a "batch N" phase message is logged and the counter
                                // restarts at zero. After 250000 increments, batches 1 and 2 have
                                // been announced and the counter stands at 50000.
                                recordCounterForInvalid++;

                                if (recordCounterForInvalid == 100000)
                                {
                                    batchRecordCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchRecordCounter));

                                    recordCounterForInvalid = 0;
                                }
                            }
                            #endregion

                            #region Check for Invalid Date Values
                            // Dates from 1899 onward pass without a finding. Earlier years are
                            // reported: as an error when before 1753, the first year SQL Server's
                            // datetime type can hold, and otherwise as a warning. For example,
                            // 01/01/1800 gives a warning, 01/01/1700 gives an error and 30/12/1899
                            // gives nothing.
                            foreach (KeyValuePair<int, string> fieldKeyValuePair in dateTimeFields)
                            {
                                // NULL dates are skipped here. A NULL datecreated or datemodified
                                // is instead caught by the mandatory checks in the switch below,
                                // when that rule is on.
                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                {
                                    // Allow for 00/00/0000, 30/12/1899 etc, all of which are equal to 0 dates in COBOL
                                    if (readerForInvalid.GetDateTime(fieldKeyValuePair.Key).Year < 1899)
                                    {
                                        DateTime fieldValue = readerForInvalid.GetDateTime(fieldKeyValuePair.Key);

                                        // The value is read a second time so the message can show
                                        // it. The year test picks error or warning.
                                        if (fieldValue.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldKeyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldKeyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Check for manual invalids

                            // True when a state column exists and its value reads as "2". Because
                            // && stops early, the reader is never asked for "state" by name when
                            // that column is missing. For these rows the empty-mandatory-field
                            // findings below become warnings instead of errors.
                            bool foundPostedRecord = tableFieldNames.Contains("state") && readerForInvalid["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldKeyValuePair in errorMessageFields)
                            {
                                // Columns whose string read failed above are skipped. A value that
                                // cannot be converted is therefore reported once, not again by a
                                // typed getter that would throw too.
                                if (!fieldsWithManualErrors.Contains(fieldKeyValuePair.Value))
                                {
                                    switch (fieldKeyValuePair.Value)
                                    {
                                        case "id":
                                            // An id counts as empty when it is NULL, or when it is
                                            // 0 outside a pre-migration check. In a pre-migration
                                            // check only NULL counts, so an id of 0 with
                                            // IsPreMigrationHealthCheck true is not reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMandatory))
                                            {
                                                if (readerForInvalid.IsDBNull(fieldKeyValuePair.Key) ||
                                                    (readerForInvalid.GetInt32Safe(fieldKeyValuePair.Key) == 0 &&
                                                    !IsPreMigrationHealthCheck))
                                                {
                                                    // A state "2" row gets a warning and any other row
                                                    // gets an error. Either way isFirstErrorInRecord is
                                                    // then cleared.
                                                    if (foundPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Field 'hsanal.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Field 'hsanal.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);
                                                    isFirstErrorInRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMandatory))
                                            {
                                                // The date counts as empty when it is NULL or equal
                                                // to VariantBlankDate. Unlike the range test above,
                                                // which skips NULL, this test treats NULL as a
                                                // finding.
                                                if (readerForInvalid.IsDBNull(fieldKeyValuePair.Key) ||
                                                    readerForInvalid.GetDateTime(fieldKeyValuePair.Key) == VariantBlankDate)
                                                {
                                                    // Severity follows foundPostedRecord in the same way
                                                    // as for id.
                                                    if (foundPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Field 'hsanal.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Field 'hsanal.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);

                                                    isFirstErrorInRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMandatory))
                                            {
                                                // datemodified follows exactly the same rule and
                                                // severity choice as datecreated.
                                                if (readerForInvalid.IsDBNull(fieldKeyValuePair.Key) ||
                                                    readerForInvalid.GetDateTime(fieldKeyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (foundPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Field 'hsanal.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Field 'hsanal.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);

                                                    isFirstErrorInRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMandatory))
                                            {
                                                // A state that is NULL or reads as 0 through
                                                // GetInt16Safe is treated as empty. A state of "2"
                                                // is not empty, so the warning branch here is taken
                                                // only if foundPostedRecord and the empty test both
                                                // hold.
                                                if (readerForInvalid.IsDBNull(fieldKeyValuePair.Key) ||
                                                    readerForInvalid.GetInt16Safe(fieldKeyValuePair.Key) == 0)
                                                {
                                                    if (foundPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Field 'hsanal.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, "Field 'hsanal.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorInRecord);
                                                    isFirstErrorInRecord = false;
                                                }
                                            }
                                            break;
                                        case "sa_trtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedCodes))
                                            {
                                                // NULL is not checked. Any other value outside "I"
                                                // and "C" gives a warning. The == comparison is
                                                // case-sensitive, so a value read as "i" is reported
                                                // as unrecognised.
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    string fieldValue = readerForInvalid.GetStringSafe(fieldKeyValuePair.Key);
                                                    if (!(fieldValue == "I" || fieldValue == "C"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'hsanal." + fieldKeyValuePair.Value + "'. Recognized codes are 'C, I'", "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sa_trvalue":
                                            // Each limit test skips NULL and zero. The comparison
                                            // itself is made by FieldValueIsLess on the reader;
                                            // the decimal read here serves only the zero test and
                                            // the message text.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMinLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    // The lower bound has eleven nines.
                                                    decimal fieldValueMin = -99999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsLess(fieldKeyValuePair.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_trvalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            // The upper bound 999999999999 has twelve nines, one
                                            // more than the lower bound's eleven, so the range is
                                            // not symmetric around zero. Both limit findings for
                                            // this field are warnings, and each one clears
                                            // isFirstErrorInRecord.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMaxLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMax = 999999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsGreater(fieldKeyValuePair.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_trvalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sa_qty":
                                            // sa_qty uses narrower bounds than the money-like
                                            // fields: -999999999 (nine nines) below and 9999999999
                                            // (ten nines) above. Zero and NULL are left out in the
                                            // same way.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMinLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMin = -999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsLess(fieldKeyValuePair.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_qty' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            // As with sa_trvalue, the maximum check reads the
                                            // value again and logs a warning, not an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMaxLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMax = 9999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsGreater(fieldKeyValuePair.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_qty' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sa_cost":
                                            // sa_cost has the same bounds as sa_trvalue, eleven
                                            // nines below and twelve above, and both findings are
                                            // warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMinLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMin = -99999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsLess(fieldKeyValuePair.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMaxLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMax = 999999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsGreater(fieldKeyValuePair.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sa_advance":
                                            // The accepted codes are an empty string, "N" and "Y".
                                            // Anything else, such as a lowercase "y", gives a
                                            // warning. A NULL value is not checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedCodes))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    string fieldValue = readerForInvalid.GetStringSafe(fieldKeyValuePair.Key);
                                                    if (!(fieldValue == "" || fieldValue == "N" || fieldValue == "Y"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'hsanal." + fieldKeyValuePair.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sa_discost":
                                            // sa_discost repeats the sa_trvalue bounds and the
                                            // warning severity.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMinLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMin = -99999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsLess(fieldKeyValuePair.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_discost' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMaxLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMax = 999999999999;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsGreater(fieldKeyValuePair.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_discost' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sa_adjsv":
                                            // sa_adjsv is read as a decimal and tested three
                                            // times: as a code, against a lower bound and against
                                            // an upper bound. The code test warns for any value
                                            // outside 0, 1 and 2. The bound tests log errors, not
                                            // warnings. For example, 5 gives the code warning but
                                            // lies inside 0 to 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedCodes))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    if (!(fieldValue == 0 || fieldValue == 1 || fieldValue == 2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hsanal", readerForInvalid, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'hsanal." + fieldKeyValuePair.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            // The fieldValue != 0 test already excludes zero, so
                                            // this minimum of 0 can only matter for negative
                                            // values.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMinLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMin = 0;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsLess(fieldKeyValuePair.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            // The upper bound of 9 is wider than the recognised
                                            // codes. Values from 3 to 9 therefore get only the
                                            // code warning from the first test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ObservedAsMaxLimited))
                                            {
                                                if (!readerForInvalid.IsDBNull(fieldKeyValuePair.Key))
                                                {
                                                    decimal fieldValue = readerForInvalid.GetDecimalSafe(fieldKeyValuePair.Key);
                                                    decimal fieldValueMax = 9;

                                                    if (fieldValue != 0 && readerForInvalid.FieldValueIsGreater(fieldKeyValuePair.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hsanal", readerForInvalid, string.Format("Field 'hsanal.sa_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", isFirstErrorInRecord);
                                                        isFirstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Every name added to errorMessageFields has a case above,
                                        // so this branch is reached only if a name is added to
                                        // that list without a matching case.
                                        default:
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }
                        // Reached when the rows run out or the scan is cancelled. Closing here
                        // releases the reader before the duplicate and orphan queries open their
                        // own.
                        readerForInvalid.Close();
                        readerForInvalid = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,Summary,Invalid values");
                }

                #region Duplicate Validation

                // When the rule is enabled, the start and end times are logged even if the check
                // itself is skipped because the run is a pre-migration check, was cancelled, or
                // has no id column.
                if (DoCheckRule(HealthCheckerRuleTypes.PossibilityOfDuplicateUniqueValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled
                        && !IsPreMigrationHealthCheck)
                    {
                        if (tableFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each returned row is one id value that occurs more than once, not
                            // one row per copy, so an id stored three times gives one finding.
                            // GROUP BY puts NULLs in one group, so several NULL ids are reported
                            // together as a single duplicate.
                            SqlDataReader readerDuplicateCheck = Database.GetDataReader("SELECT [id], count(*) FROM [hsanal] GROUP BY [id] HAVING count(*) > 1", "hsanal");

                            if (readerDuplicateCheck != null)
                            {
                                // Drives the last argument of LogTableError. It is true for the
                                // first finding and again after each reset, so findings 1, 100001,
                                // 200001 and so on are logged with true.
                                int recordCounterForDuplicates = 0;

                                while (readerDuplicateCheck.Read())
                                {
                                    // The reader here holds only the grouped id and its count, not
                                    // a full hsanal row.
                                    HealthCheckerFeedback.LogTableError("hsanal", readerDuplicateCheck, "Duplicate values '" + readerDuplicateCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCounterForDuplicates == 0);

                                    recordCounterForDuplicates++;

                                    if (recordCounterForDuplicates == 100000)
                                    {
                                        recordCounterForDuplicates = 0;
                                    }
                                }

                                readerDuplicateCheck.Close();
                                readerDuplicateCheck = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,Summary,Duplicates");
                }
                #endregion

                #region Orphan Validation

                // Up to three independent orphan checks follow, one per parent table. Each runs
                // only when the run has not been cancelled, hsanal has the child column and the
                // parent has its key column.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanValidation))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled
                        && tableFieldNames.Contains("sa_account"))
                    {
                        // The label names both child and parent tables, so each of the three
                        // checks gets its own timing pair.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Reads the parent table's columns. If sname lacks sn_account, the query
                        // is not attempted, but the start and end times are still logged.
                        string[] orphanFieldNames = Database.GetAllFieldNames("sname", "hsanal");

                        if (orphanFieldNames.Contains("sn_account"))
                        {

                            // The LEFT OUTER JOIN keeps hsanal rows with no matching sname row,
                            // and the <> '' filter drops rows that have no account at all. A NULL
                            // sa_account also fails <> '' under SQL's three-valued logic, so NULL
                            // keys are never reported as orphans.
                            SqlDataReader readerForOrphans = Database.GetDataReader("SELECT child.* FROM [hsanal] child LEFT OUTER JOIN [sname] parent on child.[sa_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[sa_account] <> '') ", "hsanal");

                            if (readerForOrphans != null)
                            {
                                // Resets in the same way as the duplicate counter: the last
                                // argument is true for orphan rows 1, 100001 and so on.
                                int recordCounterForOrphans = 0;

                                while (readerForOrphans.Read())
                                {
                                    // The query selects child.*, so the reader sits on the full
                                    // hsanal row and can supply both the id key and the unmatched
                                    // sa_account value for the message.
                                    HealthCheckerFeedback.LogTableError("hsanal", readerForOrphans, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + readerForOrphans["sa_account"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCounterForOrphans == 0);

                                    recordCounterForOrphans++;

                                    if (recordCounterForOrphans == 100000)
                                    {
                                        recordCounterForOrphans = 0;
                                    }
                                }

                                readerForOrphans.Close();
                                readerForOrphans = null;
                            }

                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,sname,Orphans");
                    }
                    // The same pattern for sa_ancode against ssale.ss_acode. It runs whether or
                    // not the sname check above found anything.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled
                        && tableFieldNames.Contains("sa_ancode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] orphanFieldNames = Database.GetAllFieldNames("ssale", "hsanal");

                        if (orphanFieldNames.Contains("ss_acode"))
                        {

                            // Rows with an empty or NULL sa_ancode are excluded in the same way as
                            // for sa_account.
                            SqlDataReader readerForOrphans = Database.GetDataReader("SELECT child.* FROM [hsanal] child LEFT OUTER JOIN [ssale] parent on child.[sa_ancode] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[sa_ancode] <> '') ", "hsanal");

                            if (readerForOrphans != null)
                            {
                                int recordCounterForOrphans = 0;

                                while (readerForOrphans.Read())
                                {
                                    // Each unmatched row is logged as an error naming ssale and
                                    // the unmatched key value.
                                    HealthCheckerFeedback.LogTableError("hsanal", readerForOrphans, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + readerForOrphans["sa_ancode"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCounterForOrphans == 0);

                                    recordCounterForOrphans++;

                                    if (recordCounterForOrphans == 100000)
                                    {
                                        recordCounterForOrphans = 0;
                                    }
                                }

                                readerForOrphans.Close();
                                readerForOrphans = null;
                            }

                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,ssale,Orphans");
                    }
                    // The same pattern for sa_product against cname.cn_ref.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled
                        && tableFieldNames.Contains("sa_product"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] orphanFieldNames = Database.GetAllFieldNames("cname", "hsanal");

                        if (orphanFieldNames.Contains("cn_ref"))
                        {

                            // Rows with an empty or NULL sa_product are excluded, so only
                            // non-blank product references without a cname row are reported.
                            SqlDataReader readerForOrphans = Database.GetDataReader("SELECT child.* FROM [hsanal] child LEFT OUTER JOIN [cname] parent on child.[sa_product] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[sa_product] <> '') ", "hsanal");

                            if (readerForOrphans != null)
                            {
                                int recordCounterForOrphans = 0;

                                while (readerForOrphans.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hsanal", readerForOrphans, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + readerForOrphans["sa_product"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCounterForOrphans == 0);

                                    recordCounterForOrphans++;

                                    if (recordCounterForOrphans == 100000)
                                    {
                                        recordCounterForOrphans = 0;
                                    }
                                }

                                readerForOrphans.Close();
                                readerForOrphans = null;
                            }

                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,cname,Orphans");
                    }
                    // Logged once after all three checks whenever the rule is enabled, under a
                    // label without a parent table name, separate from the per-parent labels
                    // above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,Orphans");
                }
                #endregion
            }

            #region Phase End

            // Closes the phase opened at the start. It runs whether or not hsanal exists and
            // whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();

            #endregion
        }


        #endregion


    }


}
