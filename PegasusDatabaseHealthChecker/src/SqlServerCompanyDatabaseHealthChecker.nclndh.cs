/*
 * Checks every row of the nclndh table in a SQL Server company database for unreadable values,
 * very old or impossible dates, empty required fields and out-of-range year values, then runs
 * grouped queries for repeated id and nch_year values. The single method first builds three field
 * lists from the columns that really exist and the rule types that are enabled. It then streams
 * the table once through a data reader, applying all three lists to each row. Each problem goes to
 * HealthCheckerFeedback as an error, or as a warning for rows whose state reads as 2. A
 * showTableName flag shared across the scan decides which messages request the table header, and
 * logging is bracketed so that LogPhaseStart pairs with LogPhaseEnd and each LogStartTime pairs
 * with a LogEndTime carrying the same label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the nclndh checks in a fixed order: per-row value checks first, then the duplicate
        /// queries. When the table does not exist, nothing is read and no problem is reported; only
        /// the phase start and phase end are logged. Each check is gated by DoCheckRule, so the set
        /// of enabled rule types decides which messages can appear.
        /// </summary>
        private void ValidateTable_nclndh()
        {
            // Opens the phase for this table. LogPhaseEnd at the bottom sits outside the
            // table-exists test, so on every normal path the two calls stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table nclndh", "nclndh", "NL Calendar Header");

            if (Database.DoesTableExist("nclndh"))
            {
                // These column names decide which checks run. A column missing from this array is
                // never read, so a table without, for example, sq_crdate simply skips that date
                // check instead of failing on an unknown column.
                string [] tableFields = Database.GetAllFieldNames("nclndh");

                // Holds the fields that are read by name through the reader indexer, only to see
                // whether the provider can convert the stored value. With InvalidValues off, this
                // list stays empty and no read test happens for any row.
                List<string> stringFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                {
                    if (tableFields.Contains("id")) { stringFields.Add("id"); }
                    if (tableFields.Contains("nch_year")) { stringFields.Add("nch_year"); }
                }

                // Each entry pairs a column ordinal, found by GetArrayIndex in the
                // GetAllFieldNames result, with the column name. The ordinal is later passed
                // straight to IsDBNull and GetDateTime on a SELECT * reader. These checks
                // therefore rely on the returned name order matching the table's column order.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (tableFields.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated")); }
                    if (tableFields.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified")); }
                    if (tableFields.Contains("nch_yedate")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nch_yedate"), "nch_yedate")); }
                    if (tableFields.Contains("sq_crdate")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate")); }
                    if (tableFields.Contains("sq_amdate")) { dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate")); }
                }

                // Built whatever rules are enabled, because every case in the switch below tests
                // its own rule type for each row. If MissingNonNullValues and both limit rules are
                // off, this list is still walked for every row, but nothing is logged from it.
                List<KeyValuePair<int, string>> trivialNonNullFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) { trivialNonNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id")); }
                if (tableFields.Contains("datecreated")) { trivialNonNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (tableFields.Contains("datemodified")) { trivialNonNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (tableFields.Contains("state")) { trivialNonNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state")); }
                if (tableFields.Contains("nch_year")) { trivialNonNullFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nch_year"), "nch_year")); }

                // Read the data
                if ((stringFields.Count > 0) || (dateFields.Count > 0) || (trivialNonNullFields.Count > 0))
                {
                    // Because trivialNonNullFields is filled whenever any of id, datecreated,
                    // datemodified, state or nch_year exists, this block runs for such a table
                    // even when InvalidValues and InvalidDates are both switched off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same label string is passed to LogEndTime after the scan, so the two
                    // strings must be changed together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nclndh,Summary,Invalid values");

                    // The whole table is read once and all three field lists are applied to each
                    // row in turn. When GetDataReader returns null, the scan is skipped, but the
                    // end time below is still logged.
                    SqlDataReader dataReaderObject = Database.GetDataReader("SELECT * FROM [nclndh]", "nclndh");
                    if (dataReaderObject != null)
                    {
                        // numberOfRecords and recordBatchIndex drive the progress messages.
                        // showTableName starts true so that the first logged read or empty-value
                        // problem requests the table header. expectedDateString only ever holds
                        // the text of the last value read by the string-field test.
                        int numberOfRecords = 0;
                        bool showTableName = true;
                        int recordBatchIndex = 0;
                        string expectedDateString = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows and the rest of the table is left unread. The reader is
                        // still closed after the loop ends.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) &&
                               (dataReaderObject.Read()))
                        {
                            // Recreated for every row. It collects the names of fields whose read
                            // raised InvalidOperationException in this row, so the empty-value
                            // checks below skip those fields for this row only.
                            List<string> fieldsThatThrewExceptions = new List<string>();

                            foreach (string stringField in stringFields)
                            {

                                // Reading through the indexer and calling ToString makes the
                                // provider convert the stored value, and that conversion is what
                                // raises the exceptions caught here.
                                try
                                {
                                    // Attempt to read from the database
                                    expectedDateString = dataReaderObject[stringField].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    // This error is caused by an invalid number being stored in the database
                                    // for example a transaction value greater than 99e10
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Row-level messages identify the offending record through
                                        // its id column, shown with the caption Unique ID, and
                                        // take the current showTableName value as the header flag.
                                        HealthCheckerFeedback.LogTableError(
                                            "nclndh",
                                            dataReaderObject,
                                            "Cannot read value from 'nclndh." + stringField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Unique ID",
                                            showTableName);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(
                                            "nclndh",
                                            dataReaderObject,
                                            "Cannot read value from 'nclndh." + stringField + "'. Reason: " + ioEx.Message + ".",
                                            "id", "Unique ID",
                                            showTableName);
                                    }
                                    // Only this InvalidOperationException path records the field
                                    // for skipping. The general catch below logs its message but
                                    // does not add the field to fieldsThatThrewExceptions, so the
                                    // later checks still run on that field.
                                    fieldsThatThrewExceptions.Add(stringField);
                                    // Once any read problem has been logged, showTableName stays
                                    // false, so every later read or empty-value message in the
                                    // scan passes false for the header flag.
                                    showTableName = false;
                                }
                                catch (Exception ex)
                                {
                                    // Reached for any other exception type raised by the read. The
                                    // exception message is copied into the logged text after the
                                    // field name.
                                    HealthCheckerFeedback.LogTableError(
                                        "nclndh",
                                        dataReaderObject,
                                        "Cannot read value from 'nclndh." + stringField + "'. Reason: " + ex.Message + ".",
                                        "id", "Unique ID",
                                        showTableName);
                                    showTableName = false;
                                }

                                // Update the counter so that user feedback can be given
                                numberOfRecords++;
                                // numberOfRecords advances once per string field read, not once
                                // per row. With both id and nch_year in stringFields, a batch
                                // message appears every 50,000 rows. With stringFields empty, no
                                // batch message is ever logged.
                                if (numberOfRecords == 100000)
                                {
                                    // recordBatchIndex counts completed batches, so the messages
                                    // read batch 1, batch 2 and so on, while numberOfRecords goes
                                    // back to zero for the next batch.
                                    recordBatchIndex++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", recordBatchIndex));
                                    numberOfRecords = 0;
                                }
                            }

                            // Check the date fields for invalid values
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Check if the date field is null.
                                if ((!dataReaderObject.IsDBNull(dateField.Key)) && 
                                    (dataReaderObject.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    // Suspectdate(s) found
                                    DateTime possibleInvalidDate = dataReaderObject.GetDateTime(dateField.Key);
                                    // Null dates are skipped by the IsDBNull test, and only years
                                    // before 1899 get this far. For example, year 1800 passes the
                                    // 1899 test, fails the 1753 test and becomes a warning, while
                                    // year 1 becomes an error. 1753 is the earliest year the SQL
                                    // Server datetime type can hold.
                                    if (possibleInvalidDate.Year < 1753)
                                    {
                                        // Date messages always pass true for the header flag and
                                        // leave showTableName unchanged. Each suspect date
                                        // therefore requests the header, whatever was logged
                                        // earlier.
                                        HealthCheckerFeedback.LogTableError(
                                            "nclndh",
                                            dataReaderObject,
                                            "Invalid date '" + possibleInvalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID",
                                            true);
                                    }
                                    else
                                    {
                                        // Years from 1753 up to 1898 are reported only as suspect,
                                        // because the value can be stored but is unusually old.
                                        HealthCheckerFeedback.LogTableWarning(
                                            "nclndh",
                                            dataReaderObject,
                                            "Suspect date '" + possibleInvalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.",
                                            "id", "Unique ID",
                                            true);
                                    }
                                }
                            }

                            // Does the state field exist. If so, it more than likely indicates a master table.
                            // These would appear in Company for NOMMASTER (and other) master tables.
                            // Set this value for use in later checks.
                            bool isMasterTable = tableFields.Contains("state") ? dataReaderObject["state"].ToString() == "2" : false;

                            // Check the non-null fields to ensure that they contain a value.
                            foreach (KeyValuePair<int, string> trivialNonNullField in trivialNonNullFields)
                            {

                                // If the field read threw an exception, then skip the null and other checks
                                // as well.
                                if (fieldsThatThrewExceptions.Contains(trivialNonNullField.Value))
                                {
                                    // A field whose read already failed in this row is not checked
                                    // again, so it never produces a second message for the same
                                    // row.
                                    continue;
                                }

                                // isMasterTable is true only when a state column exists and its
                                // text is exactly 2. A null state converts to an empty string, so
                                // such a row counts as non-master. In every case below, master
                                // rows get warnings for empty fields where other rows get errors.
                                switch (trivialNonNullField.Value)
                                {
                                    // A null id is always reported. A zero id is reported only
                                    // outside the pre-migration check, because the zero test and
                                    // !IsPreMigrationHealthCheck are joined inside the same
                                    // parentheses after the null test.
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MissingNonNullValues))
                                        {
                                            // GetInt32Safe is reached only when the value is not
                                            // null, because the || test stops as soon as IsDBNull
                                            // is true.
                                            if ((dataReaderObject.IsDBNull(trivialNonNullField.Key)) ||
                                                (dataReaderObject.GetInt32Safe(trivialNonNullField.Key) == 0 && 
                                                 !IsPreMigrationHealthCheck))
                                            {
                                                // The choice between warning and error depends only
                                                // on isMasterTable, which was worked out once for
                                                // this row before the loop over the fields.
                                                if (isMasterTable)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.id' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.id' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }
                                                // The flag is cleared whichever branch logged, so
                                                // later messages in the scan do not request the
                                                // header again.
                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    // A null value, or one equal to VariantBlankDate, counts as
                                    // empty. Any other date, however old, passes here and is left
                                    // to the date checks above.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MissingNonNullValues))
                                        {
                                            // GetDateTime runs only when IsDBNull is false, so a
                                            // null never reaches the comparison with
                                            // VariantBlankDate.
                                            if ((dataReaderObject.IsDBNull(trivialNonNullField.Key)) ||
                                                (dataReaderObject.GetDateTime(trivialNonNullField.Key) == VariantBlankDate))
                                            {
                                                if (isMasterTable)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.datecreated' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.datecreated' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);

                                                }
                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    // Applies the same empty test as datecreated, a null or
                                    // VariantBlankDate, to the datemodified column.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MissingNonNullValues))
                                        {
                                            if ((dataReaderObject.IsDBNull(trivialNonNullField.Key)) ||
                                                (dataReaderObject.GetDateTime(trivialNonNullField.Key) == VariantBlankDate))
                                            {
                                                if (isMasterTable)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.datemodified' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.datemodified' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }

                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    // The state value is read as a 16-bit integer, and zero or
                                    // null counts as empty.
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MissingNonNullValues))
                                        {
                                            if ((dataReaderObject.IsDBNull(trivialNonNullField.Key)) ||
                                                (dataReaderObject.GetInt16Safe(trivialNonNullField.Key) == 0))
                                            {
                                                if (isMasterTable)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.state' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.state' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }

                                                showTableName = false;
                                            }
                                        }
                                        break;

                                    // Both range tests ignore null and zero values, leaving those
                                    // to the empty-value test at the end of this case. For
                                    // example, a stored 0 skips the bounds -999 and 9999 because
                                    // of the actualFieldValue != 0 guard, and only the empty-value
                                    // test can report it.
                                    case "nch_year":

                                        // Check the minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesBelowLimit))
                                        {
                                            // Check if the value stored in the database field is too small.
                                            if (!dataReaderObject.IsDBNull(trivialNonNullField.Key))
                                            {
                                                // The value is read here for the zero guard and for
                                                // the message text. The comparison against the bound
                                                // itself goes through FieldValueIsLess on the same
                                                // ordinal.
                                                decimal actualFieldValue = dataReaderObject.GetDecimalSafe(trivialNonNullField.Key);
                                                // The lower bound is a local constant. Changing it
                                                // changes both the comparison and the value shown in
                                                // the message.
                                                decimal allowedMinimumFieldValue = -999;
                                                if (actualFieldValue != 0 && dataReaderObject.FieldValueIsLess<decimal>(trivialNonNullField.Key, allowedMinimumFieldValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        string.Format("Field 'nclndh.nch_year' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            actualFieldValue,
                                                            allowedMinimumFieldValue),
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                    showTableName = false;
                                                }
                                            }

                                        }

                                        // Check the maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesAboveLimit))
                                        {
                                            // Check if the value stored in the database field is too large.
                                            if (!dataReaderObject.IsDBNull(trivialNonNullField.Key))
                                            {
                                                // Read again, separately from the minimum test,
                                                // because the two rule types can be enabled
                                                // independently of each other.
                                                decimal actualFieldValue = dataReaderObject.GetDecimalSafe(trivialNonNullField.Key);
                                                // The upper bound is a local constant, and it is
                                                // also the value shown in the message.
                                                decimal allowedMaximumFieldValue = 9999;
                                                if (actualFieldValue != 0 && dataReaderObject.FieldValueIsGreater<decimal>(trivialNonNullField.Key, allowedMaximumFieldValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        string.Format("Field 'nclndh.nch_year' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            actualFieldValue,
                                                            allowedMaximumFieldValue),
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                        }

                                        // Check the null values
                                        if (DoCheckRule(HealthCheckerRuleTypes.MissingNonNullValues))
                                        {
                                            // Zero counts as empty here, just like null. So a zero
                                            // year skips both range tests and produces at most one
                                            // message for this field in that row.
                                            if ((dataReaderObject.IsDBNull(trivialNonNullField.Key)) ||
                                                (dataReaderObject.GetDecimalSafe(trivialNonNullField.Key) == 0))
                                            {
                                                if (isMasterTable)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.nch_year' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError(
                                                        "nclndh",
                                                        dataReaderObject,
                                                        "Field 'nclndh.nch_year' value is empty but should have a value",
                                                        "id",
                                                        "Unique ID",
                                                        showTableName);
                                                }

                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // Closed here, before the duplicate queries open their own readers, so
                        // this reader is no longer open while they run.
                        dataReaderObject.Close();
                        dataReaderObject = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nclndh,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicate checks run even when the row scan was skipped or cancelled
                    // part-way. Each query is itself skipped once ProcessCancelled is set.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nclndh,Summary,Duplicates");

                    // For master tables, there is a single record that should not exist more than once.

                    // The id field should not be duplicated
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck && // During the pre-migration health check, we are working with a single company i.e. ourselves
                        tableFields.Contains("id"))
                    {
                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated id value,
                        // so a value stored three times yields a single message.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only the id and the count are selected, so the messages built from this
                        // reader can show the repeated value but not the rows that hold it.
                        SqlDataReader dataReaderObject1 = Database.GetDataReader("SELECT [id], count(*) FROM [nclndh] GROUP BY [id] HAVING count(*) > 1", "nclndh");
                        if (dataReaderObject1 != null)
                        {
                            // showHeader is true for the first row and again every 100,000 rows.
                            // After the 100,000th row the counter wraps to 0, so rows 1, 100,001
                            // and 200,001 request the header.
                            int showHeader = 0;
                            // This loop does not test ProcessCancelled, so a cancel raised during
                            // it only takes effect after every repeated value has been logged.
                            while (dataReaderObject1.Read())
                            {
                                HealthCheckerFeedback.LogTableError(
                                    "nclndh",
                                    dataReaderObject1,
                                    "Duplicate values '" + dataReaderObject1.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id",
                                    "Unique ID",
                                    showHeader == 0);

                                showHeader++;
                                if (showHeader == 100000) { showHeader = 0; }
                            }

                            // Closed before the nch_year query below opens its own reader.
                            dataReaderObject1.Close();
                            dataReaderObject1 = null;
                        }
                    }

                    // The nch_year should not be duplicated
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        tableFields.Contains("nch_year"))
                    {
                        // Unlike the id check, this one also runs during the pre-migration check.
                        // Its messages name nch_year, with the caption Year, as the identifying
                        // column, because the grouped rows carry no id.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // One row comes back per repeated year value. A null nch_year shared by
                        // several rows forms its own group and is reported too.
                        SqlDataReader dataReaderObject2 = Database.GetDataReader("SELECT [nch_year], count(*) FROM [nclndh] GROUP BY [nch_year] HAVING count(*) > 1", "nclndh");
                        if (dataReaderObject2 != null)
                        {
                            // Uses the same header rhythm as the id loop: the header is requested
                            // on rows 1, 100,001 and so on.
                            int showHeader = 0;
                            while (dataReaderObject2.Read())
                            {
                                HealthCheckerFeedback.LogTableError(
                                    "nclndh",
                                    dataReaderObject2,
                                    "Duplicate values '" + dataReaderObject2.GetExpression("nch_year") + "' found in 'nch_year'. This should be unique.",
                                    "nch_year",
                                    "Year",
                                    showHeader == 0);

                                showHeader++;
                                if (showHeader == 100000) { showHeader = 0; }
                            }

                            // Closed here, after every repeated year has been logged; a cancel
                            // raised during the loop does not stop it early.
                            dataReaderObject2.Close();
                            dataReaderObject2 = null;
                        }
                    }
                    // Logged whenever the Duplicates rule is on, even if both queries were skipped
                    // because of cancellation or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nclndh,Summary,Duplicates");
                }
            }

            // Closes the phase on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
