/*
 * Validates the dparm table of a SQL Server company database and reports what it finds through
 * HealthCheckerFeedback. The one method checks that the table exists. It then builds column lists
 * from the columns actually present and the rules DoCheckRule enables. Next it streams every row
 * with SELECT * to test unreadable values, very old dates, empty key columns and numeric ranges. A
 * second query groups rows by id to report duplicates. Each pass is bracketed by LogStartTime and
 * LogEndTime with matching keys, the whole phase by LogPhaseStart and LogPhaseEnd, and
 * Result.ProcessCancelled can stop either pass early.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for the SQL Server Company Database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs both passes in order: invalid values first, then duplicates. Either pass is skipped
        /// when its lists or rule flags leave nothing to check.
        /// </summary>
        private void ValidateTable_dparm()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes; that call sits outside the
            // table-exists test, so the pair is always balanced even when dparm is missing.
            HealthCheckerFeedback.LogPhaseStart("Table dparm", "dparm", "Parameters");

            // When the table is absent nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dparm"))
            {
                // Get the fields
                var fields = Database.GetAllFieldNames("dparm");

                // Build a list of fields which should not be blank (just use the best candidates)
                var notBlankFields = new List<string>();
                // A column joins the not-blank list only when the rule is enabled and the column
                // exists, so a missing column is never read by name inside the row loop.
                if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Blank) && fields.Contains("id")) notBlankFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Blank) && fields.Contains("dp_months")) notBlankFields.Add("dp_months");
                if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Blank) && fields.Contains("dp_sprorder")) notBlankFields.Add("dp_sprorder");

                // Build a list of Date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date entry pairs the column's position in the field list with its name; the
                // position is later used as a reader ordinal, so the field list must be in the
                // same column order as the SELECT * result.
                if (DoCheckRule(HealthCheckerRuleTypes.Should_Be_Valid_Dates) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Should_Be_Valid_Dates) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Should_Be_Valid_Dates) && fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Set which fields will be checked for Invalid values (everything we need is included by default)
                List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, these entries are added whenever the column exists;
                // the per-rule DoCheckRule tests happen inside the switch for every row instead.
                if (fields.Contains("id")) fieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) fieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) fieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) fieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("dp_months")) fieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("dp_months"), "dp_months"));
                if (fields.Contains("dp_sprorder")) fieldsToCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("dp_sprorder"), "dp_sprorder"));

                // INVALID VALUES
                if (notBlankFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
                {
                    // Reached whenever any of the six known columns exists, because fieldsToCheck
                    // alone is then non-empty.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dparm,Summary,Invalid values");

                    // Create the SQL to use
                    SqlDataReader itemReader;
                    // The reader may come back null, in which case no rows are checked but the end
                    // time below is still logged.
                    itemReader = Database.GetDataReader("SELECT * FROM [dparm]", "dparm");

                    // Process the data
                    if (itemReader != null)
                    {
                        // Counts not-blank reads, not rows: with all three not-blank columns
                        // present it reaches 100000 after about 33,334 rows, and with none present
                        // no batch messages appear.
                        int recordCounter = 0;
                        // Passed to each log call as its last argument; it stays true until the
                        // first logged finding and is then cleared for the rest of the table.
                        bool firstRow = true; // skip logging of header row to save space
                        int batchNumber = 0;  // write to screen progess every N records

                        string tmpValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false
                            && itemReader.Read())
                        {
                            // Localised variables
                            List<string> previouslyCheckedFields = new List<string>();

                            // Not blank fields
                            foreach (var field in notBlankFields)
                            {
                                // Reading the value is the whole test here: a value the provider
                                // cannot convert throws, and that exception is what gets reported.
                                try
                                {
                                    tmpValue = itemReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    // This is a bit far fetched, however there have been issues in the past with an invalid value being stored in the
                                    // database in a field which is not large enough to hold the value... bad programming somewhere meaning invalid values
                                    // cannot even be manually viewed in SQL Server Studio...
                                    // Log an error but we can continue processing...
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Cannot read value from 'dparm." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."
                                            , "id", "Id"
                                            , firstRow);
                                    else
                                    {
                                        // Any other InvalidOperationException is reported with its
                                        // own message text instead of the oversized-value
                                        // explanation.
                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Cannot read value from 'dparm." + field + "'. Reason: " + ioe.Message + "."
                                            , "id", "Id"
                                            , firstRow);
                                    }

                                    // Do not raise ALL the other errors, otherwise we will get loads of noise displayed which only needs to be read once
                                    // Easiest is to remember the field we could not read from and skip it next time round (reader contains data for the same record)
                                    previouslyCheckedFields.Add(field);
                                    // The column was added to previouslyCheckedFields just above,
                                    // so the switch below skips it for this row only, since that
                                    // list is recreated for each row.
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // previouslyCheckedFields, so the switch below still runs its
                                    // checks for it on this row.
                                    HealthCheckerFeedback.LogTableError("dparm", itemReader, "Cannot read value from 'dparm." + field + "'. Reason: " + ex.Message + "."
                                        , "id", "Id"
                                        , firstRow);
                                    firstRow = false;
                                }
                                // Counted once per not-blank column, whether the read succeeded or
                                // failed.
                                recordCounter++;
                                // On reaching 100000 the counter resets to zero and the batch
                                // number rises, so messages read batch 1, batch 2 and so on
                                // through the table.
                                if (recordCounter == 100000)
                                {
                                    // Needed for big tables to be shown we are making progress!
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    recordCounter = 0;
                                }
                            }

                            // Dates which should not be very old and indicate clear errors with the date
                            // Invalid dates which cause core code issues
                            foreach (var dateField in dateFields)
                            {
                                // Only non-null dates before 1899 go further: for example 1750 is
                                // an error, 1850 a warning and 1900 passes. These calls pass true
                                // as the last argument and leave firstRow unchanged.
                                if (itemReader.IsDBNull(dateField.Key) == false && itemReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Check where the date encountered falls
                                    DateTime _dateValue = itemReader.GetDateTime(dateField.Key);
                                    // 1753 is the earliest year a SQL Server datetime column can
                                    // hold, so anything earlier is logged as an error rather than
                                    // a suspect warning.
                                    if (_dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Invalid date '" + _dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dparm", itemReader, "Suspect date '" + _dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                }
                            }

                            // Is this a migrated company?
                            bool IsMigratedCompany = fields.Contains("state") && itemReader["state"].ToString() == "2";

                            // Check field values
                            foreach (var field in fieldsToCheck)
                            {
                                // Skips a column whose value could not be read earlier in this
                                // row, so one bad value produces a single message rather than one
                                // per check.
                                if (previouslyCheckedFields.Contains(field.Value) == false)
                                {
                                    // Each case repeats the DoCheckRule test for its own rule on
                                    // every row; a column name with no case here is ignored.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Empty))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged, while an id of 0 is flagged only outside
                                                // a pre-migration check; for example null in
                                                // pre-migration is reported, 0 in pre-migration is
                                                // not.
                                                if (itemReader.IsDBNull(field.Key) || itemReader.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    // A row whose state reads "2" is treated as
                                                    // migrated, and its empty-value findings are logged
                                                    // as warnings instead of errors; without a state
                                                    // column no row counts as migrated.
                                                    if (IsMigratedCompany)
                                                        HealthCheckerFeedback.LogTableWarning("dparm", itemReader, "Field 'dparm.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Field 'dparm.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Empty))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a database null.
                                                if (itemReader.IsDBNull(field.Key) || itemReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (IsMigratedCompany)
                                                        HealthCheckerFeedback.LogTableWarning("dparm", itemReader, "Field 'dparm.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Field 'dparm.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Empty))
                                            {
                                                if (itemReader.IsDBNull(field.Key) || itemReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (IsMigratedCompany)
                                                        HealthCheckerFeedback.LogTableWarning("dparm", itemReader, "Field 'dparm.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Field 'dparm.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Empty))
                                            {
                                                // A state of 0 counts as empty, the same as a null.
                                                if (itemReader.IsDBNull(field.Key) || itemReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (IsMigratedCompany)
                                                        HealthCheckerFeedback.LogTableWarning("dparm", itemReader, "Field 'dparm.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, "Field 'dparm.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "dp_months":
                                            // dp_months must lie between -99 and 999; a null or 0
                                            // value skips both range tests, so for example -120
                                            // and 1200 are reported while 0 is not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Too_Small))
                                            {
                                                if (itemReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal itemVal = itemReader.GetDecimalSafe(field.Key);
                                                    decimal compareVal = -99;
                                                    // The value read by GetDecimalSafe feeds the zero
                                                    // test and the message, while FieldValueIsLess makes
                                                    // the actual comparison against the bound.
                                                    if (itemVal != 0M && itemReader.FieldValueIsLess<decimal>(field.Key, compareVal))
                                                    {
                                                        // Less than minimum
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, $"Field 'dparm.dp_months' value '{itemVal}' is less than the allowed minimum value '-99' that should be stored in the database field",
                                                            "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Too_Large))
                                            {
                                                if (itemReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal itemVal = itemReader.GetDecimalSafe(field.Key);
                                                    decimal compareVal = 999;
                                                    // Uses the same exemption for null and 0 as the
                                                    // minimum test, with 999 as the upper bound.
                                                    if (itemVal != 0M && itemReader.FieldValueIsGreater<decimal>(field.Key, compareVal))
                                                    {
                                                        // Greater than maximum
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, $"Field 'dparm.dp_months' value '{itemVal}' is greater than the allowed maximum value '999' that should be stored in the database field",
                                                            "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dp_sprorder":
                                            // dp_sprorder must lie between 0 and 9; for example -1
                                            // and 12 are reported, while 0 and null pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Too_Small))
                                            {
                                                if (itemReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal itemVal = itemReader.GetDecimalSafe(field.Key);
                                                    decimal compareVal = 0M;
                                                    if (itemVal != 0M && itemReader.FieldValueIsLess<decimal>(field.Key, compareVal))
                                                    {
                                                        // Less than minimum
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, $"Field 'dparm.dp_sprorder' value '{itemVal}' is less than the allowed minimum value '0' that should be stored in the database field",
                                                            "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Should_Not_Be_Too_Large))
                                            {
                                                if (itemReader.IsDBNull(field.Key) == false)
                                                {
                                                    decimal itemVal = itemReader.GetDecimalSafe(field.Key);
                                                    decimal compareVal = 9;
                                                    // A value of 10 or more is reported; 9 itself passes
                                                    // because the test is strictly greater.
                                                    if (itemVal != 0M && itemReader.FieldValueIsGreater<decimal>(field.Key, compareVal))
                                                    {
                                                        // Greater than maximum
                                                        HealthCheckerFeedback.LogTableError("dparm", itemReader, $"Field 'dparm.dp_sprorder' value '{itemVal}' is greater than the allowed maximum value '9' that should be stored in the database field",
                                                            "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the reader whether the loop finished or was cancelled, before the
                        // duplicate pass opens a second reader.
                        itemReader.Close();
                        itemReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dparm,Summary,Invalid values");
                }

                // DUPLICATES
                if (DoCheckRule(HealthCheckerRuleTypes.Records_Should_Be_Unique))
                {
                    // The timing entry is logged even when the checks inside are skipped for
                    // cancellation, pre-migration or a missing id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dparm,Summary,Duplicates");

                    // Unique index
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false
                        && IsPreMigrationHealthCheck == false
                        && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader duplicateReader;
                        // Returns one row per id value that appears more than once, so each
                        // duplicated id is reported once regardless of how many copies exist.
                        duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [dparm] GROUP BY [id] HAVING count(*) > 1"
                                                            , "dparm");
                        // A null reader skips the duplicate pass without any message.
                        if (duplicateReader != null)
                        {
                            // The first duplicate row passes true as the last logging argument and
                            // later rows pass false; the reset below makes it true again after
                            // every 100000 rows.
                            int recordCounter = 0;
                            while (duplicateReader.Read())
                            {
                                // Issue an error if there are duplicates
                                HealthCheckerFeedback.LogTableError("dparm", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique."
                                    , "id", "Id", (recordCounter == 0));
                                // Incremented after logging, so the next row passes false until
                                // the counter wraps.
                                recordCounter++;
                                // On reaching 100000 the counter returns to zero, so the next
                                // duplicate is logged with the first-row flag set.
                                if (recordCounter == 100000)
                                    recordCounter = 0;      // reset counter to save memory (avoid 10x batches being issues for large files)
                            }

                            // The duplicate pass checks no cancellation flag inside its loop, so
                            // once started it reads every row the query returns.
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }

                    // Closes the timing entry opened with the same key above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dparm,Summary,Duplicates");
                }

            }
            // Ends the phase whether or not the table existed or any check ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
