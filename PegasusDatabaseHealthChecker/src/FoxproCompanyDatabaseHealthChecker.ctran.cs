/*
 * Scans the FoxPro table ctran for bad values, duplicate ids and broken references, and reports
 * each finding through HealthCheckerFeedback. After confirming the table exists, it builds three
 * lists from the table's actual columns: fields to read for encoding failures, date fields to test
 * for very old dates, and fields for blank, limited-set and range checks. One reader over 'SELECT
 * RecNo() as recno, *' then walks the rows and runs those three checks in that order for each row,
 * sharing a perfectFile flag that becomes false at the first problem and stays false. After that
 * reader is closed, a grouped query looks for repeated id values and three outer joins look for
 * ct_loc, ct_ref and ct_ref+ct_loc keys that have no record in cware, cname or cstwh. Cancellation
 * is tested in the row loop and before each later query, and each stage is wrapped in start and
 * end timing calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Checks the DhcCompanyDatabase table 'ctran'
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate the table 'ctran'
        /// </summary>
        private void ValidateTable_ctran()
        {
            // Start the phase
            HealthCheckerFeedback.LogPhaseStart("Table ctran", "ctran", "Transactions");

            // Check if the table exists
            if (Database.DoesTableExist("ctran"))
            {
                // Get all the field names
                string[] fieldNames = Database.GetAllFieldNames("ctran", "");

                // Record a list of fields to be tested in the select statement
                List<string> fieldsToTest = new List<string>();

                // Add the fields required from the our base query(Hopefully this won't be too many!)
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if(fieldNames.Contains("id"))
                        fieldsToTest.Add("id"); 

                // ct_quan joins the encoding list only when the Encoding rule is on and the column
                // exists, so the by-name read in the loop is never asked for a column this table
                // lacks.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_quan"))
                        fieldsToTest.Add("ct_quan"); 

                // The order of this list is the order of reads on each row; ct_moved is read after
                // ct_quan, and a failed read of one field does not stop the reads of the fields
                // after it.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_moved"))
                        fieldsToTest.Add("ct_moved"); 

                // Only id and the numeric columns go into the encoding list; text and date columns
                // such as ct_ref and ct_date are not read in this step.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_cost"))
                        fieldsToTest.Add("ct_cost"); 

                // ct_sell is read here for encoding and range-checked later, and its range reports
                // are warnings rather than errors.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_sell"))
                        fieldsToTest.Add("ct_sell"); 

                // If reading ct_lineno throws the InvalidOperationException handled in the loop,
                // its range checks are skipped for that row only.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_lineno"))
                        fieldsToTest.Add("ct_lineno"); 

                // If reading ct_crline throws any other exception type, the failure is logged but
                // the field is not marked, so its range checks still run for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_crline"))
                        fieldsToTest.Add("ct_crline"); 

                // With the Encoding rule on and all eight columns present, this list holds eight
                // names, and that count sets how fast the batch counter in the read loop advances.
                if (DoCheckRule(HealthCheckerRuleTypes.Encoding))
                    if (fieldNames.Contains("ct_lc"))
                        fieldsToTest.Add("ct_lc"); 

                // Record a list of date fields in the order they're queried
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The key is the reader ordinal: the column's position in fieldNames plus one,
                // because the main query puts the RecNo() column recno at ordinal 0, ahead of the
                // table's own columns. Example: datecreated at fieldNames index 3 is read at
                // reader ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.Date)) 
                    if (fieldNames.Contains("datecreated")) 
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); 
                // Date fields are tested in the order added here (datecreated, datemodified,
                // ct_date, ct_crdate, ct_due), which sets the order of date messages within a row.
                if (DoCheckRule(HealthCheckerRuleTypes.Date)) 
                    if (fieldNames.Contains("datemodified")) 
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); 
                // ct_date is only age-checked; it has no case in the validation switch, so a null
                // ct_date gets no report.
                if (DoCheckRule(HealthCheckerRuleTypes.Date)) 
                    if (fieldNames.Contains("ct_date")) 
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_date") + 1, "ct_date")); 
                // Each date field is gated by the Date rule on its own; with the rule off the date
                // list stays empty and the age loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.Date)) 
                    if (fieldNames.Contains("ct_crdate")) 
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_crdate") + 1, "ct_crdate")); 
                // A column missing from fieldNames is simply left out, so a table without ct_due
                // is still scanned on its other date fields.
                if (DoCheckRule(HealthCheckerRuleTypes.Date)) 
                    if (fieldNames.Contains("ct_due")) 
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_due") + 1, "ct_due")); 

                // Record a list of fields to be validated further by field type checking plugins
                List<KeyValuePair<int, string>> validationFields = new List<KeyValuePair<int, string>>();

                // Unlike the encoding and date lists, entries here are not gated by a rule. The
                // rules are tested inside the switch, so a field can be listed and still produce
                // no check when its rules are off.
                if (fieldNames.Contains("id"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                // datecreated is in both the date list and this list, so one value can draw an age
                // report and a blank report on the same row.
                if (fieldNames.Contains("datecreated"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // These ordinals use the same plus-one shift as the date list, because both are
                // read from the reader whose first column is recno.
                if (fieldNames.Contains("datemodified"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // The state column is listed for its own blank check, in which 0 counts as empty;
                // the row-level downgrade reads it separately by name.
                if (fieldNames.Contains("state"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // ct_ref is checked for blanks here and, through the cname and cstwh joins further
                // down, for a missing parent record.
                if (fieldNames.Contains("ct_ref"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_ref") + 1, "ct_ref"));

                // ct_loc likewise gets a blank check in the row loop and, afterwards, the cware
                // and cstwh orphan checks.
                if (fieldNames.Contains("ct_loc"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_loc") + 1, "ct_loc"));

                // ct_type gets two checks in the switch, a limited-set test and then a blank test.
                if (fieldNames.Contains("ct_type"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_type") + 1, "ct_type"));

                // Numeric fields from here on get minimum and maximum range checks instead of
                // blank checks.
                if (fieldNames.Contains("ct_quan"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_quan") + 1, "ct_quan"));

                // ct_moved shares ct_quan's limits and error-level reporting in the switch below.
                if (fieldNames.Contains("ct_moved"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_moved") + 1, "ct_moved"));

                // ct_cost uses wider limits than ct_quan, set in its own case below.
                if (fieldNames.Contains("ct_cost"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_cost") + 1, "ct_cost"));

                // ct_sell range breaches are logged as warnings in its case below, not as errors.
                if (fieldNames.Contains("ct_sell"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_sell") + 1, "ct_sell"));

                // ct_lineno and ct_crline share the narrowest limits in the switch, -999999 to
                // 9999999.
                if (fieldNames.Contains("ct_lineno"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_lineno") + 1, "ct_lineno"));

                // The switch matches on the name string, so each name added here must equal a case
                // label exactly, or the entry gets no check.
                if (fieldNames.Contains("ct_crline"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_crline") + 1, "ct_crline"));

                // ct_lc is the last entry; validation runs in list order, so its messages come
                // last for each row.
                if (fieldNames.Contains("ct_lc"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ct_lc") + 1, "ct_lc"));

                // Check for bad values
                if ((fieldsToTest.Count > 0) || (dateFields.Count > 0) || (validationFields.Count > 0))
                {
                    // Log message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing label is closed after the reader work, inside the same block, so
                    // the pair stays balanced even when GetDataReader returns null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,Summary,Invalid values");

                    // Instantiate the data reader
                    System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ctran", "ctran", "");

                    // Check reader is not nothing
                    if (reader != null)
                    {
                        // The number of rows read since last status output
                        int rowsSinceLast = 0;

                        // Clean!
                        bool perfectFile = true;

                        // Record the batch number to report
                        int batchNumber = 0;

                        // Value we're reading
                        string fieldValue = String.Empty;

                        // Read the file
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Record a field that has already objected to reading
                            List<string> fieldsAlreadyObjecting = new List<string>();

                            // Encoding check first
                            foreach (string fieldToTest in fieldsToTest)
                            {
                                // Reading by name and converting with ToString forces the provider
                                // to produce the value. An unreadable stored value therefore shows
                                // up here as an exception, rather than later inside the range
                                // checks.
                                try
                                {
                                    // Try to read the value - which should reveal hard decimal errors
                                    fieldValue = reader[fieldToTest].ToString();
                                }
                                catch (InvalidOperationException iOEX)
                                {
                                    // Only an InvalidOperationException whose message starts with
                                    // this provider text gets the too-large explanation; the same
                                    // exception type with any other message is reported with its
                                    // own text. Both paths add the field to
                                    // fieldsAlreadyObjecting, so the switch below skips it for
                                    // this row. The general catch after them logs the failure but
                                    // does not add the field.
                                    if (iOEX.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Cannot read value from 'ctran." + fieldToTest + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", perfectFile);
                                    else
                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Cannot read value from 'ctran." + fieldToTest + "'. Reason: " + iOEX.Message + ".", "id", "Unique ID", perfectFile);

                                    // Stop looking at this field
                                    fieldsAlreadyObjecting.Add(fieldToTest);

                                    // Change file quality flag
                                    perfectFile = false;
                                }
                                catch (Exception ex)
                                {
                                    // Record the problem
                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Cannot read value from 'ctran." + fieldToTest + "'. Reason: " + ex.Message + ".", "id", "Unique ID", perfectFile);

                                    // Change file quality flag
                                    perfectFile = false;
                                }

                                // Check for a new batch (due to the number of records in the ctran table)
                                rowsSinceLast++;
                                // rowsSinceLast goes up once per field tested, inside the field
                                // loop, so with all eight encoding fields present it reaches
                                // 100000 every 12,500 rows. When the encoding list is empty it
                                // never goes up, and no batch messages appear.
                                if (rowsSinceLast == 100000)
                                {
                                    // batchNumber only grows, so the messages read batch 1, batch
                                    // 2 and so on across the whole scan.
                                    batchNumber++;
                                    // This message is the loop's only progress report, and only
                                    // this message carries the batch number.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // Resetting to zero keeps the counter between 0 and 99999 and
                                    // makes each batch exactly 100000 increments.
                                    rowsSinceLast = 0;
                                }
                            }

                            // Date Check next
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Don't test null values
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    // Check for a date early than 01/01/1899
                                    if (reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // The date is read again only after the year test passes,
                                        // so dates from 1899 onward produce no report; this block
                                        // handles years up to 1898.
                                        System.DateTime d = reader.GetDateTime(dateField.Key);
                                        // There are two bands: a year below 1753 is logged as an
                                        // error, and 1753 to 1898 as a warning. Example:
                                        // 01/01/1700 logs the error and 01/01/1800 logs the
                                        // warning. Neither path changes perfectFile, and both pass
                                        // true as the last logger argument instead of perfectFile.
                                        if (d.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ctran", reader, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("ctran", reader, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check for downgrade to warning for individual record where "state" == 2
                            // Individual table record errors must not prevent import of a database once a record has been canceled
                            bool downgradeErrorToWarning = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Check every field in the reader
                            foreach (KeyValuePair<int, string> validationField in validationFields)
                            {
                                // Skip fields that could not be read
                                if (fieldsAlreadyObjecting.Contains(validationField.Value))
                                    continue;

                                // fieldsAlreadyObjecting holds only names whose read threw the
                                // InvalidOperationException above, and it is rebuilt empty on
                                // every row, so a field that failed on one row is read and checked
                                // again on the next.
                                switch (validationField.Value)
                                {
                                    // id is read with GetDecimalSafe, so a null id and an id of
                                    // zero both count as blank. downgradeErrorToWarning, set just
                                    // above from state == "2", turns this blank report into a
                                    // warning but still clears perfectFile.
                                    case "id":

                                        // Test for Blank Value
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetDecimalSafe(validationField.Key) == 0))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.id' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.id' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }
                                        // Every case ends in break because C# does not allow
                                        // falling through into the next case, so each field runs
                                        // only its own checks.
                                        break;
                                    // A date counts as blank when it is null or equal to
                                    // VariantBlankDate, the class's blank-date value, compared
                                    // with ==.
                                    case "datecreated":

                                        // Test for Blank Value
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetDateTime(validationField.Key) == VariantBlankDate))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.datecreated' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.datecreated' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }

                                        break;
                                    // This case uses the same blank rule as datecreated. On a row
                                    // whose state is 2 the report becomes a warning, but
                                    // perfectFile is still set to false.
                                    case "datemodified":

                                        // Test for Blank Value
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetDateTime(validationField.Key) == VariantBlankDate))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.datemodified' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.datemodified' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }

                                        break;
                                    // state is read with GetInt16Safe, and 0 counts as blank. A
                                    // state of 2 passes this test, and on that row it also turns
                                    // every blank report into a warning.
                                    case "state":

                                        // Test for Blank Values
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetInt16Safe(validationField.Key) == 0))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.state' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.state' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }

                                        break;
                                    // Text fields count as blank when they are null or when
                                    // GetStringSafe returns an empty string.
                                    case "ct_ref":

                                        // Test for Blank Values
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetStringSafe(validationField.Key) == ""))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.ct_ref' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.ct_ref' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }

                                        break;
                                    // A blank ct_loc is reported here. The orphan joins below
                                    // filter out ct_loc equal to an empty string, so such a row is
                                    // not also reported as a referential issue.
                                    case "ct_loc":

                                        // Test for Blank Values
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetStringSafe(validationField.Key) == ""))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.ct_loc' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.ct_loc' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }

                                        break;
                                    // The limited-set test runs before the blank test, so one row
                                    // can get both reports for ct_type.
                                    case "ct_type":

                                        // Test for Limited Set
                                        if (DoCheckRule(HealthCheckerRuleTypes.LimitedSet))
                                        {
                                            // Validate only if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check the value - "W" is Warehouse Transfer
                                                string toCheck = reader.GetStringSafe(validationField.Key);
                                                // The comparison is ordinal and case-sensitive, so
                                                // 'w' is not recognised. A value that GetStringSafe
                                                // returns as an empty string matches none of the
                                                // eleven codes, so a blank ct_type gets this warning
                                                // and, under NoBlank, the blank report as well. An
                                                // unrecognised code is always a warning, whatever
                                                // downgradeErrorToWarning holds.
                                                if ((toCheck != "A") && (toCheck != "D") && (toCheck != "I") && (toCheck != "J") && (toCheck != "N") && (toCheck != "O") && (toCheck != "R") && (toCheck != "T") && (toCheck != "V") && (toCheck != "W") && (toCheck != "X"))
                                                {
                                                    // Record the problem
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Unrecognized code '" + toCheck.ToKeyDisplayText() + "' in field 'ctran." + validationField.Value + "'. Recognized codes are 'A, D, I, J, N, O, R, T, V, W, X'", "id", "Unique ID", perfectFile);

                                                    // Record the imperfection
                                                    perfectFile = false;
                                                }
                                            }
                                        }

                                        // Test for Blank Values
                                        if (DoCheckRule(HealthCheckerRuleTypes.NoBlank))
                                        {
                                            // Check if the field has an empty value
                                            if ((reader.IsDBNull(validationField.Key)) || (reader.GetStringSafe(validationField.Key) == ""))
                                            {
                                                // Control how warning is logged if downgradeErrorToWarning
                                                if (downgradeErrorToWarning)
                                                    HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.ct_type' value is empty but should have a value", "id", "Unique ID", perfectFile);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.ct_type' value is empty but should have a value", "id", "Unique ID", perfectFile);

                                                // Record the imperfection
                                                perfectFile = false;
                                            }
                                        }

                                        break;
                                    // The numeric cases share one shape: each limit is tested only
                                    // when its rule is on and the value is neither null nor zero.
                                    // downgradeErrorToWarning plays no part in any range report.
                                    case "ct_quan":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // ct_quan's lower limit is -99999999; for example, a
                                                // stored -100000000 falls below it and is logged as
                                                // an error.
                                                decimal minValue = new decimal(-99999999);
                                                // A zero value skips the comparison; zero lies
                                                // inside every range used in this switch, so
                                                // skipping it changes no result.
                                                if (value != 0)
                                                {
                                                    // FieldValueIsLess is given the ordinal and reads
                                                    // the field itself; the message shows the value
                                                    // already read by GetDecimalSafe.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_quan' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit for ct_quan is 999999999; for
                                                // example, 1000000000 exceeds it and is logged as an
                                                // error.
                                                decimal maxValue = new decimal(999999999);
                                                // The value is read again in this block because the
                                                // local from the minimum block is limited to that
                                                // block.
                                                if (value != 0)
                                                {
                                                    // FieldValueIsGreater compares the stored value at
                                                    // this ordinal with maxValue; a hit sets perfectFile
                                                    // to false for the rest of the scan.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_quan' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    // ct_moved uses the same limits and error-level reporting as
                                    // ct_quan.
                                    case "ct_moved":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The lower limit is -99999999. The message repeats
                                                // the limit as a literal string, so changing one
                                                // without the other makes the report disagree with
                                                // the test.
                                                decimal minValue = new decimal(-99999999);
                                                // As for ct_quan, a zero value skips the minimum
                                                // test.
                                                if (value != 0)
                                                {
                                                    // A value below the limit logs an error, with the
                                                    // value inserted by string.Format.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_moved' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit is 999999999, the same as for
                                                // ct_quan.
                                                decimal maxValue = new decimal(999999999);
                                                // Zero also skips the maximum test.
                                                if (value != 0)
                                                {
                                                    // Example: a ct_moved of 1234567890 exceeds
                                                    // 999999999 and is logged.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_moved' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    // ct_cost uses limits of -99999999999 to 999999999999. These
                                    // are beyond int range, and the decimal constructor that takes
                                    // a long accepts them.
                                    case "ct_cost":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // Example: -100000000000 is below this lower limit
                                                // and is logged as an error.
                                                decimal minValue = new decimal(-99999999999);
                                                if (value != 0)
                                                {
                                                    // The limit text in the message must be kept in step
                                                    // with minValue above.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_cost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit is 999999999999; a cost of
                                                // 1000000000000 would be reported.
                                                decimal maxValue = new decimal(999999999999);
                                                if (value != 0)
                                                {
                                                    // Reports here are errors, unlike the warning-level
                                                    // ct_sell and ct_lc checks.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_cost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    // ct_sell range breaches are logged as warnings and speak of
                                    // an expected limit rather than an allowed one; they still set
                                    // perfectFile to false.
                                    case "ct_sell":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The lower limit is -999999999; for example,
                                                // -1000000000 is logged as a warning.
                                                decimal minValue = new decimal(-999999999);
                                                if (value != 0)
                                                {
                                                    // LogTableWarning takes the same arguments as
                                                    // LogTableError, so the severity is decided only by
                                                    // which method is called.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_sell' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit is 9999999999, ten digits; a value
                                                // of 10000000000 would be reported.
                                                decimal maxValue = new decimal(9999999999);
                                                if (value != 0)
                                                {
                                                    // As with the minimum, only a value that is neither
                                                    // null nor zero reaches this comparison.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_sell' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "9999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    // ct_lineno and ct_crline share limits of -999999 to 9999999
                                    // and report errors.
                                    case "ct_lineno":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // Example: a line number of -1000000 is below
                                                // -999999 and is reported.
                                                decimal minValue = new decimal(-999999);
                                                if (value != 0)
                                                {
                                                    // The ordinal passed is the shifted reader position,
                                                    // not the fieldNames index.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_lineno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit is 9999999; a value of 10000000
                                                // would be reported.
                                                decimal maxValue = new decimal(9999999);
                                                if (value != 0)
                                                {
                                                    // A breach here logs an error whatever the row's
                                                    // state.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_lineno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "9999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    // ct_crline mirrors ct_lineno, with the same limits and the
                                    // same error level.
                                    case "ct_crline":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The lower limit is -999999, the same as
                                                // ct_lineno's.
                                                decimal minValue = new decimal(-999999);
                                                if (value != 0)
                                                {
                                                    // The message names ct_crline directly rather than
                                                    // using validationField.Value, so renaming the field
                                                    // means updating the message text too.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_crline' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit is 9999999, the same as
                                                // ct_lineno's.
                                                decimal maxValue = new decimal(9999999);
                                                if (value != 0)
                                                {
                                                    // Example: 12345678 exceeds 9999999 and is logged.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_crline' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "9999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    // ct_lc uses ct_cost's limits but reports at warning level,
                                    // like ct_sell.
                                    case "ct_lc":

                                        // Test against the database columns minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The lower limit is -99999999999, the same as
                                                // ct_cost's.
                                                decimal minValue = new decimal(-99999999999);
                                                if (value != 0)
                                                {
                                                    // A value under the limit logs a warning and sets
                                                    // perfectFile to false.
                                                    if (reader.FieldValueIsLess<decimal>(validationField.Key, minValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_lc' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Test against the database columns maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            // Only test if the value isn't null
                                            if (!reader.IsDBNull(validationField.Key))
                                            {
                                                // Check that the mandatory value is not 0
                                                decimal value = reader.GetDecimalSafe(validationField.Key);
                                                // The upper limit is 999999999999, the same as
                                                // ct_cost's.
                                                decimal maxValue = new decimal(999999999999);
                                                if (value != 0)
                                                {
                                                    // Example: 1000000000000 is above the limit and
                                                    // produces a warning.
                                                    if (reader.FieldValueIsGreater<decimal>(validationField.Key, maxValue))
                                                    {
                                                        // Record the problem
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_lc' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", perfectFile);

                                                        // Record the imperfection
                                                        perfectFile = false;
                                                    }
                                                }
                                            }
                                        }
                                        // After the switch the loop moves to the next row, where
                                        // the encoding, date and validation steps run again in the
                                        // same order.
                                        break;
                                }
                            }
                        }

                        // Close the reader
                        reader.Close();
                        // The reader is closed before the duplicate and orphan queries, each of
                        // which opens its own reader over ctran.
                        reader = null;
                    }

                    // This closes the timing opened before the query, and it runs even if the
                    // reader was null or the scan was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,Summary,Invalid values");
                }
                
                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicate timing starts even when the check is then skipped for
                    // cancellation or a missing id column; the matching end call is in the same
                    // block.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,Summary,Duplicates");

                    // Cancellation is tested once here; once the grouped query has started, its
                    // rows are read to the end.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("id")))
                    {
                        // Log message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Instantiate the data reader
                        System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM ctran GROUP BY id HAVING count(*) > 1", "ctran", "");

                        // Check reader is not nothing
                        if (reader != null)
                        {
                            // Record the batch number to report
                            int row = 0;
                
                            // Read the file
                            while (reader.Read())
                            {
                                // Report an error
                                HealthCheckerFeedback.LogTableError("ctran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (row == 0));
                                // row counts the groups reported. The last logger argument is true
                                // for the first group and again each time the counter wraps; for
                                // example, groups 1, 100001 and 200001 pass true.
                                row++;

                                // Check for a new batch (due to the number of records in the ctran table)
                                if (row == 100000)
                                    row = 0;
                            }

                            // Close the reader
                            reader.Close();
                            // The reader is closed here, before the orphan queries open their
                            // readers.
                            reader = null;
                        }
                    }

                    // This ends the duplicate timing and is reached even when the query was
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,Summary,Duplicates");
                }

                // Orphan check join to cware on 'ctran.ct_loc' -> 'cware.cw_code'
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Check stock location
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("ct_loc")))
                    {
                        // The cware join keeps ctran rows whose ct_loc finds no cw_code, because a
                        // missing parent leaves parent.cw_code null. Rows with ct_loc equal to an
                        // empty string are excluded. If cware has no cw_code column, only the
                        // timing and the phase message are logged.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,cware,Orphans");

                        // Log message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Get the parent field names
                        string[] parentFieldNames = Database.GetAllFieldNames("cware", "ctran");

                        // Check if the keys fields exist in the database
                        if (parentFieldNames.Contains("cw_code"))
                        {
                            // Instantiate the data reader
                            System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctran child LEFT OUTER JOIN cware parent on child.ct_loc == parent.cw_code where IsNull(parent.cw_code) and (child.ct_loc != \"\") ", "ctran", "");

                            // Check reader is not nothing
                            if (reader != null)
                            {
                                // Record the batch number to report
                                int row = 0;
                            
                                // Read the file
                                while (reader.Read())
                                {
                                    // Report an error
                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["ct_loc"].ToKeyDisplayText() + "'", "id", "Unique ID", row == 0);
                                    // Each orphan row logs one error showing the key through
                                    // ToKeyDisplayText; the true flag recurs every 100000 rows, as
                                    // in the duplicate check.
                                    row++;

                                    // Check for a new batch (due to the number of records in the ctran table)
                                    if (row == 100000)
                                        row = 0;
                                }

                                // Close the reader
                                reader.Close();
                                // The reader is closed before the cname query opens its own.
                                reader = null;
                            }
                        }

                        // This ends the cware timing, whether or not cware had a cw_code column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,cware,Orphans");
                    }
                    // Orphan check join to cname on 'ctran.ct_ref' -> 'cname.cn_ref'
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("ct_ref")))
                    {
                        // The cname join keeps ctran rows with a ct_ref that matches no
                        // cname.cn_ref and is not an empty string; this check needs only ct_ref in
                        // ctran and cn_ref in cname.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,cname,Orphans");

                        // Log message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Get the parent field names
                        string[] parentFieldNames = Database.GetAllFieldNames("cname", "ctran");

                        // Check if the keys fields exist in the database
                        if (parentFieldNames.Contains("cn_ref"))
                        {
                            // Instantiate the data reader
                            System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctran child LEFT OUTER JOIN cname parent on child.ct_ref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ct_ref != \"\") ", "ctran", "");

                            // Check reader is not nothing
                            if (reader != null)
                            {
                                // Record the batch number to report
                                int row = 0;
                            
                                // Read the file
                                while (reader.Read())
                                {
                                    // Report an error
                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["ct_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", row == 0);
                                    // Counting and wrap-around work as in the cware check, with
                                    // one error per orphan row.
                                    row++;

                                    // Check for a new batch (due to the number of records in the ctran table)
                                    if (row == 100000)
                                        row = 0;
                                }

                                // Close the reader
                                reader.Close();
                                // The reader is closed before the cstwh query opens its own.
                                reader = null;
                            }
                        }

                        // This ends the cname timing, which is reached even when cname lacks
                        // cn_ref.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,cname,Orphans");
                    }
                    // Orphan check join to cstwh on 'ctran.ct_ref+ctran.ct_loc' -> 'cstwh.cs_ref+cstwh.cs_whar'
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("ct_ref")) && (fieldNames.Contains("ct_loc")))
                    {
                        // The cstwh join compares the joined string ct_ref+ct_loc with
                        // cs_ref+cs_whar, and only rows where neither part equals an empty string
                        // are checked. It runs only when ctran has both columns and cstwh has both
                        // key columns.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,cstwh,Orphans");

                        // Log message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Get the parent field names
                        string[] parentFieldNames = Database.GetAllFieldNames("cstwh", "ctran");

                        // Check if the keys fields exist in the database
                        if ((parentFieldNames.Contains("cs_ref")) && (parentFieldNames.Contains("cs_whar")))
                        {
                            // Instantiate the data reader
                            System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctran child LEFT OUTER JOIN cstwh parent on child.ct_ref+child.ct_loc == parent.cs_ref+parent.cs_whar where IsNull(parent.cs_ref) and (child.ct_ref != \"\" and child.ct_loc != \"\") ", "ctran", "");

                            // Check reader is not nothing
                            if (reader != null)
                            {
                                // Record the batch number to report
                                int row = 0;
                            
                                // Read the file
                                while (reader.Read())
                                {
                                    // Report an error
                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + reader["ct_ref"].ToKeyDisplayText() + "|" + reader["ct_loc"].ToKeyDisplayText() + "'", "id", "Unique ID", row == 0);
                                    // The report shows both parts of the composite key, each
                                    // passed through ToKeyDisplayText and separated by '|'.
                                    row++;

                                    // Check for a new batch (due to the number of records in the ctran table)
                                    if (row == 100000)
                                        row = 0;
                                }

                                // Close the reader
                                reader.Close();
                                // This closes the last reader opened in this method.
                                reader = null;
                            }
                        }

                        // This ends the cstwh timing, which is reached even when cstwh lacks
                        // either key column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,cstwh,Orphans");
                    }

                    // This closes the overall orphan timing; it runs whenever the Orphans rule is
                    // on, including after cancellation or when all three joins were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,Orphans");
                }
            }

            // End the phase
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
