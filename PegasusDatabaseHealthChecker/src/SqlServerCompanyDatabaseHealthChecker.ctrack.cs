/*
 * Checks every row of the ctrack table in a SQL Server company database and reports bad data
 * through HealthCheckerFeedback. ValidateTable_ctrack first reads the table's column names, then
 * builds three column lists (columns to read, dates to range-check, columns to validate), each
 * filtered to columns that exist and each gated by DoCheckRule where a rule applies. One SELECT *
 * pass runs each row through those lists; a GROUP BY query then looks for repeated id values, and
 * nine LEFT OUTER JOIN queries look for foreign keys with no parent row in another table. Each
 * stage is wrapped in LogStartTime/LogEndTime calls and is skipped once ProcessCancelled is set.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        //---------------------------------------------------
        // CTRACK (Tracking of Items) TABLE
        //---------------------------------------------------

        private void ValidateTable_ctrack()
        {
            // Log the phase start
            HealthCheckerFeedback.LogPhaseStart("Table ctrack", "ctrack", "Tracking of Items");

            // check the table exists
            if (Database.DoesTableExist("ctrack"))
            {
                // The column list drives every later step: a check runs only for columns named
                // here, so a column missing from the table is skipped rather than failing the
                // query or the reader lookups.
                string[] fieldNames = Database.GetAllFieldNames("ctrack");

                // Columns in this list are read as text on every row, so that a value the provider
                // cannot convert is caught and logged. A column whose read fails is added to that
                // row's invalidText so the per-column checks below skip it.
                List<string> requiredFields = new List<string>();
                if(DoCheckRule(HealthCheckerRuleTypes.RequiredData))
                {
	        // Only columns present in the table are added, so on a table without some of these
	        // columns the list is shorter and the read test covers only what exists. ck_ctranid is
	        // read here but has no case in the validation switch below.
	        if(fieldNames.Contains("id")) requiredFields.Add("id");
	        if(fieldNames.Contains("ck_czsplit")) requiredFields.Add("ck_czsplit");
	        if(fieldNames.Contains("ck_qty")) requiredFields.Add("ck_qty");
	        if(fieldNames.Contains("ck_lineno")) requiredFields.Add("ck_lineno");
	        if(fieldNames.Contains("ck_crline")) requiredFields.Add("ck_crline");
	        if(fieldNames.Contains("ck_czpsplit")) requiredFields.Add("ck_czpsplit");
	        if(fieldNames.Contains("ck_ctranid")) requiredFields.Add("ck_ctranid");
	        if(fieldNames.Contains("ck_dcline")) requiredFields.Add("ck_dcline");
                }
                // Each entry pairs a column's position in fieldNames with its name. The position
                // is passed to IsDBNull and GetDateTime on the SELECT * reader, so this depends on
                // the reader returning columns in the same order that GetAllFieldNames lists them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Data Date Checks
                if(DoCheckRule(HealthCheckerRuleTypes.DatesInvalid))
                {
	        // The list stays empty when the DatesInvalid rule is off, and then the date loop in
	        // the row scan does nothing.
	        if(fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
	        if(fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
	        if(fieldNames.Contains("ck_ctdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_ctdate"), "ck_ctdate"));
	        if(fieldNames.Contains("ck_sldate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_sldate"), "ck_sldate"));
	        if(fieldNames.Contains("ck_useby")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_useby"), "ck_useby"));
	        if(fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }
                // Unlike the two lists above, this list is not gated by a rule here; each switch
                // case below checks its own rule (NullsInvalid, MinimumValueSpecified,
                // MaximumValueSpecified or ColumnHasSpecificValues) for every row.
                List<KeyValuePair<int, string>> checkFields = new List<KeyValuePair<int, string>>();
                // The id check reads this column with GetInt32Safe, so it must keep the ordinal
                // that matches id's position in the reader.
                if (fieldNames.Contains("id")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is validated only for emptiness here; its text value is also read
                // separately on each row to decide whether problems are logged as warnings or as
                // errors.
                if (fieldNames.Contains("state")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("ck_czsplit")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_czsplit"), "ck_czsplit"));
                if (fieldNames.Contains("ck_cttype")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_cttype"), "ck_cttype"));
                if (fieldNames.Contains("ck_qty")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_qty"), "ck_qty"));
                if (fieldNames.Contains("ck_lineno")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_lineno"), "ck_lineno"));
                if (fieldNames.Contains("ck_crline")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_crline"), "ck_crline"));
                if (fieldNames.Contains("ck_czpsplit")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_czpsplit"), "ck_czpsplit"));
                if (fieldNames.Contains("ck_dcline")) checkFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ck_dcline"), "ck_dcline"));

                // check for invalid
                if (requiredFields.Count > 0 || dateFields.Count > 0 || checkFields.Count > 0)
                {
                    // The table scan runs only if at least one of the three lists has columns;
                    // with no columns to check, the whole SELECT * pass and its timing entries are
                    // skipped.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the one passed to LogEndTime after the scan so the two
                    // calls bracket the same stage.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,Summary,Invalid values");

                    // SELECT * is needed because the ordinals in dateFields and checkFields index
                    // the full column set and because LogTableError is given the reader to take
                    // the id of the row being reported.
                    SqlDataReader drCheck = Database.GetDataReader("SELECT * FROM [ctrack]", "ctrack");
                    // A null reader skips the scan entirely; LogEndTime is still called below, so
                    // the timing stage is closed either way.
                    if (drCheck != null)
                    {
                        // recCount and batchCount only drive progress messages. recCount goes up
                        // once per required-column read attempt, not once per row, so with eight
                        // required columns a batch message comes every 12,500 rows.
                        int recCount = 0;
                        // header is passed to the error and warning calls in the scan and becomes
                        // false after the first one, so only the first issue in the scan is logged
                        // with header set. The date checks always pass true.
                        bool header = true;
                        int batchCount = 0;

                        // fieldValue only holds the text read in the try block; nothing later uses
                        // its content, because the read exists to test that the value converts.
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each Read, so a cancel stops the scan
                        // between rows; the reader is still closed below and the later stages
                        // check the same flag before starting.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && drCheck.Read())
                        {
                            // find invalid text values
                            List<string> invalidText = new List<string>();
                            // invalidText is rebuilt for each row, so a column that fails on one
                            // row is still validated on the next row.
                            foreach (string fieldName in requiredFields)
                            {
                                // Test 1: text field can be read
                                try
                                {
                                    // ToString on the indexer forces the provider to convert the
                                    // stored value; a value that cannot be turned into a .NET type
                                    // throws here instead of in the typed reads further down.
                                    fieldValue = drCheck[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A message that starts with this text gets a clearer
                                    // explanation, that the stored value is too large for the
                                    // field; any other InvalidOperationException has its own
                                    // message added to the log entry.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Cannot read value from 'ctrack." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", header);
                                    else
                                        HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Cannot read value from 'ctrack." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", header);
                                    // Putting the column in invalidText makes the switch below
                                    // skip it for this row, so a value that could not be read is
                                    // not read again with GetDecimalSafe or GetInt32Safe.
                                    invalidText.Add(fieldName);
                                    header = false;
                                    // continue moves on to the next required column, but the
                                    // finally block still runs first, so the failed read is
                                    // counted in recCount too.
                                    continue;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with their message, but the
                                    // column is not added to invalidText, so its value check below
                                    // still runs for this row.
                                    HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Cannot read value from 'ctrack." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", header);
                                    header = false;
                                    continue;
                                }
                                finally
                                {
                                    // Runs for every read, whether it worked or threw. At 100,000
                                    // reads the batch number goes up, one progress message is
                                    // logged and the counter starts again, so progress is shown in
                                    // steps of 100,000 reads.
                                    recCount++;
                                    if (recCount == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                        recCount = 0;
                                    }
                                }
                            }

                            // find invalid date values
                            foreach (KeyValuePair<int, string> fieldDetailDate in dateFields)
                            {
                                // Null dates are not checked here; whether a null datecreated or
                                // datemodified is allowed is decided in the switch below, under
                                // NullsInvalid.
                                if (!(drCheck.IsDBNull(fieldDetailDate.Key)))
                                {
                                    // Dates from 1899 onward pass. A year before 1753 is logged as
                                    // an error and a year from 1753 to 1898 as a warning: 1750
                                    // gives an error, 1800 a warning, 1899 nothing.
                                    if (drCheck.GetDateTime(fieldDetailDate.Key).Year < 1899)
                                    {
                                        DateTime dtValue = drCheck.GetDateTime(fieldDetailDate.Key);
                                        // 1753 is the first year SQL Server's datetime type can
                                        // hold, which is why an earlier year is an error rather
                                        // than a warning.
                                        if (dtValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetailDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("ctrack", drCheck, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetailDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state column reads as the text "2" has its empty-value
                            // problems logged as warnings rather than errors. A null state becomes
                            // an empty string through DBNull.ToString, so it never counts.
                            bool stateIsVoided = fieldNames.Contains("state") && drCheck["state"].ToString() == "2";
                            // Each column in checkFields gets the tests in its own switch case; a
                            // column name with no case passes through without a check.
                            foreach (KeyValuePair<int, string> fieldDetail in checkFields)
                            {
                                // Skips any column whose text read threw InvalidOperationException
                                // on this row, so one bad value is reported once and not again by
                                // the typed reads.
                                if (!(invalidText.Contains(fieldDetail.Value)))
                                {
                                    switch (fieldDetail.Value)
                                    {
                                        case "id":
                                            // Empty means null, or zero unless this is a
                                            // pre-migration check; during pre-migration an id of 0
                                            // is accepted and only null is reported.
                                            if(DoCheckRule(HealthCheckerRuleTypes.NullsInvalid))
                                            {
                                                // empty not allowed
                                                if (drCheck.IsDBNull(fieldDetail.Key) || (drCheck.GetInt32Safe(fieldDetail.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Same message either way; stateIsVoided only
                                                    // selects warning or error level, and header is
                                                    // cleared after either one.
                                                    if(stateIsVoided)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", drCheck, "Field 'ctrack.id' value is empty but should have a value", "id", "Id", header);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Field 'ctrack.id' value is empty but should have a value", "id", "Id", header);
                                                    header = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // A datecreated equal to VariantBlankDate counts as
                                            // empty, the same as null.
                                            if(DoCheckRule(HealthCheckerRuleTypes.NullsInvalid))
                                            {
                                                // empty not allowed
                                                if (drCheck.IsDBNull(fieldDetail.Key) || drCheck.GetDateTime(fieldDetail.Key) == VariantBlankDate)
                                                {
                                                    if(stateIsVoided)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", drCheck, "Field 'ctrack.datecreated' value is empty but should have a value", "id", "Id", header);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Field 'ctrack.datecreated' value is empty but should have a value", "id", "Id", header);
                                                    header = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // Follows the same rule as datecreated: null or equal
                                            // to VariantBlankDate is reported.
                                            if(DoCheckRule(HealthCheckerRuleTypes.NullsInvalid))
                                            {
                                                // empty not allowed
                                                if (drCheck.IsDBNull(fieldDetail.Key) || drCheck.GetDateTime(fieldDetail.Key) == VariantBlankDate)
                                                {
                                                    if(stateIsVoided)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", drCheck, "Field 'ctrack.datemodified' value is empty but should have a value", "id", "Id", header);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Field 'ctrack.datemodified' value is empty but should have a value", "id", "Id", header);
                                                    header = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // A state of 0 counts as empty, the same as null, and
                                            // is read through GetInt16Safe.
                                            if(DoCheckRule(HealthCheckerRuleTypes.NullsInvalid))
                                            {
                                                // empty not allowed
                                                if (drCheck.IsDBNull(fieldDetail.Key) || drCheck.GetInt16Safe(fieldDetail.Key) == 0)
                                                {
                                                    if(stateIsVoided)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", drCheck, "Field 'ctrack.state' value is empty but should have a value", "id", "Id", header);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Field 'ctrack.state' value is empty but should have a value", "id", "Id", header);
                                                    header = false;
                                                }
                                            }
                                            break;
                                        case "ck_czsplit":
                                            // The minimum and maximum checks are controlled by
                                            // separate rules, so either can run alone. Both skip
                                            // nulls and zero values before comparing.
                                            if(DoCheckRule(HealthCheckerRuleTypes.MinimumValueSpecified))
                                            {
                                                // min value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    // The value read here is used for the zero test and
                                                    // in the message; the comparison with the limit is
                                                    // done by FieldValueIsLess on the column itself.
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec10_n3 = new decimal(-999);
                                                    // With the limit at -999, a value of -1000 is logged
                                                    // and -999 is not. A zero value never reaches the
                                                    // comparison.
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsLess(fieldDetail.Key, dec10_n3))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_czsplit' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            // The upper limit is 9999, so 10000 is reported and
                                            // 9999 passes; the limits are not symmetric (-999
                                            // below, 9999 above).
                                            if(DoCheckRule(HealthCheckerRuleTypes.MaximumValueSpecified))
                                            {
                                                // max value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec10_p3 = new decimal(9999);
                                                    // FieldValueIsGreater compares the column with the
                                                    // limit; fieldValueColumn is read only so the zero
                                                    // test can skip it and the message can show it.
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsGreater(fieldDetail.Key, dec10_p3))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_czsplit' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }

                                                }
                                            }
                                            break;
                                        case "ck_cttype":
                                            // Nulls pass. Any other value must match one of eleven
                                            // single-letter codes exactly.
                                            if(DoCheckRule(HealthCheckerRuleTypes.ColumnHasSpecificValues))
                                            {
                                                // only these values
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    // The comparisons below use C# string equality,
                                                    // which is exact and case-sensitive on whatever
                                                    // GetStringSafe returns.
                                                    string fieldValueColumn = drCheck.GetStringSafe(fieldDetail.Key);
                                                    // A value that matches none of the codes, including
                                                    // an empty string, leads to the warning below.
                                                    if (fieldValueColumn != "A" && fieldValueColumn != "D" && fieldValueColumn != "I" && fieldValueColumn != "J" && fieldValueColumn != "N" && fieldValueColumn != "O" && fieldValueColumn != "R" && fieldValueColumn != "T" && fieldValueColumn != "V" && fieldValueColumn != "W" && fieldValueColumn != "X")
                                                    {
                                                        // An unknown code is logged as a warning, not an
                                                        // error, and the message lists the accepted codes.
                                                        // Any change to the condition above must be matched
                                                        // in this message.
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", drCheck, "Unrecognized code '" + fieldValueColumn.ToKeyDisplayText() + "' in field 'ctrack." + fieldDetail.Value + "'. Recognized codes are 'A, D, I, J, N, O, R, T, V, W, X'", "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ck_qty":
                                            // ck_qty has a minimum of -99,999,999 and a maximum of
                                            // 999,999,999, so the upper limit is ten times larger
                                            // in magnitude than the lower one.
                                            if(DoCheckRule(HealthCheckerRuleTypes.MinimumValueSpecified))
                                            {
                                                // min value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    // A value of -100,000,000 is below the minimum and
                                                    // is logged; -99,999,999 passes.
                                                    decimal dec16_n99999999 = new decimal(-99999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsLess(fieldDetail.Key, dec16_n99999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.MaximumValueSpecified))
                                            {
                                                // max value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    // 1,000,000,000 is logged; 999,999,999 passes. Zero
                                                    // values are again skipped before the comparison.
                                                    decimal dec16_p999999999 = new decimal(999999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsGreater(fieldDetail.Key, dec16_p999999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }

                                                }
                                            }
                                            break;
                                        case "ck_lineno":
                                            // ck_lineno, ck_crline and ck_dcline share the same
                                            // limits: -999,999 below and 9,999,999 above.
                                            if(DoCheckRule(HealthCheckerRuleTypes.MinimumValueSpecified))
                                            {
                                                // min value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    // A line number of -1,000,000 is below this limit
                                                    // and is logged.
                                                    decimal dec7_n999999 = new decimal(-999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsLess(fieldDetail.Key, dec7_n999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_lineno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.MaximumValueSpecified))
                                            {
                                                // max value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec7_p9999999 = new decimal(9999999);
                                                    // 10,000,000 is logged and 9,999,999 passes.
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsGreater(fieldDetail.Key, dec7_p9999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_lineno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }

                                                }
                                            }
                                            break;
                                        case "ck_crline":
                                            // Same limits and zero and null skipping as ck_lineno;
                                            // only the column name in the message differs.
                                            if(DoCheckRule(HealthCheckerRuleTypes.MinimumValueSpecified))
                                            {
                                                // min value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec7_n999999 = new decimal(-999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsLess(fieldDetail.Key, dec7_n999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_crline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.MaximumValueSpecified))
                                            {
                                                // max value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec7_p9999999 = new decimal(9999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsGreater(fieldDetail.Key, dec7_p9999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }

                                                }
                                            }
                                            break;
                                        case "ck_czpsplit":
                                            // Same limits as ck_czsplit, -999 to 9999, with nulls
                                            // and zeros skipped.
                                            if(DoCheckRule(HealthCheckerRuleTypes.MinimumValueSpecified))
                                            {
                                                // min value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec10_n3 = new decimal(-999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsLess(fieldDetail.Key, dec10_n3))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_czpsplit' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.MaximumValueSpecified))
                                            {
                                                // max value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec10_p3 = new decimal(9999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsGreater(fieldDetail.Key, dec10_p3))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_czpsplit' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }

                                                }
                                            }
                                            break;
                                        case "ck_dcline":
                                            // Same limits as ck_lineno and ck_crline, -999,999 to
                                            // 9,999,999.
                                            if(DoCheckRule(HealthCheckerRuleTypes.MinimumValueSpecified))
                                            {
                                                // min value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec7_n999999 = new decimal(-999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsLess(fieldDetail.Key, dec7_n999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_dcline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.MaximumValueSpecified))
                                            {
                                                // max value
                                                if (!(drCheck.IsDBNull(fieldDetail.Key)))
                                                {
                                                    decimal fieldValueColumn = drCheck.GetDecimalSafe(fieldDetail.Key);
                                                    decimal dec7_p9999999 = new decimal(9999999);
                                                    if (fieldValueColumn != 0 && drCheck.FieldValueIsGreater(fieldDetail.Key, dec7_p9999999))
                                                    {
                                                            HealthCheckerFeedback.LogTableError("ctrack", drCheck, String.Format("Field 'ctrack.ck_dcline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValueColumn), "id", "Id", header);
                                                        header = false;
                                                    }

                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing the reader releases the connection for the duplicate and orphan
                        // queries that follow; setting it to null ends its use in this block.
                        drCheck.Close();
                        drCheck = null;
                    }
                    // Called whether or not a reader was returned, so the timing stage opened
                    // before the scan is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,Summary,Invalid values");
                }

                // check for duplicates
                if(DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Timing starts before the cancellation and pre-migration tests, so a skipped
                    // duplicate check still writes a start and end entry.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,Summary,Duplicates");
                    // Duplicate ids are not checked during a pre-migration check, when the id
                    // column is missing, or after a cancel.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // find duplicates
                        SqlDataReader drCheck = Database.GetDataReader("SELECT [id], count(*) FROM [ctrack] GROUP BY [id] HAVING count(*) > 1", "ctrack");
                        // GROUP BY id with HAVING count(*) > 1 gives one row per repeated id, so
                        // an id stored three times is reported once, not three times.
                        if (drCheck != null)
                        {
                            int recCount = 0;
                            // Unlike the table scan, this loop does not check for cancellation, so
                            // once started it reads every duplicate group.
                            while (drCheck.Read())
                            {
                                // recCount == 0 gives header true for the first duplicate; because
                                // recCount goes back to 0 at 100,000, the 100,001st entry has
                                // header set again.
                                HealthCheckerFeedback.LogTableError("ctrack", drCheck, "Duplicate values '" + drCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recCount == 0);
                                recCount++;
                                if (recCount == 100000)
                                    recCount = 0;
                            }
                            drCheck.Close();
                            drCheck = null;
                        }
                    }
	        // Ends the timing entry started above, even when the duplicate query was skipped.
	        HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,Summary,Duplicates");
                }

                // check for orphans (child records with no parent)
                if(DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
	        // Each orphan test needs its child key columns in ctrack and its parent key columns in
	        // the parent table; if either is missing the test is skipped without logging a
	        // problem.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_cnref"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cname,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        // Parent columns are fetched per parent table, so a parent table that lacks the
		        // key column makes this test a no-op.
		        string[] parentFields = Database.GetAllFieldNames("cname", "ctrack");
		        if (parentFields.Contains("cn_ref"))
		        {
		            // The LEFT OUTER JOIN keeps child rows with no match, and parent.[cn_ref] IS
		            // NULL keeps only those. Blank keys are excluded; under SQL Server's
		            // trailing-space rules a key of spaces also equals '', and a NULL key fails
		            // the <> test, so neither is reported.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [cname] parent on child.[ck_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[ck_cnref] <> '') ", "ctrack");
		            // A null reader skips the loop, but the LogEndTime call below still closes
		            // this test's timing entry.
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                // One error per orphan row. header follows recCount the same way
				                // as in the duplicate check: true for the first row and again
				                // after every 100,000 rows.
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + drCheckParent["ck_cnref"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    // Resetting at 100,000 only controls when header is set again; it does
		                    // not limit how many orphans are logged.
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cname,Orphans");
	        }
	        // Checks ck_cwref against cware.cw_code, with the same blank-key exclusion as the
	        // cname test.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_cwref"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cware,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("cware", "ctrack");
		        if (parentFields.Contains("cw_code"))
		        {
		            // Only rows with a non-blank ck_cwref and no cware row with that code are
		            // returned.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [cware] parent on child.[ck_cwref] = parent.[cw_code] where parent.[cw_code] is null and (child.[ck_cwref] <> '') ", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + drCheckParent["ck_cwref"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cware,Orphans");
	        }
	        // ck_documnt is matched with ihead.ih_doc; a blank document reference is not treated
	        // as an orphan.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_documnt"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,ihead,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("ihead", "ctrack");
		        if (parentFields.Contains("ih_doc"))
		        {
		            // Same LEFT JOIN and IS NULL pattern, keyed on the document reference.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [ihead] parent on child.[ck_documnt] = parent.[ih_doc] where parent.[ih_doc] is null and (child.[ck_documnt] <> '') ", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'ihead' for foreign key '" + drCheckParent["ck_documnt"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,ihead,Orphans");
	        }
	        // This test needs all three columns present, though only ck_cnref and ck_cubref are
	        // joined to cbatch.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_cnref") && fieldNames.Contains("ck_cubref") && fieldNames.Contains("ck_cusref"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cbatch,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("cbatch", "ctrack");
		        if (parentFields.Contains("cb_cnref") && parentFields.Contains("cb_cubref"))
		        {
		            // Only rows with an empty ck_cusref are tested, both in the join and in the
		            // WHERE clause. A row with ck_cnref "A" and ck_cubref "" is still tested,
		            // because one non-blank key is enough, while any row with a non-empty
		            // ck_cusref is left out.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [cbatch] parent on child.[ck_cnref] = parent.[cb_cnref] and child.[ck_cubref] = parent.[cb_cubref] and child.[ck_cusref] = '' where parent.[cb_cnref] is null and (child.[ck_cnref] <> '' or child.[ck_cubref] <> '' or child.[ck_cusref] <> '') and (child.[ck_cusref] = '')", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'cbatch' for foreign key '" + drCheckParent["ck_cnref"].ToKeyDisplayText() + "|" + drCheckParent["ck_cubref"].ToKeyDisplayText() + "|" + drCheckParent["ck_cusref"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cbatch,Orphans");
	        }
	        // Checks the other side of the cbatch test: ck_cnref and ck_cusref against cserno, for
	        // rows whose ck_cubref is empty.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_cnref") && fieldNames.Contains("ck_cusref") && fieldNames.Contains("ck_cubref"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cserno,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("cserno", "ctrack");
		        if (parentFields.Contains("ce_cnref") && parentFields.Contains("ce_cusref"))
		        {
		            // A row with a non-empty ck_cubref is excluded here and covered by the cbatch
		            // query instead, so a row is never checked against both parents.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [cserno] parent on child.[ck_cnref] = parent.[ce_cnref] and child.[ck_cusref] = parent.[ce_cusref] and child.[ck_cubref] = '' where parent.[ce_cnref] is null and (child.[ck_cnref] <> '' or child.[ck_cusref] <> '' or child.[ck_cubref] <> '') and (child.[ck_cubref] = '')", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'cserno' for foreign key '" + drCheckParent["ck_cnref"].ToKeyDisplayText() + "|" + drCheckParent["ck_cusref"].ToKeyDisplayText() + "|" + drCheckParent["ck_cubref"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cserno,Orphans");
	        }
	        // Joins on ck_cnref and a four-character prefix of ck_cwref, so it needs both columns
	        // in ctrack and cs_ref and cs_whar in cstwh.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_cnref") && fieldNames.Contains("ck_cwref"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cstwh,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("cstwh", "ctrack");
		        if (parentFields.Contains("cs_ref") && parentFields.Contains("cs_whar"))
		        {
		            // Only the first four characters of ck_cwref are matched against cs_whar, so
		            // "ABCD01" looks for cs_whar "ABCD". Unlike the tests above, both keys must be
		            // non-blank (AND, not OR) for a row to be reported.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [cstwh] parent on child.[ck_cnref] = parent.[cs_ref] and SUBSTRING(child.[ck_cwref], 1, 4) = parent.[cs_whar] where parent.[cs_ref] is null and (child.[ck_cnref] <> '' and SUBSTRING(child.[ck_cwref], 1, 4) <> '') ", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                // Padding to 255 before Substring(0, 4) keeps a ck_cwref shorter
				                // than four characters from throwing; "AB" is reported as "AB"
				                // followed by two spaces, matching the prefix used in the query.
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + drCheckParent["ck_cnref"].ToKeyDisplayText() + "|" + drCheckParent["ck_cwref"].ToString().PadRight(255).Substring(0, 4).ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cstwh,Orphans");
	        }
	        // Numeric foreign key: ck_ctranid is matched with ctran.id, and a value of 0 counts as
	        // no reference.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_ctranid"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,ctran,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("ctran", "ctrack");
		        if (parentFields.Contains("id"))
		        {
		            // child.[ck_ctranid] <> (0) excludes zero and, under SQL null rules, NULL as
		            // well, so only non-zero ids with no ctran row are reported.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [ctran] parent on child.[ck_ctranid] = parent.[id] where parent.[id] is null and (child.[ck_ctranid] <> (0)) ", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'ctran' for foreign key '" + drCheckParent["ck_ctranid"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,ctran,Orphans");
	        }
	        // Joins on the pair ck_grnref and ck_lineno against cgline's ci_chref and ci_line.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_grnref") && fieldNames.Contains("ck_lineno"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cgline,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("cgline", "ctrack");
		        if (parentFields.Contains("ci_chref") && parentFields.Contains("ci_line"))
		        {
		            // Both parts must be set, a non-blank reference and a non-zero line, for a row
		            // to be tested; a row with either one empty is skipped.
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [cgline] parent on child.[ck_grnref] = parent.[ci_chref] and child.[ck_lineno] = parent.[ci_line] where parent.[ci_chref] is null and (child.[ck_grnref] <> '' and child.[ck_lineno] <> (0)) ", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + drCheckParent["ck_grnref"].ToKeyDisplayText() + "|" + drCheckParent["ck_lineno"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cgline,Orphans");
	        }
	        // Joins ck_crref and ck_crline against crline's ri_rhref and ri_line.
	        if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("ck_crref") && fieldNames.Contains("ck_crline"))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,crline,Orphans");
	            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		        string[] parentFields = Database.GetAllFieldNames("crline", "ctrack");
		        if (parentFields.Contains("ri_rhref") && parentFields.Contains("ri_line"))
		        {
		            SqlDataReader drCheckParent = Database.GetDataReader("SELECT child.* FROM [ctrack] child LEFT OUTER JOIN [crline] parent on child.[ck_crref] = parent.[ri_rhref] and child.[ck_crline] = parent.[ri_line] where parent.[ri_rhref] is null and (child.[ck_crref] <> '' or child.[ck_crline] <> (0)) ", "ctrack");
		            if (drCheckParent != null)
		            {
		                int recCount = 0;
		                while (drCheckParent.Read())
		                {
				                HealthCheckerFeedback.LogTableError("ctrack", drCheckParent, "Referential integrity issue. No matching record can be found in 'crline' for foreign key '" + drCheckParent["ck_crref"].ToKeyDisplayText() + "|" + drCheckParent["ck_crline"].ToKeyDisplayText() + "'", "id", "Id", recCount == 0);
		                    recCount++;
		                    if (recCount == 100000)
		                        recCount = 0;
		                }
		                drCheckParent.Close();
		                drCheckParent = null;
		            }
		        }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,crline,Orphans");
	        }
                    // Closes a timing entry for the orphan stage as a whole, after all nine parent
                    // tests have run or been skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,Orphans");
                }

            }

            // Log the phase end
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
