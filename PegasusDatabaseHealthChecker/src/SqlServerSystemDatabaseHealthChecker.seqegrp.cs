/*
 * Checks the seqegrp table, if it exists, in two passes and reports each problem through
 * HealthCheckerFeedback. The first pass reads every row once and tests the known columns for
 * unreadable values, very old dates, required values that are empty, and eg_order values outside a
 * fixed range. The second pass runs a grouped query that finds repeated id values. DoCheckRule
 * switches each kind of check on or off, and IsPreMigrationHealthCheck relaxes the zero-id test
 * and skips the duplicate pass. Each pass sits between LogStartTime and LogEndTime, and the whole
 * table sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation

        /// <summary>
        /// Runs as one phase for the table. If the table is missing, only the phase start and end
        /// are logged.
        /// </summary>
        void ValidateTable_seqegrp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqegrp", "seqegrp","Report email groups");

            if (Database.DoesTableExist("seqegrp"))
            {
                // The order of these names matters: the positions found by GetArrayIndex are later
                // used as column ordinals on a SELECT * reader, so they must match the order in
                // which that query returns the columns.
                string[] allFieldNames = Database.GetAllFieldNames("seqegrp", ""); //Get  the names of all field in the 'seqegrp' table

                // These columns are read as text in the first pass so that values the provider
                // cannot read get caught. They are listed only when the empty-value rule is on and
                // the column exists.
                List<string> nonEmptyStringFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValuesInNonVariableLength))
                {
                    if (allFieldNames.Contains("id")) nonEmptyStringFields.Add("id");
                    if (allFieldNames.Contains("eg_order")) nonEmptyStringFields.Add("eg_order");
                }

                // Each entry pairs a column's ordinal with its name. The ordinal is used for typed
                // reads and the name for messages.
                var distinctDateFields = new List<System.Collections.Generic.KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDate))
                {
                    if (allFieldNames.Contains("datecreated")) distinctDateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (allFieldNames.Contains("datemodified")) distinctDateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Unlike the lists above, this list is built whatever rules are on. Each case in
                // the row loop checks its own rule, so a column listed here may end up with no
                // test at all.
                var distinctNumericFields = new List<System.Collections.Generic.KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) distinctNumericFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) distinctNumericFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) distinctNumericFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) distinctNumericFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("eg_order")) distinctNumericFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(allFieldNames.GetArrayIndex("eg_order"), "eg_order"));

                // Because distinctNumericFields holds any of the five columns that exist, the row
                // scan runs for almost any shape of the table, even when every rule is off.
                if ((nonEmptyStringFields.Count > 0) ||
                    (distinctDateFields.Count > 0) ||
                    (distinctNumericFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqegrp,Summary,Invalid values");
                    // A null reader skips the scan but still logs the end time below.
                    SqlDataReader sqlReader = Database.GetDataReader("SELECT * FROM [seqegrp]","seqegrp","");
                    if (sqlReader != null)
                    {
                        int iteration = 0;
                        // Stays true until the first value problem is logged and is then false for
                        // the rest of the scan. It is passed to each error and warning call so
                        // that the first entry can be told apart from later ones.
                        var firstFailure = true;
                        var batch = 0;
                        var fieldContents = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel stops the
                        // scan at a row boundary and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
                        {
                            // A field that could not be read is added here so that the typed
                            // checks further down skip it for this row. The list is rebuilt for
                            // every row.
                            var invalidNumericFields = new List<string>(); // Cache fields that do not contain the correct numeric data

                            // Check for invalid numeric values
                            foreach (string fieldName in nonEmptyStringFields)
                            {
                                try
                                {
                                    // Only the conversion to text matters here; the text itself is
                                    // not checked.
                                    fieldContents = sqlReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's overflow message is matched by its start so
                                    // the log can show a plain cause, a value too large for the
                                    // field. Any other InvalidOperationException message is logged
                                    // as it is.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Cannot read value from 'seqegrp." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstFailure);
                                    else 
                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Cannot read value from 'seqegrp." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFailure);

                                    // Only this catch records the field as unreadable. The general
                                    // catch below logs the problem but does not add the field to
                                    // the list.
                                    invalidNumericFields.Add(fieldName);
                                    firstFailure = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Cannot read value from 'seqegrp." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFailure);
                                    firstFailure = false;
                                }

                                // Counts field reads, not rows. With both id and eg_order listed,
                                // a batch message appears every 50,000 rows, and the count never
                                // moves when the list is empty.
                                iteration++;

                                if (iteration == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    iteration = 0;
                                }
                            }

                            // Check for invalid date value
                            foreach (System.Collections.Generic.KeyValuePair<int, string> field in distinctDateFields)
                            {
                                // A null date is skipped here. Whether it counts as an empty
                                // required value is settled in the switch below.
                                if (!sqlReader.IsDBNull(field.Key))
                                {
                                    // Dates from 1899 on pass. For example, 1800 is at least 1753
                                    // and gives a warning for a suspect date, while 1700 gives an
                                    // error.
                                    if (sqlReader.GetDateTime(field.Key).Year < 1899)
                                    {
                                        var savedDate = sqlReader.GetDateTime(field.Key);

                                        // Date messages always pass true as the last argument
                                        // rather than firstFailure, and they do not change
                                        // firstFailure.
                                        if (savedDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Invalid date '" + savedDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqegrp", sqlReader, "Suspect date '" + savedDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The column-exists test comes first, so the reader is never asked for
                            // a "state" column the table lacks. A state text of "2" turns the
                            // empty-value errors below into warnings for this row.
                            var isParkedDocument = (allFieldNames.Contains("state") && (sqlReader["state"].ToString() == "2") ? true : false); 

                            // Check for empty numeric and boolean fields
                            foreach (System.Collections.Generic.KeyValuePair<int, string> field in distinctNumericFields)
                            {
                                // Fields that could not be read as text this row are skipped, so
                                // no second error is logged for the same value.
                                if (!invalidNumericFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValuesInRequiredFields))
                                            {
                                                // A null id is always empty. A zero id counts as
                                                // empty only when this is not a pre-migration check.
                                                if (sqlReader.IsDBNull(field.Key) ||
                                                  ((sqlReader.GetInt32Safe(field.Key)==0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isParkedDocument)
                                                        HealthCheckerFeedback.LogTableWarning("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValuesInRequiredFields))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if (sqlReader.IsDBNull(field.Key) || (sqlReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isParkedDocument)
                                                        HealthCheckerFeedback.LogTableWarning("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValuesInRequiredFields))
                                            {
                                                if (sqlReader.IsDBNull(field.Key) || (sqlReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isParkedDocument)
                                                        HealthCheckerFeedback.LogTableWarning("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValuesInRequiredFields))
                                            {
                                                // A null or zero state can never come from a parked
                                                // row, because parked means state "2". An empty
                                                // state is therefore always logged as an error,
                                                // never as a warning.
                                                if (sqlReader.IsDBNull(field.Key) || (sqlReader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (isParkedDocument)
                                                        HealthCheckerFeedback.LogTableWarning("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "eg_order":
                                            // The allowed range for eg_order is -99 to 999
                                            // inclusive. Null values are skipped, and the bound
                                            // checks run only on a non-zero value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericFieldsIsLessThan))
                                            {
                                                if (!sqlReader.IsDBNull(field.Key))
                                                {
                                                    var readerValue = sqlReader.GetDecimalSafe(field.Key);
                                                    var lowerValue = (decimal)-99;
                                                    // For example, -150 is not zero and is below -99, so
                                                    // it is logged with both numbers in the message.
                                                    if ((readerValue != 0) &&
                                                        sqlReader.FieldValueIsLess(field.Key, lowerValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value '" + readerValue.ToString() + "' is less than the allowed minimum value '" + lowerValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", firstFailure);
                                                        firstFailure = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericFieldsIsGreaterThan))
                                            {
                                                if (!sqlReader.IsDBNull(field.Key))
                                                {
                                                    var readerValue = sqlReader.GetDecimalSafe(field.Key);
                                                    var upperValue = (decimal)999;
                                                    // For example, 1000 is not zero and is above 999, so
                                                    // it is logged as too large. A value of 999 passes.
                                                    if ((readerValue != 0) &&
                                                        sqlReader.FieldValueIsGreater(field.Key, upperValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Field 'seqegrp." + field.Value + "' value '" + readerValue.ToString() + "' is greater than the allowed maximum value '" + upperValue.ToString() + "' that should be stored in the database field", "id", "Unique ID", firstFailure);
                                                        firstFailure = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed here, after the loop ends either normally or
                        // through cancellation.
                        sqlReader.Close();
                        sqlReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqegrp,Summary,Invalid values");
                }

                // The start and end times for duplicates are logged whenever this rule is on, even
                // if cancellation or a pre-migration check skips the query inside.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqegrp,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (allFieldNames.Contains("id"))
                        {

                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each row of this result is one id value that appears more than once,
                            // with its count. For example, id 5 stored three times gives a single
                            // row for 5.
                            SqlDataReader sqlReader = Database.GetDataReader("SELECT [id], count(*) FROM [seqegrp] GROUP BY [id] HAVING count(*) > 1", "seqegrp", "");
                            if (sqlReader != null)
                            {
                                int iteration = 0;

                                // Unlike the row scan, this loop does not check for cancellation.
                                // Once the query has run, every duplicate group is logged.
                                while (sqlReader.Read())
                                {
                                    // The last argument is true for the first duplicate logged and
                                    // again after every 100,000 more, because the counter is reset
                                    // to zero at that point.
                                    HealthCheckerFeedback.LogTableError("seqegrp", sqlReader, "Duplicate values '" + sqlReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", iteration==0);
                                    iteration++;
                                    if (iteration == 100000) iteration = 0;
                                }
                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqegrp,Summary,Duplicates");

                }
            }
            // Closes the phase that was started at the top of the method, whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();

        }
        #endregion
    }
}
