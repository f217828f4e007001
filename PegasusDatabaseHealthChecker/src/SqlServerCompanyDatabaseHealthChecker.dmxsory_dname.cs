/*
 * Validates two SQL Server tables, dmxsory and dname, by scanning their rows for unreadable
 * values, out-of-range dates, empty id, date and state fields and, for dname, an out-of-range
 * check1 decimal, then querying for repeated id values. Each method opens a feedback phase, checks
 * the table exists, reads its column names once and builds lists of name and ordinal pairs that
 * the per-row loop then walks, so those lists must be built before the reader is opened. Findings
 * go to HealthCheckerFeedback as errors or warnings, and a FirstError flag local to each method
 * tells the logger which report is the first for that table. A cancellation flag on the feedback
 * result stops the row scan and skips the duplicate query, and the phase is closed at the end
 * whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class is the implementation of the SqlServerCompanyDatabaseHealthChecker
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// This function is used to check the dmxsory Table
        /// </summary>
        private void ValidateTable_dmxsory()
        {
            // Opens the feedback phase that LogPhaseEnd at the bottom of the method closes; it is
            // started before the existence test, so a missing table still gets a phase that is
            // opened and closed with nothing logged by this method.
            HealthCheckerFeedback.LogPhaseStart("Table dmxsory", "dmxsory", "Helpdesk Accessories");

            // When the table is absent every check is skipped and control falls straight through
            // to LogPhaseEnd.
            if (Database.DoesTableExist("dmxsory"))
            {
                //Get list of all fields in database
                string[] DatabaseFieldNames = Database.GetAllFieldNames("dmxsory","");

                //Required fields
                List<string> RequiredFields = new List<string>();
                // Required fields are read by name on every row to surface values the provider
                // cannot convert; the list is filled only when the RequiredField rule is on and
                // the column exists, so with the rule off nothing is read in that step.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) == true && DatabaseFieldNames.Contains("id") == true)
                    RequiredFields.Add("id");

                //Date fields
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                // Date columns are stored with their position in DatabaseFieldNames, and that
                // position is later used as a reader ordinal; this relies on GetAllFieldNames
                // listing columns in the same order as SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) == true && DatabaseFieldNames.Contains("datecreated") == true)
                    DateFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                // Both date columns share one rule, so they are either both checked or neither is.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) == true && DatabaseFieldNames.Contains("datemodified") == true)
                    DateFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                //Zero fields
                List<KeyValuePair<int, string>> NonZeroFields = new List<KeyValuePair<int, string>>();
                // Unlike the other two lists, this one is filled without consulting DoCheckRule;
                // the NonZeroFields rule is tested per row inside the switch instead, so the scan
                // below runs whenever any of these columns exists, even with every rule switched
                // off.
                if (DatabaseFieldNames.Contains("id") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("id"), "id"));
                if (DatabaseFieldNames.Contains("datecreated") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DatabaseFieldNames.Contains("datemodified") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is listed both for its own emptiness test and because its value decides
                // warning or error for the other fields.
                if (DatabaseFieldNames.Contains("state") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("state"), "state"));

                //If no rules need to be checked the exit
                if (RequiredFields.Count > 0 || DateFields.Count > 0 || NonZeroFields.Count > 0)
                {
                    // The timing key started here is matched by the LogEndTime call after the
                    // scan, which runs even when the reader is null or the scan is cancelled.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmxsory,Summary,Invalid values");

                    // SELECT * is needed because the ordinals stored above index into the full
                    // column list; a null reader skips the scan but not the end-time log.
                    SqlDataReader Reader = Database.GetDataReader("SELECT * FROM [dmxsory]", "dmxsory", "");
                    if (Reader != null)
                    {
                        // LongCount numbers the progress batches, each batch being 100000 counts
                        // of Count.
                        int LongCount = 0;
                        // FirstError stays true until the first report from the scan and is passed
                        // to the logger so it can treat that report as the table's first; the date
                        // reports do not use it and always pass true.
                        bool FirstError = true;
                        int Count = 0;
                        // TempValue only receives the required-field read; the read itself, not
                        // the stored string, is the check.
                        string TempValue = string.Empty;

                        // Cancellation is tested before each row is fetched, so a cancel lets the
                        // current row finish all its checks before the loop ends.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && Reader.Read() == true)
                        {
                            //Data reader exceptions
                            List<string> ExceptionFields = new List<string>();

                            //Required fields
                            foreach (var RequiredField in RequiredFields)
                            {
                                // Reading through the indexer makes the provider convert the
                                // stored value, which is where an oversized decimal surfaces as an
                                // InvalidOperationException.
                                try
                                {
                                    TempValue = Reader[RequiredField].ToString();
                                }
                                catch (InvalidOperationException E)
                                {
                                    //Check for Decimal value error
                                    if (E.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        // The provider's decimal message is recognised by its
                                        // leading text and replaced with a plainer explanation;
                                        // any other InvalidOperationException is reported with its
                                        // own message.
                                        HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Cannot read value from 'dmxsory." + RequiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstError);
                                    }
                                    else
                                        HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Cannot read value from 'dmxsory." + RequiredField + "'. Reason: " + E.Message + ".", "id", "Id", FirstError);

                                    //Add to the exception fields list
                                    ExceptionFields.Add(RequiredField);

                                    //Clear Error flag
                                    FirstError = false;
                                }
                                catch (Exception E)
                                {
                                    // Other exceptions are reported the same way, but the field is
                                    // not added to ExceptionFields, so its non-zero test still
                                    // runs later on this row.
                                    HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Cannot read value from 'dmxsory." + RequiredField + "'. Reason: " + E.Message + ".", "id", "Id", FirstError);

                                    //Clear Error flag
                                    FirstError = false;
                                }

                                // Count advances once per required field read, not once per row;
                                // with only id required, 100000 rows produce one batch message.
                                Count++;
                                if (Count == 100000)
                                {
                                    LongCount++;

                                    // For example, after 200000 counts LongCount is 2 and the
                                    // message ends in 'batch 2'.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", LongCount));

                                    Count = 0;
                                }
                            }

                            //Loop through the date fields
                            foreach (var DateField in DateFields)
                            {
                                // Null dates are skipped here; a null is picked up instead by the
                                // datecreated and datemodified cases of the non-zero checks.
                                if (Reader.IsDBNull(DateField.Key) == false)
                                {
                                    // Only dates before 1899 go further; for example 12/03/1850
                                    // becomes a warning, 01/06/1700 an error, and any date in 1899
                                    // or later passes silently.
                                    if (Reader.GetDateTime(DateField.Key).Year < 1899)
                                    {
                                        //Get date
                                        DateTime TempDate = Reader.GetDateTime(DateField.Key);

                                        // 1753 is the earliest year the SQL Server datetime type
                                        // accepts, so earlier dates are errors while years 1753 to
                                        // 1898 are only flagged as suspect.
                                        if (TempDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Invalid date '" + TempDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmxsory", Reader, "Suspect date '" + TempDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //Records with state 2 are reported as warnings rather than errors
                            bool PurchaseOnAccount = false;
                            // The comparison is on the text form, so a state of 2 matches whatever
                            // numeric type the column has; a null state gives an empty string and
                            // the row is treated as normal.
                            if (DatabaseFieldNames.Contains("state") == true && Reader["state"].ToString() == "2")
                                PurchaseOnAccount = true;

                            //Loop through all non zero fields
                            foreach (var NonZeroField in NonZeroFields)
                            {
                                //Exclude Data reader exceptions
                                if (ExceptionFields.Contains(NonZeroField.Value) == false)
                                {
                                    //Check module requires this field
                                    switch (NonZeroField.Value)
                                    {
                                        // Each case re-tests its rule on every row, so a rule
                                        // switched off skips the case while the column still sits
                                        // in the list.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                // A null id is always reported, but a zero id only
                                                // outside a pre-migration check; for example during
                                                // pre-migration id 0 passes while a null id is still
                                                // logged.
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || (Reader.GetInt32Safe(NonZeroField.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    // State 2 only downgrades the report to a warning;
                                                    // the message text is the same either way.
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmxsory", Reader, "Field 'dmxsory.id' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Field 'dmxsory.id' value is empty but should have a value", "id", "Id", FirstError);

                                                    // Clearing the flag after any report means later
                                                    // reports on this or following rows are not marked
                                                    // first.
                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                // A date equal to VariantBlankDate counts as empty
                                                // in the same way as a null.
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || Reader.GetDateTime(NonZeroField.Key) == VariantBlankDate)
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmxsory", Reader, "Field 'dmxsory.datecreated' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Field 'dmxsory.datecreated' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                // Same emptiness test as datecreated, applied to the
                                                // modification date.
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || Reader.GetDateTime(NonZeroField.Key) == VariantBlankDate)
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmxsory", Reader, "Field 'dmxsory.datemodified' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Field 'dmxsory.datemodified' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                // State is read as a 16-bit value through
                                                // GetInt16Safe; a null or zero state can never also
                                                // be state 2, so it always ends up as an error
                                                // rather than a warning.
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || Reader.GetInt16Safe(NonZeroField.Key) == 0)
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmxsory", Reader, "Field 'dmxsory.state' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Field 'dmxsory.state' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop whether it ran out of rows or was
                        // stopped by cancellation.
                        Reader.Close();
                        Reader = null;
                    }

                    // Ends the timing opened before the scan; it runs even when the reader could
                    // not be obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmxsory,Summary,Invalid values");
                }

                // The duplicate check does not depend on the scan above and runs even when none of
                // the scanned columns exist.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmxsory,Summary,Duplicates");

                    //Checking for duplicates
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && DatabaseFieldNames.Contains("id") == true)
                    {
                        // Reached only when not cancelled, not a pre-migration check and the table
                        // has an id column; the start and end times around it are logged
                        // regardless.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The server groups by id and returns one row per id that occurs more than
                        // once, so each repeated value is reported once however many copies exist;
                        // for example three rows with id 42 yield a single report for 42.
                        SqlDataReader Reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmxsory] GROUP BY [id] HAVING count(*) > 1", "dmxsory", "");
                        if (Reader != null)
                        {
                            int Count = 0;
                            while (Reader.Read() == true)
                            {
                                // Count == 0 marks the first duplicate as first; because Count
                                // resets at 100000, the 100001st, 200001st and later such
                                // duplicates are marked first again.
                                HealthCheckerFeedback.LogTableError("dmxsory", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", Count == 0);

                                Count++;
                                if (Count == 100000)
                                    Count = 0;
                            }

                            Reader.Close();
                            Reader = null;
                        }
                    }

                    // Ends the duplicate timing, including when the check itself was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmxsory,Summary,Duplicates");
                }


            }

            // Closes the phase opened at the top, for present and missing tables alike.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// This function is used to check the dname Table
        /// </summary>
        private void ValidateTable_dname()
        {
            // Runs the same phases and checks as the dmxsory method, with check1 added as both a
            // required field and a range-checked decimal.
            HealthCheckerFeedback.LogPhaseStart("Table dname", "dname", "Individuals");

            if (Database.DoesTableExist("dname"))
            {
                //Get list of all fields in database
                string[] DatabaseFieldNames = Database.GetAllFieldNames("dname","");

                //Required fields
                List<string> RequiredFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) == true && DatabaseFieldNames.Contains("id") == true)
                    RequiredFields.Add("id");
                // check1 is read on every row so that a decimal too large for the provider is
                // reported first; such a row then skips the range checks because check1 lands in
                // ExceptionFields.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) == true && DatabaseFieldNames.Contains("check1") == true)
                    RequiredFields.Add("check1");

                //Date fields
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) == true && DatabaseFieldNames.Contains("datecreated") == true)
                    DateFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) == true && DatabaseFieldNames.Contains("datemodified") == true)
                    DateFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                //Zero fields
                List<KeyValuePair<int, string>> NonZeroFields = new List<KeyValuePair<int, string>>();
                if (DatabaseFieldNames.Contains("id") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("id"), "id"));
                if (DatabaseFieldNames.Contains("datecreated") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DatabaseFieldNames.Contains("datemodified") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DatabaseFieldNames.Contains("state") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("state"), "state"));
                // check1 is in this list only so that its switch case runs; the checks in that
                // case are ranges, not emptiness.
                if (DatabaseFieldNames.Contains("check1") == true)
                    NonZeroFields.Add(new KeyValuePair<int, string>(DatabaseFieldNames.GetArrayIndex("check1"), "check1"));

                //If no rules need to be checked the exit
                if (RequiredFields.Count > 0 || DateFields.Count > 0 || NonZeroFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dname,Summary,Invalid values");

                    // The ordinals for id, dates, state and check1 all index into this SELECT *
                    // result.
                    SqlDataReader Reader = Database.GetDataReader("SELECT * FROM [dname]", "dname", "");
                    if (Reader != null)
                    {
                        int LongCount = 0;
                        bool FirstError = true;
                        int Count = 0;
                        string TempValue = string.Empty;

                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && Reader.Read() == true)
                        {
                            //Data reader exceptions
                            List<string> ExceptionFields = new List<string>();

                            //Required fields
                            foreach (var RequiredField in RequiredFields)
                            {
                                try
                                {
                                    // With both id and check1 required, each row makes two reads
                                    // and advances Count twice.
                                    TempValue = Reader[RequiredField].ToString();
                                }
                                catch (InvalidOperationException E)
                                {
                                    //Check for Decimal value error
                                    if (E.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        HealthCheckerFeedback.LogTableError("dname", Reader, "Cannot read value from 'dname." + RequiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstError);
                                    }
                                    else
                                        HealthCheckerFeedback.LogTableError("dname", Reader, "Cannot read value from 'dname." + RequiredField + "'. Reason: " + E.Message + ".", "id", "Id", FirstError);

                                    //Add to the exception fields list
                                    ExceptionFields.Add(RequiredField);

                                    //Clear Error flag
                                    FirstError = false;
                                }
                                catch (Exception E)
                                {
                                    HealthCheckerFeedback.LogTableError("dname", Reader, "Cannot read value from 'dname." + RequiredField + "'. Reason: " + E.Message + ".", "id", "Id", FirstError);

                                    //Clear Error flag
                                    FirstError = false;
                                }

                                Count++;
                                // With two required fields the batch message therefore arrives
                                // every 50000 rows rather than every 100000.
                                if (Count == 100000)
                                {
                                    LongCount++;

                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", LongCount));

                                    Count = 0;
                                }
                            }

                            //Loop through the date fields
                            foreach (var DateField in DateFields)
                            {
                                if (Reader.IsDBNull(DateField.Key) == false)
                                {
                                    if (Reader.GetDateTime(DateField.Key).Year < 1899)
                                    {
                                        //Get date
                                        DateTime TempDate = Reader.GetDateTime(DateField.Key);

                                        // Date errors and warnings here use the same 1753 and 1899
                                        // thresholds as for dmxsory.
                                        if (TempDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dname", Reader, "Invalid date '" + TempDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dname", Reader, "Suspect date '" + TempDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //Records with state 2 are reported as warnings rather than errors
                            bool PurchaseOnAccount = false;
                            // The state 2 downgrade applies to the id, date and state reports
                            // below but not to the check1 range errors, which are always logged as
                            // errors.
                            if (DatabaseFieldNames.Contains("state") == true && Reader["state"].ToString() == "2")
                                PurchaseOnAccount = true;

                            //Loop through all non zero fields
                            foreach (var NonZeroField in NonZeroFields)
                            {
                                //Exclude Data reader exceptions
                                if (ExceptionFields.Contains(NonZeroField.Value) == false)
                                {
                                    //Check module requires this field
                                    switch (NonZeroField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || (Reader.GetInt32Safe(NonZeroField.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dname", Reader, "Field 'dname.id' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dname", Reader, "Field 'dname.id' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || Reader.GetDateTime(NonZeroField.Key) == VariantBlankDate)
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dname", Reader, "Field 'dname.datecreated' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dname", Reader, "Field 'dname.datecreated' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || Reader.GetDateTime(NonZeroField.Key) == VariantBlankDate)
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dname", Reader, "Field 'dname.datemodified' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dname", Reader, "Field 'dname.datemodified' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonZeroFields) == true)
                                            {
                                                if (Reader.IsDBNull(NonZeroField.Key) == true || Reader.GetInt16Safe(NonZeroField.Key) == 0)
                                                {
                                                    if (PurchaseOnAccount == true)
                                                        HealthCheckerFeedback.LogTableWarning("dname", Reader, "Field 'dname.state' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dname", Reader, "Field 'dname.state' value is empty but should have a value", "id", "Id", FirstError);

                                                    FirstError = false;
                                                }
                                            }
                                            break;

                                        case "check1":
                                            // The minimum and maximum tests are gated by separate
                                            // rules, so either can run alone, and each reads the
                                            // value for itself.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMinimumValue) == true)
                                            {
                                                // A null check1 is not reported by either range
                                                // test.
                                                if (Reader.IsDBNull(NonZeroField.Key) == false)
                                                {
                                                    //Get decimal value
                                                    decimal TempDecimal = Reader.GetDecimalSafe(NonZeroField.Key);

                                                    //Range check
                                                    decimal Minimumvalue = new decimal(-9999);
                                                    // Zero is exempt from the range test, and the
                                                    // comparison is made by FieldValueIsLess on the
                                                    // column rather than on TempDecimal; for example
                                                    // -12000 is logged as below the minimum, while 0 is
                                                    // skipped.
                                                    if (TempDecimal != 0 && Reader.FieldValueIsLess(NonZeroField.Key, Minimumvalue) == true)
                                                    {
                                                        // The message shows the value obtained through
                                                        // GetDecimalSafe, so a stored -12000 appears as
                                                        // value '-12000'.
                                                        HealthCheckerFeedback.LogTableError("dname", Reader, string.Format("Field 'dname.check1' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", TempDecimal), "id", "Id", FirstError);

                                                        FirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMaximumValue) == true)
                                            {
                                                if (Reader.IsDBNull(NonZeroField.Key) == false)
                                                {
                                                    //Get decimal value
                                                    decimal TempDecimal = Reader.GetDecimalSafe(NonZeroField.Key);

                                                    //Range check
                                                    decimal Maximumvalue = new decimal(99999);
                                                    // For example a stored 150000 exceeds 99999 and is
                                                    // logged, while 0 is exempt as in the minimum test.
                                                    if (TempDecimal != 0 && Reader.FieldValueIsGreater(NonZeroField.Key, Maximumvalue) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dname", Reader, string.Format("Field 'dname.check1' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", TempDecimal), "id", "Id", FirstError);

                                                        FirstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                        }

                        // Closes the scan reader; the duplicate query below obtains a reader of
                        // its own.
                        Reader.Close();
                        Reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dname,Summary,Invalid values");
                }

                // As for dmxsory, this check is governed only by the Duplicates rule, the cancel
                // flag, the pre-migration setting and the presence of id.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dname,Summary,Duplicates");

                    //Checking for duplicates
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && DatabaseFieldNames.Contains("id") == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only id is tested for repeats; check1 and the other columns may repeat
                        // freely.
                        SqlDataReader Reader = Database.GetDataReader("SELECT [id], count(*) FROM [dname] GROUP BY [id] HAVING count(*) > 1", "dname", "");
                        if (Reader != null)
                        {
                            int Count = 0;
                            while (Reader.Read() == true)
                            {
                                // First-report marking follows the same Count == 0 pattern as in
                                // the dmxsory method.
                                HealthCheckerFeedback.LogTableError("dname", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", Count == 0);

                                Count++;
                                if (Count == 100000)
                                    Count = 0;
                            }

                            Reader.Close();
                            Reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dname,Summary,Duplicates");
                }
            }

            // Ends the dname phase whether or not the table was found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
