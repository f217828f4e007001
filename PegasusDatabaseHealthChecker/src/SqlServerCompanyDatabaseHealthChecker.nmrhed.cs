/*
 * Checks every row of the nmrhed table for values that cannot be read, very old dates, blank
 * required values and numbers outside fixed ranges, then looks for duplicated id and nmh_code
 * values, and reports each finding through HealthCheckerFeedback. When the table exists, the
 * method first reads its column names. It then builds three lists of columns to inspect, each
 * limited by the enabled rule types and by which columns are actually present. One forward pass
 * over SELECT * applies the row checks, sharing a header flag and a per-row list of unreadable
 * columns between them. Separate GROUP BY queries follow for duplicates, and the feedback phase is
 * closed whether or not the table was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    // ReSharper disable once InconsistentNaming
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		  /// <summary> Management Report </summary>
        private void ValidateTable_nmrhed()
        {
            // The phase start is logged before the existence test, and the LogPhaseEnd call at the
            // end is reached either way. A database without nmrhed therefore still produces a
            // matching start and end pair in the feedback, with no findings between them.
            HealthCheckerFeedback.LogPhaseStart("Table nmrhed", "nmrhed", "Management Report");
            // Everything below, including the duplicate queries, depends on this test. If the
            // table does not exist, no column list is read and no query is sent.
            if (Database.DoesTableExist("nmrhed"))
            {
            // Get all the fields for the table
            var allFields = Database.GetAllFieldNames("nmrhed", "");

            // Create a list of numeric fields that require specific constraints
            var numericButZeroIsAllowedFields = new List<string>();
             
            // A numeric column is only queued when the Numeric rule is enabled and the table has
            // that column. A run with the rule off, or a table missing these columns, simply
            // yields a shorter or empty list. On each row these columns are read as text only to
            // catch values the provider cannot convert.
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("id"))
                numericButZeroIsAllowedFields.Add("id");
												
            // nmh_hfrom is also in checkForEmptyValues. If reading it here fails with an
            // InvalidOperationException, its range checks are skipped for that row, because the
            // column is recorded in fieldsWithInvalidValues.
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_hfrom"))
                numericButZeroIsAllowedFields.Add("nmh_hfrom");
												
            // nmh_hto, like the other queued fields, is read once per row in the unreadable-value
            // loop. That read is independent of the NumericMinimum and NumericMaximum rules, which
            // are tested later.
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_hto"))
                numericButZeroIsAllowedFields.Add("nmh_hto");
												
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_ffrom"))
                numericButZeroIsAllowedFields.Add("nmh_ffrom");
												
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_fto"))
                numericButZeroIsAllowedFields.Add("nmh_fto");
												
            // Each extra queued column adds one read per row and one step towards the 100000-read
            // progress counter. Queueing more columns therefore makes the batch messages arrive
            // after fewer rows.
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_depth"))
                numericButZeroIsAllowedFields.Add("nmh_depth");
												
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_width"))
                numericButZeroIsAllowedFields.Add("nmh_width");
												
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_mrows"))
                numericButZeroIsAllowedFields.Add("nmh_mrows");
												
            // nmh_mcols is queued like the fields above, but its later range limits are narrower.
            // It allows -9 to 99, while nmh_hfrom through nmh_mrows allow -99 to 999.
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_mcols"))
                numericButZeroIsAllowedFields.Add("nmh_mcols");
												
            // nmh_ccran and the two fields after it share the tightest range in the per-row
            // checks, 0 to 9. With all three present and the Numeric rule on, the numeric list
            // holds 12 columns, counting id.
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_ccran"))
                numericButZeroIsAllowedFields.Add("nmh_ccran");
												
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_prran"))
                numericButZeroIsAllowedFields.Add("nmh_prran");
												
            if (DoCheckRule(HealthCheckerRuleTypes.Numeric) && allFields.Contains("nmh_jbran"))
                numericButZeroIsAllowedFields.Add("nmh_jbran");
												

            // Create a list of columns that need to be checked for range errors etc.
            var dateFields = new List<KeyValuePair<int, string>>();

            // Each date column is stored with its position in allFields, because the row loop
            // reads it by ordinal through reader.IsDBNull and reader.GetDateTime. This only works
            // while that position equals the column's ordinal in the SELECT * result for the same
            // table. GetArrayIndex is only called for names that Contains has just confirmed.
            if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && allFields.Contains("datecreated"))
                dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));

            // datecreated and datemodified also appear in checkForEmptyValues. The age check and
            // the blank check run separately on each row, so one date value can be reported by
            // both.
            if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && allFields.Contains("datemodified"))
                dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

            // sq_crdate and sq_amdate get only the age check. They are not in checkForEmptyValues,
            // so a null in either is never reported as missing.
            if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && allFields.Contains("sq_crdate"))
                dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate"), "sq_crdate"));

            if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDate) && allFields.Contains("sq_amdate"))
                dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate"), "sq_amdate"));


            // Create a list of columns that need to be checked for empty values etc.
            var checkForEmptyValues = new List<KeyValuePair<int, string>>();

            // This list is not limited by any rule type. Blank, NumericMinimum and NumericMaximum
            // are tested per row inside the switch instead, so every column present here gets a
            // switch pass on each row even when all its rules are off. Each entry pairs the
            // column's ordinal with its name, and the name selects the switch case.
            if (allFields.Contains("id"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));

            if (allFields.Contains("datecreated"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));

            if (allFields.Contains("datemodified"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

            // state is blank-checked through this list. It is also read by name on every row to
            // set ignoreNulls, which decides between warning and error for the blank checks.
            if (allFields.Contains("state"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));

            // nmh_code and nmh_desc are read with GetStringSafe in the blank check. nmh_code is
            // also the second column tested for duplicates further down.
            if (allFields.Contains("nmh_code"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_code"), "nmh_code"));

            if (allFields.Contains("nmh_desc"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_desc"), "nmh_desc"));

            // From nmh_hfrom onward, an entry in this list leads to range checks, not blank
            // checks. A null in any of these columns is skipped by IsDBNull and never reported.
            if (allFields.Contains("nmh_hfrom"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_hfrom"), "nmh_hfrom"));

            if (allFields.Contains("nmh_hto"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_hto"), "nmh_hto"));

            if (allFields.Contains("nmh_ffrom"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_ffrom"), "nmh_ffrom"));

            if (allFields.Contains("nmh_fto"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_fto"), "nmh_fto"));

            if (allFields.Contains("nmh_depth"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_depth"), "nmh_depth"));

            if (allFields.Contains("nmh_width"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_width"), "nmh_width"));

            if (allFields.Contains("nmh_mrows"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_mrows"), "nmh_mrows"));

            if (allFields.Contains("nmh_mcols"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_mcols"), "nmh_mcols"));

            // nmh_ccran, nmh_prran and nmh_jbran have a minimum of 0. For them the zero exemption
            // in the range checks does not change which values pass the lower bound.
            if (allFields.Contains("nmh_ccran"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_ccran"), "nmh_ccran"));

            if (allFields.Contains("nmh_prran"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_prran"), "nmh_prran"));

            if (allFields.Contains("nmh_jbran"))
                checkForEmptyValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("nmh_jbran"), "nmh_jbran"));

            // If any of the lists contain columns then we need to perform checks
            if ((numericButZeroIsAllowedFields.Count > 0) || (dateFields.Count > 0) || (checkForEmptyValues.Count > 0))
            {
                // The values pass only starts when at least one list is non-empty. With no
                // matching columns and no enabled rules, neither this message nor the timing
                // entries appear.
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                // This start-time key pairs with the LogEndTime call after the row loop. That call
                // runs even when the reader could not be opened, so the timing entry is always
                // closed.
                HealthCheckerFeedback.LogStartTime("DHC.Table.nmrhed,Summary,Invalid values");

                // Open a data reader
                var reader = Database.GetDataReader("SELECT * FROM [nmrhed]", "nmrhed", "");
                // A null reader means the query did not return a reader. The row checks are then
                // skipped silently, and only the timing end is logged.
                if (reader != null)
                {
                    // batchSize counts numeric column reads, not rows: it grows by one for each
                    // queued numeric column on each row. With all 12 numeric columns queued, 8333
                    // rows give 99996 reads, so 100000 is reached at the fourth column of row
                    // 8334. With no numeric columns queued, it never moves and no batch message
                    // appears.
                    int batchSize = 0;
                    // logCheckFeedbackHeader starts true. The numeric-read, blank and range checks
                    // clear it after the first problem they log, so only that entry carries the
                    // header flag. The date checks always pass true and never clear it.
                    bool logCheckFeedbackHeader = true;
                    // batches numbers the progress messages 1, 2, 3 and so on across the whole
                    // table. It is not reset during the pass.
                    int batches = 0;
                    var valueString = string.Empty;

                    // Loop through the rows in the resultset 
                    while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && reader.Read())
                    {
                        // Keep a list of fields that are invalid for this row
                        var fieldsWithInvalidValues = new List<string>();

                        // First perform checks on all the numeric columns where zero is allowed as a value
                        foreach (var column in numericButZeroIsAllowedFields)
                        {
                            // Protect the check with a try catch so that the health checker does
                            // not crash because it encounters and invalid value
                            try
                            {
                                // Converting the value to text makes the provider read it. A value
                                // it cannot convert throws here, before the blank and range checks
                                // read the same column.
                                valueString = reader[column].ToString();
                            }
                            catch (InvalidOperationException exception)
                            {
                                // The message prefix marks the provider's decimal conversion
                                // failure. That case is reported with the too-large explanation,
                                // while any other InvalidOperationException is reported with its
                                // own message. Both branches log against the current row keyed by
                                // id.
                                if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                        "Cannot read value from 'nmrhed." + column + "'. " +
                                        "The most likely reason for this is that the value assigned to the field is " +
                                        "too large for the field to hold."
                                        , "id", "Id", logCheckFeedbackHeader);
                                else
                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                        "Cannot read value from 'nmrhed." + column + "'. " +
                                        "Reason: " + exception.Message + "."
                                        , "id", "Id", logCheckFeedbackHeader);

                                // Only this InvalidOperationException path records the column. The
                                // blank and range loop then skips the column for this row, so the
                                // unreadable value is not read again there.
                                fieldsWithInvalidValues.Add(column);
                                // After the first logged problem, later entries from the numeric,
                                // blank and range checks are written with the header flag off.
                                logCheckFeedbackHeader = false;
                            }
                            catch (Exception exception)
                            {
                                // Any other exception is logged with its message but does not add
                                // the column to fieldsWithInvalidValues. The column's blank or
                                // range checks still run on this row.
                                HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                    "Cannot read value from 'nmrhed." + column + "'. " +
                                    "Reason: " + exception.Message + "."
                                    , "id", "Id", logCheckFeedbackHeader);

                                logCheckFeedbackHeader = false;
                            }

                            // Tell the user every now and then how the health checker is doing
                            // because on very large tables it can look like its stuck
                            batchSize++;
                            // The counter keeps increasing until it reaches exactly 100000, at
                            // which point it is reported and reset to zero. This gives a progress
                            // message every 100000 numeric reads.
                            if (batchSize == 100000)
                            {
                                batches++;
                                // For example, after 300000 numeric reads the third message reads
                                // "Checking for invalid values batch 3".
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
                                batchSize = 0;
                            }
                        }

                        // Look at all the date columns next
                        foreach (var column in dateFields)
                        {
                            // Null dates are skipped, and only years before 1899 are looked at
                            // further. For example, 1752 is logged as an error, 1850 as a warning,
                            // and 1899 or later is not logged at all. The 1753 limit in the
                            // message is the earliest year SQL Server's datetime type accepts.
                            if (!reader.IsDBNull(column.Key) && reader.GetDateTime(column.Key).Year < 1899)
                            {
                                // The date is read a second time here to put it into the message,
                                // formatted as day, month and year.
                                var yearValue = reader.GetDateTime(column.Key);

                                // Both outcomes pass true for the header flag and leave
                                // logCheckFeedbackHeader as it was. Every old-date entry is
                                // therefore written with the header flag set.
                                if (yearValue.Year < 1753)
                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                        "Invalid date '" + yearValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                                        "id", "Unique ID", true);
                                else
                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                        "Suspect date '" + yearValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Very old date encountered.",
                                                                        "id", "Unique ID", true);
                            }
                        }

                        // Get the static columns
                        var ignoreNulls = allFields.Contains("state") && reader["state"].ToString() == "2";

                        // Look at all the columns we need to check that they carry a value
                        foreach (var column in checkForEmptyValues)
                        {
                            // Skip if the field was earlier flagged at having a value that is too large
                            if (!fieldsWithInvalidValues.Contains(column.Value))
                            {
                                // Perform checks specific per column
                                switch (column.Value)
                                {
                                    // ignoreNulls, set just above, is true only when the row has a
                                    // state column whose text is "2". In that case the blank
                                    // checks in this switch log warnings instead of errors. It has
                                    // no effect on the range checks, which always log errors.
                                    case "id":
                                        // id is the only case in this switch whose zero test also
                                        // depends on IsPreMigrationHealthCheck.
                                        if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                        {
                                            // Because && binds tighter than ||, this means null OR
                                            // (zero AND not pre-migration). A null id is always
                                            // reported, while an id of 0 is reported only outside
                                            // a pre-migration check. For example, a row with id 0
                                            // passes in a pre-migration run but is logged in a
                                            // normal run.
                                            if (reader.IsDBNull(column.Key) || reader.GetInt32Safe(column.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // The message text is the same for warning and
                                                // error. Only the severity changes with ignoreNulls.
                                                if (ignoreNulls)
                                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                    "Field 'nmrhed.id' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                    "Field 'nmrhed.id' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);

                                                // The flag is cleared whether a warning or an error
                                                // was logged, so either one uses up the header.
                                                logCheckFeedbackHeader = false;
                                            }
                                        }
                                        break;
                                    // A datecreated equal to VariantBlankDate counts as blank, the
                                    // same as a database null. Any other date, however old, passes
                                    // here and is left to the age check above.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                        {
                                            // The comparison with VariantBlankDate is an exact
                                            // DateTime equality. A date differing from it by any
                                            // amount, including the time of day, is not treated as
                                            // blank.
                                            if (reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (ignoreNulls)
                                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                    "Field 'nmrhed.datecreated' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                    "Field 'nmrhed.datecreated' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);

                                                logCheckFeedbackHeader = false;
                                            }
                                        }
                                        break;
                                    // datemodified uses the same blank rule as datecreated: null
                                    // or exactly VariantBlankDate.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                        {
                                            if (reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (ignoreNulls)
                                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                    "Field 'nmrhed.datemodified' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                    "Field 'nmrhed.datemodified' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);

                                                logCheckFeedbackHeader = false;
                                            }
                                        }
                                        break;
                                    // A state of 0 counts as blank. A null state converts to empty
                                    // text and 0 is not "2", so ignoreNulls is false for both
                                    // blank cases. A blank state is therefore logged as an error.
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                        {
                                            // state is read with GetInt16Safe here, while
                                            // ignoreNulls compares the same column's text form
                                            // with "2".
                                            if (reader.IsDBNull(column.Key) || reader.GetInt16Safe(column.Key) == 0)
                                            {
                                                if (ignoreNulls)
                                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                    "Field 'nmrhed.state' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                    "Field 'nmrhed.state' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);

                                                logCheckFeedbackHeader = false;
                                            }
                                        }
                                        break;
                                    // For nmh_code, blank means a database null or a value that
                                    // GetStringSafe returns as the empty string.
                                    case "nmh_code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                        {
                                            if (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == "")
                                            {
                                                if (ignoreNulls)
                                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                    "Field 'nmrhed.nmh_code' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                    "Field 'nmrhed.nmh_code' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);

                                                logCheckFeedbackHeader = false;
                                            }
                                        }
                                        break;
                                    // nmh_desc has the same blank test as nmh_code. Unlike
                                    // nmh_code, it has no duplicate query below.
                                    case "nmh_desc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                        {
                                            if (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == "")
                                            {
                                                if (ignoreNulls)
                                                    HealthCheckerFeedback.LogTableWarning("nmrhed", reader,
                                                                    "Field 'nmrhed.nmh_desc' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                    "Field 'nmrhed.nmh_desc' value is empty but should have a value"
                                                                    , "id", "Id", logCheckFeedbackHeader);

                                                logCheckFeedbackHeader = false;
                                            }
                                        }
                                        break;
                                    // The range checks ignore nulls and accept 0 in every case,
                                    // because value != 0 is tested first. The bound comparison is
                                    // left to FieldValueIsLess or FieldValueIsGreater on the
                                    // reader column, and the decimal from GetDecimalSafe is used
                                    // only for the zero test and the message. For example, -150 is
                                    // reported against the -99 minimum, while 500 passes.
                                    case "nmh_hfrom":
                                        // NumericMinimum and NumericMaximum are separate rules, so
                                        // either bound can be turned off on its own. The column is
                                        // fetched again for each bound.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    // The reported value is the decimal from
                                                    // GetDecimalSafe, inserted into the message through
                                                    // string.Format.
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_hfrom' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        // The upper bound follows the same pattern. For example,
                                        // 1000 in nmh_hfrom is reported as above 999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_hfrom' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_hto uses the same -99 to 999 range and the same zero
                                    // exemption as nmh_hfrom.
                                    case "nmh_hto":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_hto' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_hto' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_ffrom shares the -99 to 999 range. Both bounds are
                                    // checked independently, so a single value can fail at most
                                    // one of them.
                                    case "nmh_ffrom":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_ffrom' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_ffrom' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_fto has the same limits as nmh_ffrom. A stored 0 passes
                                    // both bounds without reaching the comparison.
                                    case "nmh_fto":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_fto' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_fto' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_depth is checked against -99 to 999, the same as the
                                    // fields above it.
                                    case "nmh_depth":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_depth' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_depth' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_width has the same -99 to 999 range. For example, -100
                                    // is reported by the minimum check.
                                    case "nmh_width":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_width' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_width' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_mrows uses -99 to 999, unlike nmh_mcols just below,
                                    // which is limited to -9 to 99.
                                    case "nmh_mrows":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -99m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_mrows' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 999m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_mrows' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_mcols allows -9 to 99. For example, -10 is reported as
                                    // below the minimum, 100 as above the maximum, and 0 passes
                                    // through the zero exemption.
                                    case "nmh_mcols":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = -9m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_mcols' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 99m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_mcols' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_ccran allows 0 to 9. Any negative value, such as -1, is
                                    // reported by the minimum check, and any value above 9, such
                                    // as 10, by the maximum check.
                                    case "nmh_ccran":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = 0m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_ccran' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 9m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_ccran' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_prran has the same 0 to 9 range as nmh_ccran, and both
                                    // bounds are checked independently.
                                    case "nmh_prran":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = 0m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_prran' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 9m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_prran' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                    // nmh_jbran is the last case. A column name in
                                    // checkForEmptyValues that matches no case is passed over
                                    // without any check.
                                    case "nmh_jbran":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var minimumValue = 0m;

                                                if (value != 0 && reader.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_jbran' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximum))
                                        {
                                            if (!reader.IsDBNull(column.Key))
                                            {
                                                var value = reader.GetDecimalSafe(column.Key);
                                                var maximumValue = 9m;

                                                if (value != 0 && reader.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrhed", reader, string.Format("Field 'nmrhed.nmh_jbran' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", logCheckFeedbackHeader);
                                                    logCheckFeedbackHeader = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // This point is reached both when the rows run out and when ProcessCancelled
                    // stops the loop before the next Read. A cancelled run therefore still closes
                    // the reader.
                    reader.Close();
                }
                // This closes the timing entry opened before the reader, including when the reader
                // was null.
                HealthCheckerFeedback.LogEndTime("DHC.Table.nmrhed,Summary,Invalid values");
            }

            // The duplicate checks run only when the Duplicate rule is on. They do not depend on
            // whether the values pass above had any columns to check.
            if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
            {
                // This key pairs with the LogEndTime after the duplicate queries, which is reached
                // even when cancellation skips both of them.
                HealthCheckerFeedback.LogStartTime("DHC.Table.nmrhed,Summary,Duplicates");

                // A run cancelled during the row pass skips both duplicate queries.
                if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                {
                    // Checks if a table has the required columns to do this check
                    if (IsPreMigrationHealthCheck == false && allFields.Contains("id"))
                    {
                        // In a pre-migration run the id query is skipped, just as the zero-id test
                        // was above. nmh_code duplicates are still checked in that case.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Open a data reader
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [nmrhed] GROUP BY [id] HAVING count(*) > 1", "nmrhed", "");
                        // A null reader skips the id duplicate check without any message. The
                        // nmh_code check below still runs.
                        if (reader != null)
                        {
                            // batchSize here only controls the header flag. It is 0 for the first
                            // duplicated value, so that entry gets the header. The reset after
                            // 100000 rows gives the header again to rows 100001, 200001 and so on.
                            // No progress message is written in this loop.
                            var batchSize = 0;

                            // Loop through the resultset and log every row with the required detail
                            while (reader.Read()) 
                            {
                                // Each result row stands for one duplicated id, reported once
                                // however many table rows share it. The message takes the id from
                                // the grouped row through GetExpression, and the count column is
                                // not shown. This loop does not test ProcessCancelled.
                                HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                          "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                          "id", "Id", batchSize == 0);

                                // Tell the user every now and then how the health checker is doing
                                // because on very large tables it can look like its stuck
                                batchSize++;
                                if (batchSize == 100000)
                                    batchSize = 0;
                            }
                            // The reader is closed before the nmh_code query opens another one.
                            reader.Close();
                        }
                    }

                    // Checks if a table has the required columns to do this check
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFields.Contains("nmh_code"))
                    {
                        // Testing ProcessCancelled again lets a cancel raised during the id query
                        // skip this query.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Open a data reader
                        var reader = Database.GetDataReader("SELECT [nmh_code], count(*) FROM [nmrhed] GROUP BY [nmh_code] HAVING count(*) > 1", "nmrhed", "");
                        // As with the id query, a null reader skips this check without any
                        // message.
                        if (reader != null)
                        {
                            var batchSize = 0;

                            // Loop through the resultset and log every row with the required detail
                            while (reader.Read()) 
                            {
                                // The entry is keyed on nmh_code with the label "Report Code"
                                // instead of id, because the grouped result row holds only
                                // nmh_code and the count.
                                HealthCheckerFeedback.LogTableError("nmrhed", reader,
                                                                          "Duplicate values '" + reader.GetExpression("nmh_code") + "' found in 'nmh_code'. This should be unique.",
                                                                          "nmh_code", "Report Code", batchSize == 0);

                                // Tell the user every now and then how the health checker is doing
                                // because on very large tables it can look like its stuck
                                batchSize++;
                                // As in the id loop, the reset only makes every 100000th following
                                // entry carry the header flag again.
                                if (batchSize == 100000)
                                    batchSize = 0;
                            }
                            // After this, no reader opened by this method remains open.
                            reader.Close();
                        }
                    }
                }

                // The duplicates timing is closed whenever the Duplicate rule is on, even if
                // cancellation or a missing id column skipped one or both queries.
                HealthCheckerFeedback.LogEndTime("DHC.Table.nmrhed,Summary,Duplicates");
            }
            }
            // Reached whether or not nmrhed exists, pairing with the LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
