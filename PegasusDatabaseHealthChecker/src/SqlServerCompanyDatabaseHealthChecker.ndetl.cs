/*
 * Checks every row of the ndetl table and reports problems through HealthCheckerFeedback as table
 * errors or warnings. The method first builds three column lists from the columns the table
 * actually has. It then reads the whole table once to test decimal reads, very old dates, empty
 * mandatory values and numeric ranges. After that it runs separate SQL queries for duplicate ids
 * and for rows whose foreign keys match no row in njob, nproj, nhead or nacnt. DoCheckRule gates
 * each check group, and cancellation is checked on each row of the main scan and before each later
 * query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL Server database health checker class
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table: ndetl

        /// <summary>
        /// Checks the integrity of data stored in the Opera 3 SQL SE 'ndetl' table. 
        /// </summary>
        private void ValidateTable_ndetl()
        {
            // Opens the feedback phase for this table. LogPhaseEnd at the end of the method always
            // closes it, even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table ndetl", "ndetl", "Pre-Journals");

            // When the table does not exist, every check below is skipped and only the phase start
            // and end are logged.
            if (Database.DoesTableExist("ndetl"))
            {
                // The column names actually present are fetched once and decide which checks
                // apply, so a column missing from this database is skipped instead of causing a
                // read failure. Enumerable.Contains uses the default string comparer, so names
                // must match exactly as written in the checks below.
                string[] fieldNamesToProcess = Database.GetAllFieldNames("ndetl", "");

                #region Decimals

                // Columns in this list are only read and turned into text during the scan, to
                // catch values the reader cannot convert to a Decimal; their contents are not
                // tested any further in that step. Each entry needs both the IncorrectObjectType
                // rule switched on and the column present in the table.
                List<string> decimalFields = new List<string>();

                // The rule is tested again for each column, so with IncorrectObjectType off this
                // list stays empty and no read-error test runs for any column.
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("id"))
                    decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_dramnt"))
                    decimalFields.Add("nd_dramnt");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_cramnt"))
                    decimalFields.Add("nd_cramnt");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_recno"))
                    decimalFields.Add("nd_recno");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_vatval"))
                    decimalFields.Add("nd_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_fvalue"))
                    decimalFields.Add("nd_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_fcrate"))
                    decimalFields.Add("nd_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_fcdec"))
                    decimalFields.Add("nd_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_tfvalue"))
                    decimalFields.Add("nd_tfvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_tfcrate"))
                    decimalFields.Add("nd_tfcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.IncorrectObjectType)
                 && fieldNamesToProcess.Contains("nd_tfcdec"))
                    decimalFields.Add("nd_tfcdec");

                #endregion

                #region Dates

                // Each date entry pairs the column's position in fieldNamesToProcess with its
                // name. The position is later passed straight to reader.IsDBNull and
                // reader.GetDateTime as an ordinal, so it relies on GetAllFieldNames returning
                // columns in the same order that SELECT * returns them.
                List<KeyValuePair<Int32, String>> dateFields = new List<KeyValuePair<Int32, String>>();

                // Date columns are collected only when the InvalidDates rule is on; with it off,
                // no date column is tested even if present.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates)
                 && fieldNamesToProcess.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates)
                 && fieldNamesToProcess.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("datemodified"), "datemodified"));
                // nd_taxdate is tested for old dates but is not in the mandatory list below, so a
                // null tax date is never reported.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates)
                 && fieldNamesToProcess.Contains("nd_taxdate"))
                    dateFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_taxdate"), "nd_taxdate"));

                #endregion

                #region Mandatory

                // Unlike the two lists above, this list is built without any rule check. The
                // MandatoryIfNotEmpty, ValueMinimumLimit and ValueMaximumLimit rules are tested
                // for each row inside the switch below instead. Because this list is non-empty
                // whenever any of these columns exists, the full table scan runs even when all of
                // those rules are off. Key holds a reader ordinal, with the same column-order
                // assumption as the date list.
                List<KeyValuePair<Int32, String>> mandatoryFields = new List<KeyValuePair<Int32, String>>();
                if (fieldNamesToProcess.Contains("id"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("id"), "id"));
                if (fieldNamesToProcess.Contains("datecreated"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNamesToProcess.Contains("datemodified"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNamesToProcess.Contains("state"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("state"), "state"));
                // nd_ref and nd_account are only tested for being empty; they get no range check.
                if (fieldNamesToProcess.Contains("nd_ref"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_ref"), "nd_ref"));
                if (fieldNamesToProcess.Contains("nd_account"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_account"), "nd_account"));
                // The amount, rate and decimal-place columns from here on also appear in
                // decimalFields. If reading one of them failed with the Decimal conversion error
                // earlier in the same row, its range checks are skipped for that row.
                if (fieldNamesToProcess.Contains("nd_dramnt"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_dramnt"), "nd_dramnt"));
                if (fieldNamesToProcess.Contains("nd_cramnt"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_cramnt"), "nd_cramnt"));
                if (fieldNamesToProcess.Contains("nd_recno"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_recno"), "nd_recno"));
                if (fieldNamesToProcess.Contains("nd_vatval"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_vatval"), "nd_vatval"));
                if (fieldNamesToProcess.Contains("nd_fvalue"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_fvalue"), "nd_fvalue"));
                if (fieldNamesToProcess.Contains("nd_fcrate"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_fcrate"), "nd_fcrate"));
                if (fieldNamesToProcess.Contains("nd_fcdec"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_fcdec"), "nd_fcdec"));
                if (fieldNamesToProcess.Contains("nd_tfvalue"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_tfvalue"), "nd_tfvalue"));
                if (fieldNamesToProcess.Contains("nd_tfcrate"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_tfcrate"), "nd_tfcrate"));
                if (fieldNamesToProcess.Contains("nd_tfcdec"))
                    mandatoryFields.Add(new KeyValuePair<Int32, string>(fieldNamesToProcess.GetArrayIndex("nd_tfcdec"), "nd_tfcdec"));

                #endregion

                // The scan is skipped only when none of the listed columns exists or applies. An
                // empty table still opens a reader and logs start and end times.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start time pairs with the LogEndTime call after the scan, which runs
                    // whether or not a reader was returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,Summary,Invalid values");

                    // SELECT * returns every column in table order, which is what the stored
                    // ordinals in dateFields and mandatoryFields refer to. The whole table is read
                    // through one forward-only SqlDataReader, so each row is visited once in this
                    // loop.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [ndetl]", "ndetl", "");
                    // A null reader means no row is examined, but the end time below is still
                    // recorded.
                    if (reader != null)
                    {
                        // loopControl counts decimal field reads, not rows. batchControl numbers
                        // the progress messages logged every 100000 reads.
                        Int32 loopControl = 0;
                        // firstPass starts true and is passed to each read-error, mandatory and
                        // range message. It becomes false after the first logged issue and stays
                        // false for the rest of the scan, across rows and fields. Date messages
                        // always pass true instead.
                        Boolean firstPass = true;
                        Int32 batchControl = 0;
                        // Holds the text of the last decimal read only so that the read is
                        // actually performed; the value is not used anywhere else.
                        String readErrorCaught = String.Empty;

                        // Cancellation is checked before each row, and the && means Read is not
                        // called again once cancellation is seen. A cancelled run then still
                        // closes the reader and logs the end time.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read() == true)
                        {
                            // Reset for each row. It lists decimal columns whose read failed with
                            // InvalidOperationException in this row, so the mandatory checks below
                            // skip them instead of reading the same value again.
                            List<String> fieldsWithReadErrors = new List<String>();

                            #region Any read errors?

                            // Every decimal column is read on every row even when nothing is
                            // wrong; this loop is the only part of the scan gated by
                            // IncorrectObjectType.
                            foreach (String field in decimalFields)
                            {
                                try
                                {
                                    // Indexing the reader by name makes the provider convert the
                                    // stored value, so a value it cannot represent throws here
                                    // instead of returning.
                                    readErrorCaught = reader[field].ToString();
                                }
                                catch (System.InvalidOperationException readError)
                                {
                                    // A message starting with this text is reported as a value too
                                    // large for the field; any other InvalidOperationException is
                                    // reported with its own message. In both cases the field is
                                    // recorded so later checks in the same row leave it alone.
                                    if (readError.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Cannot read value from 'ndetl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPass);
                                    else
                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Cannot read value from 'ndetl." + field + "'. Reason: " + readError.Message + ".", "id", "Id", firstPass);

                                    fieldsWithReadErrors.Add(field);
                                    firstPass = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // fieldsWithReadErrors, so its mandatory checks below still
                                    // run for this row.
                                    HealthCheckerFeedback.LogTableError("ndetl", reader, "Cannot read value from 'ndetl." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstPass);

                                    firstPass = false;
                                }

                                // Example: with all eleven decimal columns present, each row adds
                                // 11. After 9090 rows the count is 99990, so it reaches 100000 on
                                // the 10th column of row 9091, which logs batch 1 and resets the
                                // count to zero. With fewer columns, each batch covers more rows.
                                loopControl++;
                                if (loopControl == 100000)
                                {
                                    batchControl++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchControl));
                                    loopControl = 0;
                                }
                            }

                            foreach (var field in dateFields)
                            {
                                // Only non-null dates earlier than 1899 are examined. Example: a
                                // year of 1700 is logged as an error because it is before 1753,
                                // 1850 is logged as a warning, and any date in 1899 or later
                                // passes without a message. GetDateTime is called again inside the
                                // block to get the value for the message.
                                if (reader.IsDBNull(field.Key) == false && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime datevalue = reader.GetDateTime(field.Key);
                                    
                                    // The 1753 boundary matches the earliest date SQL Server's
                                    // datetime type can hold. Years from 1753 to 1898 are only
                                    // reported as suspect.
                                    if (datevalue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Invalid date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Suspect date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            // postedCredit is true only when the state column exists and its text
                            // is exactly "2"; for such rows an empty mandatory value is logged as
                            // a warning instead of an error. The range checks further down ignore
                            // this flag. A null state gives an empty string from ToString, so such
                            // a row is not treated as posted.
                            Boolean postedCredit = (fieldNamesToProcess.Contains("state") && reader["state"].ToString() == "2");
                            // Each entry is handled by the case matching its column name. A column
                            // whose Decimal read failed in this row is skipped for all of its
                            // checks.
                            foreach (KeyValuePair<Int32, String> mandatoryField in mandatoryFields)
                            {
                                if (fieldsWithReadErrors.Contains(mandatoryField.Value) == false)
                                {
                                    switch (mandatoryField.Value)
                                    {
                                        #region Mandatory field checks

                                        case "id":
                                            #region CheckRule: MandatoryIfNotEmpty
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryIfNotEmpty))
                                            {
                                                // Operator precedence makes this IsDBNull OR (zero
                                                // AND not pre-migration). A null id is always
                                                // reported, but a zero id is reported only outside a
                                                // pre-migration check. Example: during a
                                                // pre-migration check, id 0 passes while a null id
                                                // is still logged.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt32Safe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (postedCredit)
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Field 'ndetl.id' value is empty but should have a value", "id", "Id", firstPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Field 'ndetl.id' value is empty but should have a value", "id", "Id", firstPass);

                                                    firstPass = false;
                                                }
                                            }
                                            #endregion 

                                            break;

                                        case "datecreated":
                                            #region CheckRule: MandatoryIfNotEmpty
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryIfNotEmpty))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. Any other value passes here,
                                                // including the very old dates flagged earlier in
                                                // the row.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (postedCredit)
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Field 'ndetl.datecreated' value is empty but should have a value", "id", "Id", firstPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Field 'ndetl.datecreated' value is empty but should have a value", "id", "Id", firstPass);

                                                    firstPass = false;
                                                }
                                            }
                                            #endregion 

                                            break;

                                        case "datemodified":
                                            #region CheckRule: MandatoryIfNotEmpty
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryIfNotEmpty))
                                            {
                                                // Same emptiness test as datecreated, at the same
                                                // error or warning level, so a row can log both
                                                // messages.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (postedCredit)
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Field 'ndetl.datemodified' value is empty but should have a value", "id", "Id", firstPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Field 'ndetl.datemodified' value is empty but should have a value", "id", "Id", firstPass);

                                                    firstPass = false;
                                                }
                                            }
                                            #endregion 

                                            break;

                                        case "state":
                                            #region CheckRule: MandatoryIfNotEmpty
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryIfNotEmpty))
                                            {
                                                // State zero counts as empty. postedCredit needs
                                                // state "2", so a row caught here is always logged
                                                // as an error, never downgraded to a warning.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt16Safe(mandatoryField.Key) == (Int16)0)
                                                {
                                                    if (postedCredit)
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Field 'ndetl.state' value is empty but should have a value", "id", "Id", firstPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Field 'ndetl.state' value is empty but should have a value", "id", "Id", firstPass);

                                                    firstPass = false;
                                                }
                                            }
                                            #endregion 

                                            break;

                                        case "nd_ref":
                                            #region CheckRule: MandatoryIfNotEmpty
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryIfNotEmpty))
                                            {
                                                // A null or empty nd_ref is reported here. The nhead
                                                // orphan query below leaves such rows out, so each
                                                // one produces at most this one message.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetStringSafe(mandatoryField.Key) == "")
                                                {
                                                    if (postedCredit)
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Field 'ndetl.nd_ref' value is empty but should have a value", "id", "Id", firstPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Field 'ndetl.nd_ref' value is empty but should have a value", "id", "Id", firstPass);

                                                    firstPass = false;
                                                }
                                            }
                                            #endregion 

                                            break;

                                        case "nd_account":
                                            #region CheckRule: MandatoryIfNotEmpty
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryIfNotEmpty))
                                            {
                                                // nd_account is also the two-part key checked
                                                // against nacnt later. An empty value is reported
                                                // here as missing but is not reported as an orphan
                                                // there.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetStringSafe(mandatoryField.Key) == "")
                                                {
                                                    if (postedCredit)
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, "Field 'ndetl.nd_account' value is empty but should have a value", "id", "Id", firstPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, "Field 'ndetl.nd_account' value is empty but should have a value", "id", "Id", firstPass);

                                                    firstPass = false;
                                                }
                                            }
                                            #endregion 

                                            break;

                                        case "nd_dramnt":
                                            #region CheckRule: ValueMinimumLimit
                                            // Range checks skip null and zero values. The decimal
                                            // read here is used only for the zero test and the
                                            // message; FieldValueIsLess makes the comparison on
                                            // the reader's value. Example: -100000000000 is below
                                            // -99999999999 and is logged as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -99999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_dramnt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            // The maximum check reads the value again,
                                            // independently of the minimum check. The positive
                                            // limit has one more digit than the negative one.
                                            // Example: 1000000000000 exceeds 999999999999 and
                                            // gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_dramnt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_cramnt":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_cramnt uses the same limits and warning level as
                                            // nd_dramnt, so values out of range are reported but
                                            // not counted as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -99999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_cramnt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_cramnt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_recno":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_recno is limited to -999999 through 9999999, and
                                            // unlike the amount columns, a value outside that
                                            // range is an error. Example: 10000000 is above
                                            // 9999999 and is logged as an error; -5 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_recno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 9999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_recno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_vatval":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_vatval shares the amount limits and the warning
                                            // level of nd_dramnt and nd_cramnt.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -99999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_vatval' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_vatval' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_fvalue":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_fvalue has a wider range, -999999999999 through
                                            // 9999999999999, and values outside it are errors.
                                            // Example: -1000000000000 is below the minimum and is
                                            // logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_fvalue' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 9999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_fvalue' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_fcrate":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_fcrate ranges from -9999999999 through
                                            // 99999999999 and is reported only as a warning.
                                            // Example: 100000000000 is over the maximum and gives
                                            // a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -9999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 99999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_fcdec":
                                            #region CheckRule: ValueMinimumLimit
                                            // With a minimum of 0, the zero test only skips a
                                            // value that would pass anyway, so any negative
                                            // nd_fcdec is reported as an error. Example: -1 is
                                            // logged; 0 is not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = 0;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Example: an nd_fcdec of 12 is over this limit and
                                                    // logged as an error; 9 passes.
                                                    const Decimal maximum_valid_value = 9;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_tfvalue":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_tfvalue uses the same range and error level as
                                            // nd_fvalue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_tfvalue' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 9999999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_tfvalue' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_tfcrate":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_tfcrate uses the same range and warning level as
                                            // nd_fcrate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = -9999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_tfcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 99999999999;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", reader, String.Format("Field 'ndetl.nd_tfcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        case "nd_tfcdec":
                                            #region CheckRule: ValueMinimumLimit
                                            // nd_tfcdec follows nd_fcdec: any negative value, or
                                            // any value above 9, is an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMinimumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal minimum_valid_value = 0;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsLess(mandatoryField.Key, minimum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_tfcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CheckRule: ValueMaximumLimit
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMaximumLimit))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) == false)
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    const Decimal maximum_valid_value = 9;
                                                    if (fieldvalue != decimal.Zero && reader.FieldValueIsGreater(mandatoryField.Key, maximum_valid_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", reader, String.Format("Field 'ndetl.nd_tfcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldvalue), "id", "Id", firstPass);
                                                        firstPass = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;

                                        #endregion
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether at the last row or on
                        // cancellation, before any later query is opened.
                        reader.Close();
                        reader = null;
                    }

                    // Logged even when no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,Summary,Invalid values");
                }

                #region CheckRule: Duplicates
                // Duplicates are found by a separate grouped query instead of during the scan
                // above.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Start and end times for duplicates are logged whenever the rule is on, even
                    // if the query below is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,Summary,Duplicates");
                    // The query is skipped after cancellation, during a pre-migration check, or
                    // when the table has no id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldNamesToProcess.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id returns one row for each repeated id value, so an id
                        // stored three times is reported once. SQL Server groups nulls together,
                        // so several null ids are reported as one duplicate.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [ndetl] GROUP BY [id] HAVING count(*) > 1", "ndetl", "");
                        if (reader != null)
                        {
                            Int32 loopControl = 0;

                            // This loop does not check for cancellation, so once started it reads
                            // every duplicate group.
                            while (reader.Read() == true)
                            {
                                // loopControl == 0 is true for the first result and again after
                                // every 100000 results, when the counter resets. Example: results
                                // 1 and 100001 pass true; all others pass false.
                                HealthCheckerFeedback.LogTableError("ndetl", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", loopControl == 0);

                                loopControl++;
                                if (loopControl == 100000)
                                    loopControl = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,Summary,Duplicates");
                }

                #endregion

                #region CheckRule: Relations
                // The four parent checks below are independent. Each needs its child column in
                // ndetl, no cancellation so far, and the parent's key columns present. When the
                // parent key is missing, the query is skipped but its start and end times are
                // still logged.
                if (DoCheckRule(HealthCheckerRuleTypes.RelationOrphans))
                {
                    #region Check Table: njob
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNamesToProcess.Contains("nd_job"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,njob,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are looked up first, so the query is only
                        // sent when it names a join column that exists.
                        String[] childFields = Database.GetAllFieldNames("njob", "ndetl");
                        if (childFields.Contains("no_job"))
                        {
                            // LEFT OUTER JOIN keeps every ndetl row and leaves the parent columns
                            // null where no job matches, so the IS NULL filter keeps only orphans.
                            // An empty nd_job is excluded, and a null nd_job fails the <> '' test
                            // in SQL, so neither is reported.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ndetl] child LEFT OUTER JOIN [njob] parent on child.[nd_job] = parent.[no_job] where parent.[no_job] is null and (child.[nd_job] <> '') ", "ndetl", "");
                            if (reader != null)
                            {
                                Int32 loopControl = 0;

                                // There is no cancellation test inside this loop or the matching
                                // loops below; cancellation is only seen before each parent check
                                // starts.
                                while (reader.Read() == true)
                                {
                                    // Each orphaned row is logged separately, so many rows
                                    // pointing at one missing job produce one message each. The
                                    // first-result flag works as in the duplicate check.
                                    HealthCheckerFeedback.LogTableError("ndetl", reader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + reader["nd_job"].ToKeyDisplayText() + "'", "id", "Id", loopControl == 0);

                                    loopControl++;
                                    if (loopControl == 100000)
                                        loopControl = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,njob,Orphans");
                    }
                    #endregion

                    #region Check Table: nproj
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNamesToProcess.Contains("nd_project"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,nproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        String[] childFields = Database.GetAllFieldNames("nproj", "ndetl");
                        if (childFields.Contains("nr_project"))
                        {
                            // Same pattern against nproj: nd_project must match nr_project, and
                            // empty or null project codes are not treated as orphans.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ndetl] child LEFT OUTER JOIN [nproj] parent on child.[nd_project] = parent.[nr_project] where parent.[nr_project] is null and (child.[nd_project] <> '') ", "ndetl", "");
                            if (reader != null)
                            {
                                Int32 loopControl = 0;

                                while (reader.Read() == true)
                                {
                                    HealthCheckerFeedback.LogTableError("ndetl", reader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + reader["nd_project"].ToKeyDisplayText() + "'", "id", "Id", loopControl == 0);

                                    loopControl++;
                                    if (loopControl == 100000)
                                        loopControl = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,nproj,Orphans");
                    }
                    #endregion

                    #region Check Table: nhead
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNamesToProcess.Contains("nd_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,nhead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        String[] childFields = Database.GetAllFieldNames("nhead", "ndetl");
                        if (childFields.Contains("nh_ref"))
                        {
                            // nd_ref is matched to nhead.nh_ref. Rows with an empty nd_ref are
                            // left out here, since the mandatory check above covers them when its
                            // rule is on.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ndetl] child LEFT OUTER JOIN [nhead] parent on child.[nd_ref] = parent.[nh_ref] where parent.[nh_ref] is null and (child.[nd_ref] <> '') ", "ndetl", "");
                            if (reader != null)
                            {
                                Int32 loopControl = 0;

                                while (reader.Read() == true)
                                {
                                    HealthCheckerFeedback.LogTableError("ndetl", reader, "Referential integrity issue. No matching record can be found in 'nhead' for foreign key '" + reader["nd_ref"].ToKeyDisplayText() + "'", "id", "Id", loopControl == 0);

                                    loopControl++;
                                    if (loopControl == 100000)
                                        loopControl = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,nhead,Orphans");
                    }
                    #endregion

                    #region Check Table: nacnt
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNamesToProcess.Contains("nd_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        String[] childFields = Database.GetAllFieldNames("nacnt", "ndetl");
                        // nacnt is joined on two columns, so both na_acnt and na_cntr must exist
                        // before the query runs.
                        if (childFields.Contains("na_acnt") && childFields.Contains("na_cntr"))
                        {
                            // nd_account is split by position: characters 1 to 8 are compared with
                            // na_acnt and characters 10 to 13 with na_cntr, and character 9 is not
                            // compared. A row is an orphan when no parent matches both parts and
                            // at least one part is non-empty. An account whose two parts are both
                            // empty or null is skipped.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [ndetl] child LEFT OUTER JOIN [nacnt] parent on SUBSTRING(child.[nd_account], 1, 8) = parent.[na_acnt] and SUBSTRING(child.[nd_account], 10, 4) = parent.[na_cntr] where parent.[na_acnt] is null and (SUBSTRING(child.[nd_account], 1, 8) <> '' or SUBSTRING(child.[nd_account], 10, 4) <> '') ", "ndetl", "");
                            if (reader != null)
                            {
                                Int32 loopControl = 0;

                                while (reader.Read() == true)
                                {
                                    // The message rebuilds the two parts in C# with zero-based
                                    // Substring(0, 8) and Substring(9, 4), matching the SQL's
                                    // one-based positions. PadRight(255) first makes the string
                                    // long enough that Substring cannot throw on a short value.
                                    // Example: a 6-character value becomes its 6 characters plus 2
                                    // spaces for the first part, and 4 spaces for the second.
                                    HealthCheckerFeedback.LogTableError("ndetl", reader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + reader["nd_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + reader["nd_account"].ToString().PadRight(255).Substring(9, 4).ToKeyDisplayText() + "'", "id", "Id", loopControl == 0);

                                    loopControl++;
                                    if (loopControl == 100000)
                                        loopControl = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,nacnt,Orphans");
                    }
                    #endregion

                    // Logged once after the four parent checks, whether or not any of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,Orphans");
                }
                #endregion
            }

            // Runs whether or not the table existed, closing the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
