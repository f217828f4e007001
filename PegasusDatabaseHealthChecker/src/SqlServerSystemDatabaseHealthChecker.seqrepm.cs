/*
 * Checks the seqrepm table of a SQL Server system database for bad data and reports each problem
 * through HealthCheckerFeedback. The method works in two passes. The first reads every row with
 * SELECT * and tests selected columns for unreadable values, out-of-range dates, empty values,
 * unknown codes and values outside 0 to 9. The second runs a grouped query to find repeated id
 * values. Which tests run depends on DoCheckRule for each rule type and on which columns the table
 * has, while IsPreMigrationHealthCheck relaxes the zero id test and turns off the duplicate pass.
 * LogPhaseStart and LogPhaseEnd bracket the whole method, and LogStartTime and LogEndTime with
 * matching keys bracket each pass.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region SQL Server DatabaseHealthChecker
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the seqrepm table and returns nothing, so its only result is what it logs to
        /// HealthCheckerFeedback. When a listed column is missing, the checks for that column are
        /// dropped rather than reported.
        /// </summary>
        private void ValidateTable_seqrepm()
        {
            #region Table header
            // The phase is opened before the existence test, so a missing table still produces a
            // phase that is opened and then closed in the feedback.
            HealthCheckerFeedback.LogPhaseStart("Table seqrepm", "seqrepm", "Report Manager");
            if (!Database.DoesTableExist("seqrepm"))
            {
                // The early exit must close the phase itself because the LogPhaseEnd at the bottom
                // is skipped. A missing table is not logged as an error.
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }
            #endregion
            // Get the field names
            string[] FieldNames = Database.GetAllFieldNames("seqrepm");
            #region Validate fields

            // Build a list of mandatory fields that cannot be blank and must be in the database
            List<string> MandatoryFields = new List<string>();
            // A mandatory column is added only when the Mandatory rule is on and the column
            // exists. With the rule off this list stays empty, the per-row read test does nothing,
            // and no batch progress messages are written.
            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && FieldNames.Contains("id"))
                MandatoryFields.Add("id"); // Mandatory: Unique ID
            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && FieldNames.Contains("rp_type"))
                MandatoryFields.Add("rp_type"); // Mandatory: Report Type
            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && FieldNames.Contains("rp_orient"))
                MandatoryFields.Add("rp_orient"); // Mandatory: Report Orientation
            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && FieldNames.Contains("rp_xlsopt"))
                MandatoryFields.Add("rp_xlsopt"); // Mandatory: Excel Export

            // Build a list of date fields that can potentially contain a value that are invalid because is just too damn old!
            List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
            // Each entry pairs the column's position in FieldNames with its name. The position is
            // later passed straight to the reader as an ordinal, so it relies on GetAllFieldNames
            // listing columns in the same order that SELECT * returns them.
            if (DoCheckRule(HealthCheckerRuleTypes.CheckDateRanges) && FieldNames.Contains("datecreated"))
                DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated")); // Date created
            if (DoCheckRule(HealthCheckerRuleTypes.CheckDateRanges) && FieldNames.Contains("datemodified"))
                DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified")); // Date modified

            // Build a list of fields to check for invalid values
            List<KeyValuePair<int, string>> InvalidValueFields = new List<KeyValuePair<int, string>>();
            // Columns for the value checks are added whenever they exist, with no rule test here.
            // The NotNull, CodeCheck, MinimumValueCheck and MaximumValueCheck rules are instead
            // tested per field inside the row loop.
            if (FieldNames.Contains("id"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id")); //Unique ID
            if (FieldNames.Contains("datecreated"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated")); //Date created
            if (FieldNames.Contains("datemodified"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified")); //Date modified
            if (FieldNames.Contains("state"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state")); //State
            if (FieldNames.Contains("rp_type"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("rp_type"), "rp_type")); //Report Type
            if (FieldNames.Contains("rp_orient"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("rp_orient"), "rp_orient")); //Report Orientation
            if (FieldNames.Contains("rp_xlsopt"))
                InvalidValueFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("rp_xlsopt"), "rp_xlsopt")); //Excel Export

            #endregion
            // When all three lists are empty, for example with the Mandatory and CheckDateRanges
            // rules off and none of the listed columns present, the full table read is skipped and
            // only the duplicate pass can run.
            if ((MandatoryFields.Count > 0) ||
                (DateFields.Count > 0) ||
                (InvalidValueFields.Count > 0))
            {
                #region Invalid values
                // Progress feedback
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                // Log the table start time
                HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.seqrepm,Summary,Invalid values"));

                // Read all records of interest
                SqlDataReader reader = Database.GetDataReader("SELECT * FROM [seqrepm]", "seqrepm");
                // A null reader skips the row pass, but the end time is still logged below, so the
                // start and end entries stay paired.
                if (reader != null)
                {
                    // TotalCount counts mandatory field reads, not rows, and wraps to zero at
                    // 100000, which is when a batch message is logged. For example, with four
                    // mandatory fields a message appears every 25,000 rows. batchCount numbers
                    // those messages.
                    int TotalCount = 0;
                    // Starts true and is set false by the first problem found. It is never reset,
                    // so every later log call in this scan receives false. It is only passed to
                    // the feedback calls and is not returned.
                    bool FileStructureChecksGood = true;
                    int batchCount = 0;
                    // Receives the converted value only so that the read takes place. Its contents
                    // are never used.
                    string sTemp = string.Empty;
                    // Cancellation is tested before each row, so a cancel request stops the scan
                    // after the current row, and the reader is still closed below.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                    {
                        #region Mandatory Fields

                        // Get a list of fields that have an invalid data item and therefore we don't read
                        List<string> InvalidFields = new List<string>();
                        // Reading each mandatory column forces the provider to convert the stored
                        // value, and that conversion is where a corrupt or oversized value
                        // surfaces as an exception.
                        foreach (string fldname in MandatoryFields)
                        {
                            // An InvalidOperationException whose message starts with the
                            // provider's Decimal text gets a message saying the value is too large
                            // for the field. Any other message is quoted as the reason.
                            try
                            {
                                // A database null converts to an empty string without throwing, so
                                // a null in a mandatory field passes this test. Only the NotNull
                                // checks further down can catch it.
                                sTemp = reader[fldname].ToString(); // This causes the value we read to be validated
                            }
                            catch (InvalidOperationException exception)
                            {
                                // Decimal data does not turn to string very nicely. Let's find out if that's the problem and handle it gracefully
                                if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Cannot read value from 'seqrepm.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fldname), "id", "Unique ID", FileStructureChecksGood);
                                else
                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, "Cannot read value from 'seqrepm." + fldname + "'. Reason: " + exception.Message + ".", "id", "Unique ID", FileStructureChecksGood);
                                // Only fields that fail with InvalidOperationException are
                                // recorded. The value checks below skip any field in this list, so
                                // a value that could not be read is not read again for this row.
                                InvalidFields.Add(fldname);
                                FileStructureChecksGood = false;
                            }
                            catch (Exception exception)
                            {
                                // A failure of any other exception type is logged and clears
                                // FileStructureChecksGood. The field is not added to
                                // InvalidFields, so the value checks for this row still read it.
                                HealthCheckerFeedback.LogTableError("seqrepm", reader, "Cannot read value from 'seqrepm." + fldname + "'. Reason: " + exception.Message + ".", "id", "Unique ID", FileStructureChecksGood);
                                FileStructureChecksGood = false;
                            }
                            // Show progress message
                            if ((TotalCount = ++TotalCount % 100000) == 0)
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCount));
                        }
                        #endregion
                        #region Date checks
                        // Loop through all date fields to check for invalid dates 
                        // Check for dates beyond the point a login would be created
                        // This means we can assert that anything in an unrealistic year
                        // must be a corruption of some sort
                        foreach (var item in DateFields)
                        {
                            // Null dates are left to the NotNull checks below. Only dates holding
                            // a value are tested for age here.
                            if (!reader.IsDBNull(item.Key))
                            {
                                // Dates before year 1753 are logged as errors, and dates from 1753
                                // to 1898 as warnings. For example, 15/03/1700 gives an error,
                                // 15/03/1850 a warning, and 01/01/1899 passes. 1753 is the
                                // earliest year the SQL Server datetime type accepts. These calls
                                // pass true instead of FileStructureChecksGood and leave the flag
                                // unchanged.
                                if (reader.GetDateTime(item.Key).Year < 1899)
                                {
                                    // Log a warning/error summarising the issue.
                                    DateTime dteISOError = reader.GetDateTime(item.Key);
                                    if (dteISOError.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqrepm", reader, "Invalid date '" + dteISOError.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Suspect date '" + dteISOError.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                        }
                        #endregion

                        #region Null Checks
                        //as these aren't mandatory fields if set to the special value of DBNull, trim or empty then we don't want them reported as an issue.
                        bool skipNullCheck = false;
                        // The state column is read as text, so a null state gives an empty string
                        // and does not match. When state reads "2", the empty-value checks below
                        // log warnings instead of errors for this row, but they still clear
                        // FileStructureChecksGood.
                        if (FieldNames.Contains("state"))
                            skipNullCheck = reader["state"].ToString() == "2"; //Just being set up in the desktop app 
                        #endregion

                        // Loop through all fields to check for invalid values 
                        foreach (var item in InvalidValueFields)
                        {
                            // InvalidFields is rebuilt for every row, so a field is skipped only
                            // in the row where its read failed.
                            if (!InvalidFields.Contains(item.Value))
                            {
                                // The switch matches the column name, so each case applies the
                                // rules for one column and uses item.Key as the reader ordinal.
                                switch (item.Value)
                                {
                                    case "id":
                                        // Check for NULL
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // Because && binds tighter than ||, a null id is
                                            // always reported, but a zero id is reported only
                                            // outside a pre-migration check. For example, id 0 in
                                            // a pre-migration run passes, while a null id does
                                            // not.
                                            if (reader.IsDBNull(item.Key) || reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (skipNullCheck)
                                                    HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Field 'seqrepm.id' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, "Field 'seqrepm.id' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);

                                                FileStructureChecksGood = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        // Check for NULL
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // A date counts as empty when it is a database null or
                                            // equals VariantBlankDate. This test runs under the
                                            // NotNull rule and is independent of the age test
                                            // above.
                                            if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (skipNullCheck)
                                                    HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Field 'seqrepm.datecreated' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, "Field 'seqrepm.datecreated' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                FileStructureChecksGood = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        // Check for NULL
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // datemodified gets the same empty test as
                                            // datecreated, with the same downgrade to a warning
                                            // when state reads "2".
                                            if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (skipNullCheck)
                                                    HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Field 'seqrepm.datemodified' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, "Field 'seqrepm.datemodified' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                FileStructureChecksGood = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        // Check for NULL
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                        {
                                            // A state of zero counts as empty just like null. Only
                                            // a state of "2" downgrades the message, so a state of
                                            // 0 is always logged here as an error.
                                            if (reader.IsDBNull(item.Key) || reader.GetInt16Safe(item.Key) == 0)
                                            {
                                                if (skipNullCheck)
                                                    HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Field 'seqrepm.state' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, "Field 'seqrepm.state' value is empty but should have a value", "id", "Unique ID", FileStructureChecksGood);
                                                FileStructureChecksGood = false;
                                            }
                                        }
                                        break;
                                    // rp_type gets up to three independent tests, each under its
                                    // own rule, so one bad value can be logged more than once. For
                                    // example, 10 gives an unrecognized-code warning and a
                                    // greater-than-9 error, -1 gives the code warning and a
                                    // less-than-0 error, and 3 gives only the code warning.
                                    case "rp_type":
                                        // Check for valid code
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dCode = reader.GetDecimalSafe(item.Key);
                                                // Only 1 and 2 are recognized. A stored 0 fails this
                                                // test and draws a warning, yet the range tests
                                                // below ignore it because they exclude zero.
                                                if (dCode != 1 && dCode != 2)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Unrecognized code '" + dCode.ToKeyDisplayText() + "' in field 'seqrepm." + item.Value + "'. Recognized codes are '1, 2'", "id", "Unique ID", FileStructureChecksGood);
                                                    // The code check logs only a warning but still
                                                    // clears FileStructureChecksGood, just as the errors
                                                    // do.
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        // Check that the field value is in an acceptable range
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValue = reader.GetDecimalSafe(item.Key);
                                                decimal dComp = 0;
                                                // Zero is excluded before the comparison, so this
                                                // flags only values below 0. FieldValueIsLess
                                                // compares the column itself, while dValue is used
                                                // only in the message text.
                                                if (dValue != 0 && reader.FieldValueIsLess(item.Key, dComp))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Field 'seqrepm.{1}' value '{0}' is less than the allowed minimum value '{2}' that should be stored in the database field", dValue, item.Value, dComp), "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        // Check that the field value is in an acceptable range
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValue = reader.GetDecimalSafe(item.Key);
                                                decimal dComp = 9;
                                                // Flags values above 9. With zero excluded from both
                                                // range tests, the accepted range is 0 to 9.
                                                if (dValue != 0 && reader.FieldValueIsGreater(item.Key, dComp))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Field 'seqrepm.{1}' value '{0}' is greater than the allowed maximum value '{2}' that should be stored in the database field", dValue, item.Value, dComp), "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        break;
                                    // rp_orient gets the same three tests as rp_type with the same
                                    // limits: codes 1 or 2 and a range of 0 to 9.
                                    case "rp_orient":
                                        // Check for valid code
                                        if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dCode = reader.GetDecimalSafe(item.Key);
                                                if (dCode != 1 && dCode != 2)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqrepm", reader, "Unrecognized code '" + dCode.ToKeyDisplayText() + "' in field 'seqrepm." + item.Value + "'. Recognized codes are '1, 2'", "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        // Check that the field value is in an acceptable range
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValue = reader.GetDecimalSafe(item.Key);
                                                decimal dComp = 0;
                                                if (dValue != 0 && reader.FieldValueIsLess(item.Key, dComp))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Field 'seqrepm.{1}' value '{0}' is less than the allowed minimum value '{2}' that should be stored in the database field", dValue, item.Value, dComp), "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        // Check that the field value is in an acceptable range
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValue = reader.GetDecimalSafe(item.Key);
                                                decimal dComp = 9;
                                                if (dValue != 0 && reader.FieldValueIsGreater(item.Key, dComp))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Field 'seqrepm.{1}' value '{0}' is greater than the allowed maximum value '{2}' that should be stored in the database field", dValue, item.Value, dComp), "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        break;
                                    // rp_xlsopt has no code check, so any value from 0 to 9
                                    // passes. For example, 5 is accepted here, while 5 in rp_type
                                    // draws a code warning.
                                    case "rp_xlsopt":
                                        // Check that the field value is in an acceptable range
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValue = reader.GetDecimalSafe(item.Key);
                                                decimal dComp = 0;
                                                if (dValue != 0 && reader.FieldValueIsLess(item.Key, dComp))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Field 'seqrepm.{1}' value '{0}' is less than the allowed minimum value '{2}' that should be stored in the database field", dValue, item.Value, dComp), "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        // Check that the field value is in an acceptable range
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                        {
                                            if (!reader.IsDBNull(item.Key))
                                            {
                                                decimal dValue = reader.GetDecimalSafe(item.Key);
                                                decimal dComp = 9;
                                                if (dValue != 0 && reader.FieldValueIsGreater(item.Key, dComp))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrepm", reader, string.Format("Field 'seqrepm.{1}' value '{0}' is greater than the allowed maximum value '{2}' that should be stored in the database field", dValue, item.Value, dComp), "id", "Unique ID", FileStructureChecksGood);
                                                    FileStructureChecksGood = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // Close record set
                    reader.Close();
                    // The row reader is closed and released before the duplicate pass opens its
                    // own reader.
                    reader = null;
                }
                // Record the table completion time
                HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.seqrepm,Summary,Invalid values"));
                #endregion
            }

            // Check for duplicate entries in index based unique fields (Must do this after the invalid values has checked all fields and logged any invalid dates)
            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
            {
                // Log the table start time
                HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.seqrepm,Summary,Duplicates"));

                // Cancellation is checked only once, before the query. The duplicate pass is
                // skipped during a pre-migration check or when the table has no id column, but the
                // start and end times are still logged. This pass runs after the row scan, as the
                // comment above requires.
                if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                    !IsPreMigrationHealthCheck &&
                    FieldNames.Contains("id"))
                {
                    #region Duplicates
                    //Progress Feedback
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                    // The grouped query returns one row for each id value that occurs more than
                    // once, with its count as the second column. For example, ids 7, 7, 7, 9, 9
                    // and 4 produce two rows, for 7 and 9, and so two errors.
                    SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [seqrepm] GROUP BY [id] HAVING count(*) > 1", "seqrepm");
                    if (reader != null)
                    {
                        // Here TotalCount only decides the last argument of each error call. That
                        // argument is true for the first duplicate, false for the next 99,999, and
                        // true again for the 100,001st, because the counter wraps to zero at
                        // 100000.
                        int TotalCount = 0;
                        // This loop does not test for cancellation, so once the query has run
                        // every duplicated id is reported.
                        while (reader.Read())
                        {
                            // Log the error
                            HealthCheckerFeedback.LogTableError("seqrepm", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", TotalCount == 0);

                            // After every 100000 rows the counter has already wrapped to zero, and
                            // the assignment inside the if leaves it at zero.
                            if ((TotalCount = ++TotalCount % 100000) == 0)
                                TotalCount = 0;
                        }
                        // Closed inside the null test, so the reader is closed only when the query
                        // returned one.
                        reader.Close();
                        reader = null;
                    }
                    #endregion
                }

                // Logged whether or not the duplicate query ran, so it always matches the start
                // time logged above.
                HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.seqrepm,Summary,Duplicates"));
            }

            // Closes the phase opened at the top. It is reached on every path except the early
            // return for a missing table, which closes the phase itself.
            HealthCheckerFeedback.LogPhaseEnd();
    }
        #endregion

}
}
