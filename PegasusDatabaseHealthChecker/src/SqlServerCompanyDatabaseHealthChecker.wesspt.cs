/*
 * Checks the SQL Server table wesspt for bad data and reports each problem through
 * HealthCheckerFeedback against the row's id. ValidateTable_wesspt first reads the table's column
 * names and builds lists of the columns present that each check will use, so columns the table
 * lacks are skipped rather than failing. One forward pass over every row then looks for read
 * failures, very old dates, missing required values, unrecognized codes and out-of-range numbers.
 * Missing required values are only warnings on rows whose state is 2. Separate SQL queries then
 * find duplicate id values and rows whose wi_parntid or wi_ref has no parent in habtrn or wname.
 * Each stage is bracketed by LogStartTime and LogEndTime, and a cancel request ends the row pass
 * and skips the later queries.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the wesspt checks in a fixed order: invalid values, then duplicates, then orphans.
        /// It takes no arguments and returns nothing, and every result goes to
        /// HealthCheckerFeedback. Which checks run depends on DoCheckRule for each rule type, on
        /// IsPreMigrationHealthCheck, and on which columns the live table actually has, so older or
        /// newer table layouts are handled without errors from absent columns.
        /// </summary>
        private void ValidateTable_wesspt()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. That closing call
            // sits outside the table-exists test, so the two calls stay paired even when the table
            // is missing.
            HealthCheckerFeedback.LogPhaseStart("Table wesspt", "wesspt", "SSP Emp Daily Detail");
            // A missing table is not reported as a problem. All checks are skipped, and only the
            // phase start and end are logged.
            if (Database.DoesTableExist("wesspt") == true)
            {
                // The column names of the table. Every later step tests this array before it
                // touches a column. GetArrayIndex turns a name into an ordinal for the typed
                // reader calls on the SELECT * reader, so those ordinals are only right if this
                // array lists the columns in the table's own order.
                string[] tableFields = Database.GetAllFieldNames("wesspt", "");
                // Get the fields whose values cannot be empty (cannot be null or zero length strings)
                List<string> emptyCheckFields = new List<string>();
                // Columns read in the first per-row loop, added only when the EmptyField rule is
                // on. A column missing from the table is never added, so that loop cannot fail on
                // it. If the rule is off, the list stays empty and the loop does nothing.
                if ((DoCheckRule(HealthCheckerRuleTypes.EmptyField)) && (tableFields.Contains("id") == true))
                {
                    emptyCheckFields.Add("id");
                }
                // wi_parntid is read in the per-row loop but has no case in dbFields. Apart from
                // that read, only the habtrn orphan query tests it.
                if ((DoCheckRule(HealthCheckerRuleTypes.EmptyField)) && (tableFields.Contains("wi_parntid") == true))
                {
                    emptyCheckFields.Add("wi_parntid");
                }
                // The four numeric columns are read here and again in the switch. A read failure
                // here with InvalidOperationException makes the switch skip that column for the
                // same row.
                if ((DoCheckRule(HealthCheckerRuleTypes.EmptyField)) && (tableFields.Contains("wi_ssprate") == true))
                {
                    emptyCheckFields.Add("wi_ssprate");
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.EmptyField)) && (tableFields.Contains("wi_ssppypd") == true))
                {
                    emptyCheckFields.Add("wi_ssppypd");
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.EmptyField)) && (tableFields.Contains("wi_sspwks") == true))
                {
                    emptyCheckFields.Add("wi_sspwks");
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.EmptyField)) && (tableFields.Contains("wi_qdays") == true))
                {
                    emptyCheckFields.Add("wi_qdays");
                }
                // Get the fields we should check for invalid dates
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Holds (ordinal, name) pairs for the date check. The ordinal drives IsDBNull and
                // GetDateTime, and the name appears only in the message text. Each of the six
                // candidates is added only if the Dates rule is on and the column exists.
                if ((DoCheckRule(HealthCheckerRuleTypes.Dates)) && (tableFields.Contains("datecreated") == true))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.Dates)) && (tableFields.Contains("datemodified") == true))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                }
                // wi_sspdt, wi_ssppydt, sq_crdate and sq_amdate are checked only for very old
                // dates. They have no case in the switch, so a null value in them is never
                // reported.
                if ((DoCheckRule(HealthCheckerRuleTypes.Dates)) && (tableFields.Contains("wi_sspdt") == true))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_sspdt"), "wi_sspdt"));
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.Dates)) && (tableFields.Contains("wi_ssppydt") == true))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_ssppydt"), "wi_ssppydt"));
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.Dates)) && (tableFields.Contains("sq_crdate") == true))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }
                if ((DoCheckRule(HealthCheckerRuleTypes.Dates)) && (tableFields.Contains("sq_amdate") == true))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }
                // Create a list of key value pairs that show the field data type, with the database
                // field index (for reading from database table) and the field name
                List<KeyValuePair<int, string>> dbFields = new List<KeyValuePair<int, string>>();
                // Columns handled by the switch in the row loop. They are added whatever the rule
                // settings are, because each case asks DoCheckRule itself, so a listed column may
                // end up with no check. The order here sets the order of messages within a row:
                // id, datecreated, datemodified, state, wi_ref, wi_sspqual, then the four numeric
                // columns.
                if (tableFields.Contains("id") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                }
                if (tableFields.Contains("datecreated") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (tableFields.Contains("datemodified") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (tableFields.Contains("state") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                }
                if (tableFields.Contains("wi_ref") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_ref"), "wi_ref"));
                }
                if (tableFields.Contains("wi_sspqual") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_sspqual"), "wi_sspqual"));
                }
                if (tableFields.Contains("wi_ssprate") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_ssprate"), "wi_ssprate"));
                }
                if (tableFields.Contains("wi_ssppypd") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_ssppypd"), "wi_ssppypd"));
                }
                if (tableFields.Contains("wi_sspwks") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_sspwks"), "wi_sspwks"));
                }
                if (tableFields.Contains("wi_qdays") == true)
                {
                    dbFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wi_qdays"), "wi_qdays"));
                }
                // The row pass runs if any list has an entry. dbFields holds every listed column
                // that is present, so a table with any of those columns is read in full even when
                // every rule used in the pass is turned off.
                if ((emptyCheckFields.Count > 0) || (dateFields.Count > 0) || (dbFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key is passed to LogEndTime after the pass. That end call sits
                    // outside the null-reader test, so the timing is closed even when no reader
                    // comes back.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,Summary,Invalid values");
                    // Reads every column of every row in one forward pass. The lookups by name and
                    // by ordinal below both use this one reader. A null reader skips all the row
                    // checks.
                    System.Data.SqlClient.SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wesspt]", "wesspt", "");
                    if (dr != null)
                    {
                        // progress numbers the batch messages. tableBatch counts reads since the
                        // last message.
                        int progress = 0;
                        // Passed as the last argument to most logging calls. It starts true and is
                        // cleared after the first logged issue, so only the first issue of the
                        // pass carries true. The date messages pass true every time and leave it
                        // unchanged.
                        bool isFirstCheckError = true;
                        int tableBatch = 0;
                        // Receives each value read in the first loop. It is only assigned, and the
                        // assignment is there to force the read that may throw.
                        string dataValueRead = String.Empty;
                        // Add table records that have valid values found in the empty check fields into here
                        // so that we can check for invalid values as the last check on the row and avoid double reporting errors
                        List<string> validValueFound = new List<string>();
                        // The cancel flag is tested before each Read, so after a cancel the
                        // current row still finishes all its checks before the loop stops.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (dr.Read() == true))
                        {
                            // validValueFound collects the columns whose read failed with
                            // InvalidOperationException on the current row. Clearing it for each
                            // row stops a failure on one row from suppressing checks on the next.
                            validValueFound.Clear();
                            // Check the fields that should never be empty (should never be null or zero length)
                            // so the prompt for the user is to either set a sensible value, or not import the record
                            foreach (string emptyCheckField in emptyCheckFields)
                            {
                                // We must do a separate check for a database read error here because this will cause an unhandled
                                // exception and terminate the application instead of allowing the next table to be checked
                                try
                                {
                                    // Reading the value by name and turning it into text is what
                                    // exposes a value the provider cannot convert. The resulting
                                    // string is not tested for emptiness.
                                    dataValueRead = dr[emptyCheckField].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    // Check for the acutal decimal error message here because if it's not the decimal error message then
                                    // something else has caused this error (like too large a value being stored in the field because
                                    // an Access database does not necessarily enforce data row entry like SQL Server), in which case
                                    // we log the message from the exception and not suggest the default action which is to set the field
                                    // to zero
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        // When the provider reports a Decimal conversion failure,
                                        // the message blames an oversized value. Any other
                                        // InvalidOperationException text is passed through as the
                                        // reason.
                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Cannot read value from 'wesspt." + emptyCheckField + "'. The most likely reason for this is that the value " +
                                                                                "assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstCheckError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Cannot read value from 'wesspt." + emptyCheckField + "'. Reason: " + ioEx.Message + ".",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                    }
                                    // Add the invalid field to our temporary (per row) list so the rule checkers that come after don't double report this error
                                    validValueFound.Add(emptyCheckField);
                                    isFirstCheckError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged with their own message, but
                                    // the column is not added to validValueFound. The switch below
                                    // therefore still runs for that column and reads it again.
                                    HealthCheckerFeedback.LogTableError("wesspt", dr, "Cannot read value from 'wesspt." + emptyCheckField + "'. Reason: " + ex.Message + ".",
                                                                                "id", "Unique ID", isFirstCheckError);
                                    isFirstCheckError = false;
                                }
                                // Counts column reads, not rows. For example, with all six
                                // empty-check columns present, the 100000th read comes at about
                                // row 16667, so progress becomes 1 and "batch 1" is logged. With
                                // the EmptyField rule off, the counter never moves and no batch
                                // messages appear.
                                tableBatch++;
                                if (tableBatch == 100000)
                                {
                                    progress++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progress));
                                    tableBatch = 0;
                                }
                            }
                            // Check dates for days and months that are invalid, and days, months and years that are out of range
                            foreach (KeyValuePair<int, string> dateCheckField in dateFields)
                            {
                                // Nulls are skipped first because GetDateTime cannot read them.
                                // Only years before 1899 go on to the inner test, so a date in
                                // 1900 is never reported.
                                if ((dr.IsDBNull(dateCheckField.Key) == false) && (dr.GetDateTime(dateCheckField.Key).Year < 1899))
                                {
                                    DateTime dateValue = dr.GetDateTime(dateCheckField.Key);
                                    // For example, year 1752 is logged as an error, year 1800 as a
                                    // warning, and year 1899 or later not at all. 1753 is the
                                    // earliest year the SQL Server datetime type can hold.
                                    if (dateValue.Year < 1753)
                                    {
                                        // The date is shown as day/month/year. For example, 5
                                        // March 1600 appears as 05/03/1600.
                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '"
                                                                        + dateCheckField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Years 1753 through 1898 can be stored but are unusual,
                                        // so they get a warning rather than an error.
                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '"
                                                                        + dateCheckField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // Check posted records (where state = 2) for empty values (rather than "failures" which yield User Errors normally, this puts a Warning in the log)
                            bool isPosted = ((tableFields.Contains("state") == true) && (dr["state"].ToString() == "2"));
                            // Check the database fields for field or data type length issues
                            foreach (KeyValuePair<int, string> dbField in dbFields)
                            {
                                // Skips any column whose read already failed on this row, so one
                                // bad value is not reported twice. isPosted is computed just above
                                // from the state column as text and is true only when that text is
                                // 2. If state is missing, the column is not read at all. A null
                                // state gives an empty string, so the row counts as not posted.
                                if (validValueFound.Contains(dbField.Value) == false)
                                {
                                    // Each case reads its column by the ordinal stored in
                                    // dbFields. The case is chosen by column name.
                                    switch (dbField.Value)
                                    {
                                        case "id":
                                            // The RequiredValue cases share one pattern. A null or
                                            // blank value is a warning on a posted row and an
                                            // error otherwise, and any hit clears
                                            // isFirstCheckError.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // A null id is reported in every run. An id of 0 is
                                                // reported only when this is not a pre-migration
                                                // check: the same row with id 0 passes in a
                                                // pre-migration run and is flagged in a normal run.
                                                if ((dr.IsDBNull(dbField.Key)) || (dr.GetInt32Safe(dbField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt.id' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt.id' value is empty but should have a value",
                                                                                "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    isFirstCheckError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Blank here means null or exactly equal to
                                                // VariantBlankDate. DateTime equality compares the
                                                // full value, so a date that differs from it by any
                                                // time of day is not treated as blank.
                                                if ((dr.IsDBNull(dbField.Key)) || (dr.GetDateTime(dbField.Key) == VariantBlankDate))
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt.datecreated' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt.datecreated' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    isFirstCheckError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                if ((dr.IsDBNull(dbField.Key)) || (dr.GetDateTime(dbField.Key) == VariantBlankDate))
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt.datemodified' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt.datemodified' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    isFirstCheckError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // A null state also makes isPosted false, so a null
                                                // state always takes the error branch.
                                                if ((dr.IsDBNull(dbField.Key)) || (dr.GetInt16Safe(dbField.Key) == 0))
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt.state' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt.state' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    isFirstCheckError = false;
                                                }
                                            }
                                            break;
                                        case "wi_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Only null, or an empty string from GetStringSafe,
                                                // counts as blank for wi_ref.
                                                if ((dr.IsDBNull(dbField.Key)) || (dr.GetStringSafe(dbField.Key) == ""))
                                                {
                                                    if (isPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt.wi_ref' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt.wi_ref' value is empty but should have a value",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                    }
                                                    isFirstCheckError = false;
                                                }
                                            }
                                            break;
                                        case "wi_sspqual":
                                            // Unlike the required-value checks, a null code is
                                            // accepted here, and an unknown code is only a warning
                                            // even on unposted rows.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCode))
                                            {
                                                if ((dr.IsDBNull(dbField.Key) == false))
                                                {
                                                    string value = dr.GetStringSafe(dbField.Key);
                                                    // The comparison is ordinal and case-sensitive on
                                                    // the string GetStringSafe returns. Any value
                                                    // outside the six listed letters produces one
                                                    // warning per row.
                                                    if ((value != "A")
                                                        && (value != "N")
                                                        && (value != "P")
                                                        && (value != "S")
                                                        && (value != "W")
                                                        && (value != "X"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wesspt."
                                                                                    + dbField.Value + "'. Recognized codes are 'A, N, P, S, W, X'",
                                                                                    "id", "Unique ID", isFirstCheckError);
                                                        isFirstCheckError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wi_ssprate":
                                                // The numeric cases share one pattern. A zero value
                                                // is never reported. The low bound is checked under
                                                // OutOfRange and the high bound under FieldTooLarge.
                                                // FieldValueIsLess or FieldValueIsGreater compares
                                                // the reader column against the bound, while
                                                // currentValue serves only the zero test and the
                                                // message. wi_ssprate's limits are expected ones, so
                                                // breaches are warnings: -10000000 and 100000000
                                                // would each log one.
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        // Each bound is a local decimal used both in the
                                                        // comparison and in the message text, so changing a
                                                        // limit here also changes what the message says.
                                                        decimal expectedMinValue = -9999999;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsLess(dbField.Key, expectedMinValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is less than the expected minimum value '"
                                                                                        + expectedMinValue + "' for this field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                // A separate DoCheckRule call, so the minimum and
                                                // maximum checks can be turned on independently.
                                                // Each one reads the value again.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldTooLarge))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal expectedMaxValue = 99999999;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsGreater(dbField.Key, expectedMaxValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is greater than the expected maximum value '"
                                                                                        + expectedMaxValue + "' for this field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                        case "wi_ssppypd":
                                                // wi_ssppypd's limits are allowed ones, so breaches
                                                // are errors, not warnings. For example, -10 fails
                                                // the minimum of -9, 100 fails the maximum of 99,
                                                // and 0 is passed over by the zero test.
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal fieldMinValue = -9;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsLess(dbField.Key, fieldMinValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is less than the allowed minimum value '"
                                                                                        + fieldMinValue + "' that should be stored in the database field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldTooLarge))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal fieldMaxValue = 99;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsGreater(dbField.Key, fieldMaxValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is greater than the allowed maximum value '"
                                                                                        + fieldMaxValue + "' that should be stored in the database field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                        case "wi_sspwks":
                                                // wi_sspwks uses expected limits of -99999 and
                                                // 999999 and only warns. For example, 1000000 logs a
                                                // warning and -100000 logs a warning.
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal expectedMinValue = -99999;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsLess(dbField.Key, expectedMinValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is less than the expected minimum value '"
                                                                                        + expectedMinValue + "' for this field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldTooLarge))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal expectedMaxValue = 999999;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsGreater(dbField.Key, expectedMaxValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is greater than the expected maximum value '"
                                                                                        + expectedMaxValue + "' for this field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                        case "wi_qdays":
                                                // wi_qdays allows 0 to 9 and reports breaches as
                                                // errors. Zero is excluded first, so the minimum
                                                // check can only catch negative values such as -1. A
                                                // value of 10 fails the maximum.
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal expectedMinValue = 0;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsLess(dbField.Key, expectedMinValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is less than the allowed minimum value '"
                                                                                        + expectedMinValue + "' that should be stored in the database field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldTooLarge))
                                                {
                                                    if ((dr.IsDBNull(dbField.Key) == false))
                                                    {
                                                        decimal currentValue = dr.GetDecimalSafe(dbField.Key);
                                                        decimal fieldMaxValue = 9;
                                                        bool valueOutOfRange = ((currentValue != 0) && (dr.FieldValueIsGreater(dbField.Key, fieldMaxValue)));
                                                        if (valueOutOfRange)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wesspt", dr, "Field 'wesspt." + dbField.Value + "' value '" + currentValue + "' is greater than the allowed maximum value '"
                                                                                        + fieldMaxValue + "' that should be stored in the database field", "id", "Unique ID", isFirstCheckError);
                                                            isFirstCheckError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                    }
                                }
                            }
                        }
                        // Reached whether the loop ended at the last row or on a cancel, so the
                        // reader is closed in both cases.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,Summary,Invalid values");
                }
                // Duplicates are looked for only outside a pre-migration check and only if the
                // table has an id column. The timing start and end are logged even when those
                // conditions skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,Summary,Duplicates");
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (tableFields.Contains("id") == true))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouped query returns one row per id value that occurs more than
                        // once. An id held by three rows is reported once, not three times.
                        System.Data.SqlClient.SqlDataReader dr1 = Database.GetDataReader("SELECT [id], count(*) FROM [wesspt] GROUP BY [id] HAVING count(*) > 1", "wesspt", "");
                        if (dr1 != null)
                        {
                            int tableBatch = 0;
                            while (dr1.Read())
                            {
                                // The flag (tableBatch == 0) is true for the first duplicate, then
                                // again for the 100001st, the 200001st and so on, because the
                                // counter goes back to zero after each 100000 rows.
                                HealthCheckerFeedback.LogTableError("wesspt", dr1, "Duplicate values '" + dr1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (tableBatch == 0));
                                tableBatch++;
                                if (tableBatch == 100000)
                                {
                                    tableBatch = 0;
                                }
                            }
                            dr1.Close();
                            dr1 = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,Summary,Duplicates");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Each parent table is checked only if wesspt has the linking column. Cancel
                    // is tested before each check starts but not inside its read loop.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (tableFields.Contains("wi_parntid") == true))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,habtrn,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // If habtrn has no id column, the join is not attempted, but the timing
                        // for this check is still closed.
                        string[] referencedTableFields = Database.GetAllFieldNames("habtrn", "wesspt");
                        if (referencedTableFields.Contains("id") == true)
                        {
                            // The left join keeps child rows with no matching parent, and the
                            // parent id null test selects exactly those. For example, wi_parntid
                            // 57 with no habtrn id 57 is reported. A wi_parntid of 0 is excluded,
                            // and so is a null wi_parntid, because null <> 0 is not true in SQL.
                            System.Data.SqlClient.SqlDataReader dr1 = Database.GetDataReader("SELECT child.* FROM [wesspt] child LEFT OUTER JOIN [habtrn] parent on "
                                                                                               + "child.[wi_parntid] = parent.[id] where parent.[id] is null and (child.[wi_parntid] <> (0)) ",
                                                                                               "wesspt", "");
                            if (dr1 != null)
                            {
                                int tableBatch = 0;
                                while (dr1.Read())
                                {
                                    // Reports each orphan with its foreign key formatted by
                                    // ToKeyDisplayText. The first-of-batch flag works as it does
                                    // in the duplicate check.
                                    HealthCheckerFeedback.LogTableError("wesspt", dr1, "Referential integrity issue. No matching record can be found in 'habtrn' for foreign key '"
                                                                    + dr1["wi_parntid"].ToKeyDisplayText() + "'", "id", "Unique ID", (tableBatch == 0));
                                    tableBatch++;
                                    if (tableBatch == 100000)
                                    {
                                        tableBatch = 0;
                                    }
                                }
                                dr1.Close();
                                dr1 = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,habtrn,Orphans");
                    }
                    // The wname check does not depend on the habtrn check. It runs whenever wi_ref
                    // exists and no cancel has been requested.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (tableFields.Contains("wi_ref") == true))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] referencedTableFields = Database.GetAllFieldNames("wname", "wesspt");
                        if (referencedTableFields.Contains("wn_ref") == true)
                        {
                            // The same join pattern on text keys. A wi_ref with no equal wn_ref is
                            // reported, while an empty or null wi_ref is not. Whether 'ABC'
                            // matches 'abc' depends on the database collation.
                            System.Data.SqlClient.SqlDataReader dr1 = Database.GetDataReader("SELECT child.* FROM [wesspt] child LEFT OUTER JOIN [wname] parent on "
                                                                                               + "child.[wi_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wi_ref] <> '') ",
                                                                                               "wesspt", "");
                            if (dr1 != null)
                            {
                                int tableBatch = 0;
                                while (dr1.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wesspt", dr1, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '"
                                                                    + dr1["wi_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (tableBatch == 0));
                                    tableBatch++;
                                    if (tableBatch == 100000)
                                    {
                                        tableBatch = 0;
                                    }
                                }
                                dr1.Close();
                                dr1 = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,wname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,Orphans");
                }
            }
            // Closes the phase opened at the start, whether or not the table existed and whether
            // or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
