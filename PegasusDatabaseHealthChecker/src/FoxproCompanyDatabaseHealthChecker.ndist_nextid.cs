/*
 * Checks the ndist and nextid tables of a FoxPro company database and reports bad values through
 * HealthCheckerFeedback. Each method first builds three field lists from the table's field names:
 * decimals to probe by name, dates, and fields to test for emptiness. The date and empty lists
 * hold reader ordinals, and the decimal and date lists are only filled when DoCheckRule enables
 * their rule. It then reads every record once through a RecNo()-prefixed query and applies all
 * per-row checks, followed by a separate GROUP BY query that reports repeated ids.
 * ProcessCancelled stops the row scan between records. Every phase is bracketed by
 * LogPhaseStart/LogPhaseEnd, and each timed step by LogStartTime/LogEndTime with matching keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class checks for common issues that occur when a data file is corrupt.
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// This method validates the NDIST table,
        /// this table relates to the Intrastat system.
        /// </summary>
        private void ValidateTable_ndist()
        {
            // The phase is opened before the table test so the LogPhaseEnd at the bottom always
            // has a matching start, whether or not ndist exists.
            HealthCheckerFeedback.LogPhaseStart("Table ndist", "ndist", "Distribution");
            
            // When the table is absent no check runs, and the phase is simply opened and closed.
            if (Database.DoesTableExist("ndist"))
            {
                // Get all fields names for later use.
                var allFieldNames = Database.GetAllFieldNames("ndist", "");

                // High level: Find invalid decimals.
                var decimalFieldNames = new List<string>();
                // These fields are probed by name further down. With the Decimals rule off this
                // list stays empty, which also suppresses the batch progress messages, since those
                // are counted per probe.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimals))
                {
                    if (allFieldNames.Contains("id")) decimalFieldNames.Add("id");
                    if (allFieldNames.Contains("nd_percent")) decimalFieldNames.Add("nd_percent");
                }

                // Check for invalid dates.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid))
                {
                    // The +1 moves the index one column to the right to allow for recno, which the
                    // scan query selects ahead of the table's own columns. A field at index 0 is
                    // therefore read at reader ordinal 1.
                    if (allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Establish fields to check for empty values.
                // Key = SQL array index of the record field
                // Value = Field name
                var emptyFields = new List<KeyValuePair<int, string>>();
                {
                    // No rule gates the building of this list, so every present field goes in.
                    // EmptyNotAllowed, LessThan and GreaterThan are tested per row in the switch
                    // below instead, which means the scan runs whenever any of these fields
                    // exists, even with every rule turned off.
                    if (allFieldNames.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                    if (allFieldNames.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                    // nd_percent shares this list, but its case in the switch performs range
                    // checks rather than an emptiness test.
                    if (allFieldNames.Contains("nd_percent")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_percent") + 1, "nd_percent"));
                }

                // The scan is skipped only when all three lists are empty, for example in a table
                // lacking id, nd_percent, datecreated, datemodified and state alike.
                if (decimalFieldNames.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndist,Summary,Invalid values");

                    // RecNo() adds the physical record number as column 0, so every table column
                    // shifts one ordinal to the right. The ordinals stored in dateFields and
                    // emptyFields rely on that order.
                    OleDbDataReader ndistRecordsReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ndist", "ndist", "");
                    // A null reader skips the scan, but the LogEndTime after this block still
                    // runs, so the timing pair stays matched.
                    if (ndistRecordsReader != null)
                    {
                        // batchCount counts decimal-field reads, not rows: with both id and
                        // nd_percent listed, a progress message appears every 50,000 rows.
                        // colouredRow starts true, is cleared by the first issue logged with it,
                        // and the log calls that pass it receive false from then on.
                        int batchCount = 0;
                        bool colouredRow = true;
                        int batchNumber = 0;
                        string expression = string.Empty;
                        // Cancellation is tested before each row, so a cancel stops after the
                        // current record and still reaches the Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && ndistRecordsReader.Read())
                        {
                            // Find invalid decimals.
                            List<string> skipThesefields = new List<string>();
                            foreach (string fieldName in decimalFieldNames)
                            {
                                // Turning the value into text forces the provider to convert it,
                                // and an oversized decimal throws at that point. The text itself
                                // is only stored in expression.
                                try
                                {
                                    // Only needed as a work around to bug in Microsoft OleDB provider for FoxPro tables.
                                    expression = ndistRecordsReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matching the start of the message singles out the provider's
                                    // decimal conversion failure, which gets a plain-language
                                    // explanation; any other InvalidOperationException is reported
                                    // with its own message. Both paths put the field on this row's
                                    // skip list.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Cannot read value from 'ndist." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", colouredRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Cannot read value from 'ndist." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", colouredRow);
                                    }
                                    
                                    //Flag this field to not be checked for invalid ranges as will fail as well
                                    skipThesefields.Add(fieldName);
                                    // Only log the row once
                                    colouredRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged too, but the field is not
                                    // added to the skip list, so the empty-value checks below
                                    // still read it on this row.
                                    HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Cannot read value from 'ndist." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", colouredRow);
                                    // Only log the row once
                                    colouredRow = false;
                                }
                                // With two decimal fields the counter reaches 100000 on row
                                // 50,000; batchNumber becomes 1, "batch 1" is logged and counting
                                // restarts.
                                batchCount += 1;
                                if (batchCount == 100000)
                                {
                                    batchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCount = 0;
                                }
                            }

                            // Find invalid dates.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // IsDBNull is tested first because GetDateTime cannot read a null
                                // column. Only years before 1899 are reported.
                                if (!ndistRecordsReader.IsDBNull(dateField.Key)
                                    && ndistRecordsReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Change colour and log this record.
                                    DateTime dateValue = ndistRecordsReader.GetDateTime(dateField.Key);
                                    // Worked cases: a year of 1700 gives an error, 1850 a warning,
                                    // and 1899 or later nothing. These date logs always pass true
                                    // instead of colouredRow and do not clear it.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // if the state key field value equals 2, logTableWarning
                            bool isStateSQLDeletedRecord = (allFieldNames.Contains("state") && ndistRecordsReader["state"].ToString() == "2");

                            // Find empty fields.
                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                if (!skipThesefields.Contains(emptyField.Value))       //Only check fields that passed decimal checks
                                {
                                    // Dispatch is by field name. Every case except nd_percent is
                                    // gated by EmptyNotAllowed, which is asked once per field per
                                    // row.
                                    switch (emptyField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // outside a pre-migration check. For a row whose
                                                // state is 2, the error becomes a warning.
                                                if (ndistRecordsReader.IsDBNull(emptyField.Key) || ndistRecordsReader.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, "Field 'ndist.id' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Field 'ndist.id' value is empty but should have a value", "id", "Id", colouredRow);
                                                    }
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // A value equal to VariantBlankDate counts as empty,
                                                // just as a null does.
                                                if (ndistRecordsReader.IsDBNull(emptyField.Key) || ndistRecordsReader.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, "Field 'ndist.datecreated' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Field 'ndist.datecreated' value is empty but should have a value", "id", "Id", colouredRow);
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // is empty, and a state of 2 downgrades the report
                                                // to a warning.
                                                if (ndistRecordsReader.IsDBNull(emptyField.Key) || ndistRecordsReader.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, "Field 'ndist.datemodified' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Field 'ndist.datemodified' value is empty but should have a value", "id", "Id", colouredRow);
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // A null or zero state can never read back as "2",
                                                // so the state-2 branch is not taken here and this
                                                // case logs an error whenever it fires.
                                                if (ndistRecordsReader.IsDBNull(emptyField.Key) || ndistRecordsReader.GetInt16Safe(emptyField.Key) == 0)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, "Field 'ndist.state' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndist", ndistRecordsReader, "Field 'ndist.state' value is empty but should have a value", "id", "Id", colouredRow);
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        // Reaching this case means the skip-list test above found
                                        // that nd_percent read cleanly as a decimal on this row.
                                        case "nd_percent":
                                            // Identify fields with lower rule boundaries.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                            {
                                                // The null test guards GetDecimalSafe, and a value
                                                // of zero is excluded from both range checks. For
                                                // example, -100000 and 1000000 each raise a warning,
                                                // while 0 and 500 do not.
                                                if (!ndistRecordsReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal value = ndistRecordsReader.GetDecimalSafe(emptyField.Key);
                                                    // The lower bound is -99999; FieldValueIsLess
                                                    // compares the column at this ordinal against it.
                                                    decimal limit = new decimal(-99999);
                                                    if (value != 0 && ndistRecordsReader.FieldValueIsLess(emptyField.Key, limit))
                                                    {
                                                        // Change colour and log this record.
                                                            HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, String.Format("Field 'ndist.nd_percent' value '{0}' is less than the expected minimum value '-99999' for this field", value), "id", "Id", colouredRow);
                                                        colouredRow = false;
                                                    }
                                                }
                                            }
                                            // Identify fields with greater than upper rule boundaries.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                            {
                                                // This bound check reads the value again on its own,
                                                // so it runs whether or not the lower check logged.
                                                if (!ndistRecordsReader.IsDBNull(emptyField.Key))
                                                {
                                                    decimal value = ndistRecordsReader.GetDecimalSafe(emptyField.Key);
                                                    // The upper bound is 999999, compared by
                                                    // FieldValueIsGreater. Both range checks log
                                                    // warnings only, never errors.
                                                    decimal limit = new decimal(999999);
                                                    if (value != 0 && ndistRecordsReader.FieldValueIsGreater(emptyField.Key, limit))
                                                    {
                                                        // Change colour and log this record.
                                                            HealthCheckerFeedback.LogTableWarning("ndist", ndistRecordsReader, String.Format("Field 'ndist.nd_percent' value '{0}' is greater than the expected maximum value '999999' for this field", value), "id", "Id", colouredRow);
                                                        colouredRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed whether the loop ended normally or by cancellation,
                        // before the duplicates query opens its own reader.
                        ndistRecordsReader.Close();
                        ndistRecordsReader = null;
                    }

                    // This closes the timing opened above, and runs even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndist,Summary,Invalid values");
                }

                // Find duplicates.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesNotAllowed))
                {
                    // The start time is written whenever the rule is on, even if the condition
                    // below skips the query, so the end time always has a partner.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndist,Summary,Duplicates");

                    // Pre-migration runs and tables without id skip the duplicate search.
                    // Cancellation is tested once here, not inside the read loop below.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck
                        && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, together
                        // with its count; unique ids do not appear.
                        OleDbDataReader duplicatesReader = Database.GetDataReader("SELECT id, count(*) FROM ndist GROUP BY id HAVING count(*) > 1", "ndist", "");
                        if (duplicatesReader != null)
                        {
                            int batchCount = 0;
                            while (duplicatesReader.Read())
                            {
                                // batchCount == 0 holds on rows 1, 100001, 200001 and so on, so
                                // the last argument is true only for the first row of each run of
                                // 100,000.
                                HealthCheckerFeedback.LogTableError("ndist", duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCount == 0));
                                batchCount += 1;
                                if (batchCount == 100000) batchCount = 0;
                            }
                            // Closing this reader ends the duplicate scan before the end time is
                            // logged.
                            duplicatesReader.Close();
                            duplicatesReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndist,Summary,Duplicates");
                }
            }

            // Reached on every path, this closes the phase opened at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        
        /// <summary>
        /// This method validates the NEXTID table,
        /// this table keeps track of the largest value for each primary key in each table.
        /// </summary>
        private void ValidateTable_nextid()
        {
            // As with ndist, the phase is opened before the table test so the closing LogPhaseEnd
            // always pairs with it.
            HealthCheckerFeedback.LogPhaseStart("Table nextid", "nextid", "Next ID");

            // A missing nextid table leaves only the phase start and end in the feedback.
            if (Database.DoesTableExist("nextid"))
            {
                // Get all fields names for later use.
                var allFieldNames = Database.GetAllFieldNames("nextid", "");

                // High level: Find invalid decimals.
                var decimalFieldNames = new List<string>();
                // Both id and nextid are probed for unreadable decimals. Only id also appears in
                // the empty-value list, so a failed nextid read affects nothing else on that row.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimals))
                {
                    if (allFieldNames.Contains("id")) decimalFieldNames.Add("id");
                    if (allFieldNames.Contains("nextid")) decimalFieldNames.Add("nextid");
                }

                // Check for invalid dates.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid))
                {
                    // The +1 again allows for the recno column that the scan query puts first.
                    if (allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Establish fields to check for empty values.
                // Key = SQL array index of the record field
                // Value = Field name
                var emptyFields = new List<KeyValuePair<int, string>>();
                {
                    // This table has no range-checked field: the nextid column is not in this
                    // list, so its value is examined only by the decimal probe.
                    if (allFieldNames.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                    if (allFieldNames.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                    
                }

                // The scan runs if any of id, nextid, datecreated, datemodified or state is
                // present, since the empty-value list is filled without any rule check.
                if (decimalFieldNames.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nextid,Summary,Invalid values");

                    // recno becomes column 0 here as well, matching the +1 ordinals stored above.
                    OleDbDataReader nextidRecordsReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nextid", "nextid", "");
                    // A null reader skips the scan, but the end time below is still logged.
                    if (nextidRecordsReader != null)
                    {
                        int batchCount = 0;
                        // colouredRow is cleared by the first issue logged with it and stays false
                        // for the rest of this scan.
                        bool colouredRow = true;
                        int batchNumber = 0;
                        string expression = string.Empty;
                        // Cancellation is checked before each record; on cancel the loop ends and
                        // the reader is still closed.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && nextidRecordsReader.Read())
                        {
                            // Find invalid decimals.
                            List<string> skipThesefields = new List<string>();
                            foreach (string fieldName in decimalFieldNames)
                            {
                                // Converting to text makes the provider materialise the value,
                                // which is where an oversized decimal throws.
                                try
                                {
                                    // Only needed as a work around to bug in Microsoft OleDB provider for FoxPro tables.
                                    expression = nextidRecordsReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix identifies the provider's decimal
                                    // conversion failure. Either branch then puts the field on the
                                    // skip list.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Cannot read value from 'nextid." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", colouredRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Cannot read value from 'nextid." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", colouredRow);
                                    }
                                    
                                    //Flag this field to not be checked for invalid ranges as will fail as well
                                    skipThesefields.Add(fieldName);
                                    // Only log the row once
                                    colouredRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // General failures are logged but not skipped, so the empty
                                    // checks still read the field.
                                    HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Cannot read value from 'nextid." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", colouredRow);
                                    // Only log the row once
                                    colouredRow = false;
                                }
                                // With id and nextid both probed, a batch message appears every
                                // 50,000 rows; with only id, every 100,000.
                                batchCount += 1;
                                if (batchCount == 100000)
                                {
                                    batchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCount = 0;
                                }
                            }

                            // Find invalid dates.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Nulls are excluded before GetDateTime; only years before 1899 go
                                // on to be classified.
                                if (!nextidRecordsReader.IsDBNull(dateField.Key)
                                    && nextidRecordsReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Change colour and log this record.
                                    DateTime dateValue = nextidRecordsReader.GetDateTime(dateField.Key);
                                    // Years before 1753 are errors and years 1753 to 1898 are
                                    // warnings, both logged with true as the last argument.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nextid", nextidRecordsReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // if the state key field value equals 2, logTableWarning
                            bool isStateSQLDeletedRecord = (allFieldNames.Contains("state") && nextidRecordsReader["state"].ToString() == "2");

                            // Find empty fields.
                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                if (!skipThesefields.Contains(emptyField.Value))       //Only check fields that passed decimal checks
                                {
                                    // The cases mirror ndist without an nd_percent case. Each is
                                    // gated by EmptyNotAllowed and skipped when the skip list
                                    // holds the field.
                                    switch (emptyField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // A null id is always flagged, while a zero id is
                                                // flagged only outside pre-migration, because &&
                                                // groups before ||.
                                                if (nextidRecordsReader.IsDBNull(emptyField.Key) || nextidRecordsReader.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("nextid", nextidRecordsReader, "Field 'nextid.id' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Field 'nextid.id' value is empty but should have a value", "id", "Id", colouredRow);
                                                    }
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // Null or VariantBlankDate counts as empty. Rows
                                                // whose state is 2 get a warning instead of an
                                                // error.
                                                if (nextidRecordsReader.IsDBNull(emptyField.Key) || nextidRecordsReader.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("nextid", nextidRecordsReader, "Field 'nextid.datecreated' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Field 'nextid.datecreated' value is empty but should have a value", "id", "Id", colouredRow);
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // Same emptiness rule as datecreated, applied to
                                                // datemodified.
                                                if (nextidRecordsReader.IsDBNull(emptyField.Key) || nextidRecordsReader.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("nextid", nextidRecordsReader, "Field 'nextid.datemodified' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Field 'nextid.datemodified' value is empty but should have a value", "id", "Id", colouredRow);
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed))
                                            {
                                                // Zero or null counts as empty. Such a row cannot
                                                // have state "2", so this logs an error.
                                                if (nextidRecordsReader.IsDBNull(emptyField.Key) || nextidRecordsReader.GetInt16Safe(emptyField.Key) == 0)
                                                {
                                                    // if this record had an state field with a value 2, then log this issue as a warning only
                                                    if (isStateSQLDeletedRecord == true)
                                                        HealthCheckerFeedback.LogTableWarning("nextid", nextidRecordsReader, "Field 'nextid.state' value is empty but should have a value", "id", "Id", colouredRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nextid", nextidRecordsReader, "Field 'nextid.state' value is empty but should have a value", "id", "Id", colouredRow);
                                                    colouredRow = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing here releases the scan reader before the duplicate query runs.
                        nextidRecordsReader.Close();
                        nextidRecordsReader = null;
                    }

                    // Written even when the reader was null, which keeps the timing entries
                    // paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nextid,Summary,Invalid values");
                }

                // Find duplicates.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesNotAllowed))
                {
                    // Logged whenever the duplicates rule is on, regardless of whether the query
                    // below actually runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nextid,Summary,Duplicates");

                    // Duplicate ids are not searched during a pre-migration check or when id is
                    // missing; cancellation is tested only at this point.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck
                        && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id and keeping groups with count(*) > 1 returns one row per
                        // repeated id value.
                        OleDbDataReader duplicatesReader = Database.GetDataReader("SELECT id, count(*) FROM nextid GROUP BY id HAVING count(*) > 1", "nextid", "");
                        if (duplicatesReader != null)
                        {
                            int batchCount = 0;
                            while (duplicatesReader.Read())
                            {
                                // The last argument is true for rows 1, 100001, 200001 and so on,
                                // and false otherwise.
                                HealthCheckerFeedback.LogTableError("nextid", duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCount == 0));
                                batchCount += 1;
                                if (batchCount == 100000) batchCount = 0;
                            }
                            // The duplicates reader is closed once all repeated ids have been
                            // reported.
                            duplicatesReader.Close();
                            duplicatesReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nextid,Summary,Duplicates");
                }
            }

            // Runs on every path, matching the LogPhaseStart at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
