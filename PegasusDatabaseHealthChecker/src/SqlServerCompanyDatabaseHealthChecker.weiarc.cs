/*
 * Checks the rows of the weiarc table on SQL Server as one phase of a database health check, and
 * reports every finding through HealthCheckerFeedback as a table error or warning. It first reads
 * the table's column names and builds lists of columns to test, based on which columns exist and
 * which rules DoCheckRule enables. A single forward pass over SELECT * then tests integer reads,
 * old dates, blank mandatory values and numeric ranges on each row, and stops between rows if the
 * run is cancelled. Two more queries look for repeated id values and for rows with no matching
 * parent in wenarc. Timing markers and phase start and end calls bracket each stage.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Findings are logged, not returned. The stages run in a fixed order: invalid values, then
        /// duplicates, then orphans. After a cancelled first pass, the later two stages are still
        /// reached, but their own ProcessCancelled tests stop them from running a query. If the
        /// table does not exist, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_weiarc()
        {
            // Opens the phase that LogPhaseEnd closes at the bottom of the method. That closing
            // call sits outside the table-exists test, so the phase is closed whether or not any
            // check runs.
            HealthCheckerFeedback.LogPhaseStart("Table weiarc", "weiarc", "EE NI Archive");

            // Every check below depends on this test. A missing table produces no errors or
            // warnings, only the empty phase.
            if (Database.DoesTableExist("weiarc"))
            {
                // Get all the field names for this table
                string[] allFields = Database.GetAllFieldNames("weiarc");
                
                // Holds the names of columns that are read through the reader's name indexer
                // purely to see whether the provider can convert them. It can contain id and the
                // fourteen wia_ columns, so it has at most fifteen entries. A column is added only
                // when the IntegerValues rule is on and the column exists in allFields.
                List<string> integerFieldsToCheck = new List<string>();

                // Get integer fields that need validating
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("id"))
                    integerFieldsToCheck.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cnier"))
                    integerFieldsToCheck.Add("wia_cnier");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cnier_rev"))
                    integerFieldsToCheck.Add("wia_cnier_rev");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cniee"))
                    integerFieldsToCheck.Add("wia_cniee");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cniee_rev"))
                    integerFieldsToCheck.Add("wia_cniee_rev");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cniern"))
                    integerFieldsToCheck.Add("wia_cniern");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cniern_rev"))
                    integerFieldsToCheck.Add("wia_cniern_rev");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_clee"))
                    integerFieldsToCheck.Add("wia_clee");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_clee_rev"))
                    integerFieldsToCheck.Add("wia_clee_rev");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_ceee"))
                    integerFieldsToCheck.Add("wia_ceee");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_ceee_rev"))
                    integerFieldsToCheck.Add("wia_ceee_rev");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cuee"))
                    integerFieldsToCheck.Add("wia_cuee");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_cuee_rev"))
                    integerFieldsToCheck.Add("wia_cuee_rev");

                // The two period columns join the same integer-read list as the wider numeric
                // columns. Their narrower range limits are applied later, in the switch, not here.
                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_pperiod"))
                    integerFieldsToCheck.Add("wia_pperiod");

                if (DoCheckRule(HealthCheckerRuleTypes.IntegerValues) && allFields.Contains("wia_pperiod_rev"))
                    integerFieldsToCheck.Add("wia_pperiod_rev");

                // Get datetime fields that need validating
                List<KeyValuePair<int, string>> dateTimeFieldsToCheck = new List<KeyValuePair<int, string>>();

                // Each entry pairs a position in allFields with the column name. The position is
                // later used as the reader's column ordinal for IsDBNull and GetDateTime, so the
                // order of names from GetAllFieldNames has to match the column order that SELECT *
                // returns. If the two orders differ, a different column would be read.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("datecreated"))
                    dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("datemodified"))
                    dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

                // The sq_ date columns go through the old-date test only. They get no blank-value
                // check, because they are not added to fieldsToRetrieve.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("sq_crdate"))
                    dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate"), "sq_crdate"));

                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("sq_amdate"))
                    dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Get all fields that we need to get values from
                List<KeyValuePair<int, string>> fieldsToRetrieve = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, this list is not gated by any rule. Every rule test
                // happens inside the switch cases instead. Up to eighteen columns can be added,
                // and the order in which they are added is the order in which they are checked on
                // each row.
                if (allFields.Contains("id"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));

                if (allFields.Contains("datecreated"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));

                if (allFields.Contains("datemodified"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

                // state gets its own blank check in the switch. Its text value also decides, for
                // each row, whether blank-value findings are downgraded to warnings.
                if (allFields.Contains("state"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));

                if (allFields.Contains("wia_cnier"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cnier"), "wia_cnier"));

                if (allFields.Contains("wia_cnier_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cnier_rev"), "wia_cnier_rev"));

                if (allFields.Contains("wia_cniee"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cniee"), "wia_cniee"));

                if (allFields.Contains("wia_cniee_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cniee_rev"), "wia_cniee_rev"));

                if (allFields.Contains("wia_cniern"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cniern"), "wia_cniern"));

                if (allFields.Contains("wia_cniern_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cniern_rev"), "wia_cniern_rev"));

                if (allFields.Contains("wia_clee"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_clee"), "wia_clee"));

                if (allFields.Contains("wia_clee_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_clee_rev"), "wia_clee_rev"));

                if (allFields.Contains("wia_ceee"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_ceee"), "wia_ceee"));

                if (allFields.Contains("wia_ceee_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_ceee_rev"), "wia_ceee_rev"));

                if (allFields.Contains("wia_cuee"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cuee"), "wia_cuee"));

                if (allFields.Contains("wia_cuee_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_cuee_rev"), "wia_cuee_rev"));

                // The period pair is checked against -9 to 99 and reported as errors. The other
                // twelve wia_ columns use a much wider range and are reported as warnings.
                if (allFields.Contains("wia_pperiod"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_pperiod"), "wia_pperiod"));

                if (allFields.Contains("wia_pperiod_rev"))
                    fieldsToRetrieve.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wia_pperiod_rev"), "wia_pperiod_rev"));



                // If we have fields to check then do it
                if (integerFieldsToCheck.Count > 0 || dateTimeFieldsToCheck.Count > 0 || fieldsToRetrieve.Count > 0)
                {
                    // The surrounding test passes whenever any of the three lists has an entry.
                    // fieldsToRetrieve has no rule gate, so the row pass runs whenever one of its
                    // eighteen columns exists, even with every value rule switched off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime call that follows the row pass.
                    // That call runs even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.weiarc,Summary,Invalid values");

                    // SELECT * is used so that reader ordinals line up with positions in
                    // allFields, which the ordinal-based date and switch checks rely on. The
                    // reader is read forward once, and every check on a row happens before the
                    // next row is fetched.
                    SqlDataReader oDataReader = Database.GetDataReader("SELECT * FROM [weiarc]", "weiarc");

                    // A null reader skips the whole row pass without logging an error. The
                    // end-time marker is still written afterwards.
                    if (oDataReader != null)
                    {
                        // Progress counter for the row pass. When it reaches 100,000, the code
                        // logs a batch message and resets the counter to zero.
                        int numRecords = 0;
                        // Stays true until the integer-read or switch checks log their first
                        // finding, and is passed to each of those log calls. It is then false for
                        // the rest of the pass, across all later rows. The date checks pass a
                        // literal true instead.
                        bool firstEntry = true;
                        // Counts how many 100,000 steps have been reached, and numbers the batch
                        // progress messages 1, 2, 3 and so on.
                        int batchIndex = 0;

                        // The while condition that follows tests ProcessCancelled before calling
                        // Read. A cancel therefore takes effect between rows: the current row
                        // finishes all its checks, no further rows are fetched, and the reader is
                        // still closed afterwards.
                        string fieldValue = string.Empty;

                        // Go through all the records
                        while (HealthCheckerFeedback.Result.ProcessCancelled ? false : oDataReader.Read())
                        {
                            // Created fresh for each row. A column that cannot be read on one row
                            // is skipped by the switch on that row only, and is checked normally
                            // on the next row.
                            List<string> fieldsBad = new List<string>();

                            // Now check the records for any invalid values
                            foreach (string integerField in integerFieldsToCheck)
                            {
                                try
                                {
                                    // The read and the string conversion are the check itself.
                                    // Reading the value is what raises an exception when the
                                    // stored value cannot be converted.
                                    fieldValue = oDataReader[integerField].ToString();
                                }
                                catch (System.InvalidOperationException iex)
                                {
                                    // The exception message is matched as a prefix to pick out one
                                    // specific kind of InvalidOperationException. That case gets
                                    // the explanation that the stored value is too large; any
                                    // other message is reported with the exception's own text.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Cannot read value from '{0}.{1}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "weiarc", integerField), "id", "Unique ID", firstEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "weiarc", integerField, iex.Message), "id", "Unique ID", firstEntry);

                                    // Recording the column here makes the switch below skip it for
                                    // this row. That stops a second exception from the range
                                    // checks, which read the same value again.
                                    fieldsBad.Add(integerField);
                                    firstEntry = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is logged with its message, and the
                                    // loop carries on with the next integer column. Only the
                                    // InvalidOperationException branch adds the column to
                                    // fieldsBad.
                                    HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "weiarc", integerField, ex.Message), "id", "Unique ID", firstEntry);
                                    firstEntry = false;
                                }

                                // The counter is advanced inside the integer-column loop, so it
                                // only moves when at least one integer column is being checked.
                                numRecords++;

                                // Reset counter to avoid overflow. Every 100,000 records give a message that we are still active
                                if (numRecords == 100000)
                                {
                                    // batchIndex is never reset, so the batch numbers keep rising
                                    // through the whole pass.
                                    batchIndex++;

                                    // Gives feedback that a long pass is still running; it reports
                                    // no data finding.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchIndex));

                                    // Setting the counter back to zero is what makes the next
                                    // batch message appear after another 100,000 increments.
                                    numRecords = 0;
                                }
                            }

                            // Now check the records for any invalid values
                            foreach (KeyValuePair<int, string> dateTimeField in dateTimeFieldsToCheck)
                            {
                                // IsDBNull is tested first, and && short-circuits, so GetDateTime
                                // is never called on a NULL. On a SqlDataReader that call would
                                // throw. A value is examined further only if its year is below
                                // 1899: 1600 and 1850 qualify, while 1899 and later are ignored.
                                if (!(oDataReader.IsDBNull(dateTimeField.Key)) && oDataReader.GetDateTime(dateTimeField.Key).Year < 1899)
                                {
                                    // Reads the value again for the message and the sub-range
                                    // test. It is not null at this point, because of the test
                                    // above.
                                    DateTime dt = oDataReader.GetDateTime(dateTimeField.Key);

                                    // Splits the years below 1899 into two bands. A year below
                                    // 1753, such as 1600, is an error, matching the message's
                                    // lower limit of 01/01/1753. A year from 1753 to 1898, such as
                                    // 1850, only gets a suspect-date warning.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", dt.ToString("dd/MM/yyyy"), dateTimeField.Value), "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", dt.ToString("dd/MM/yyyy"), dateTimeField.Value), "id", "Unique ID", true);
                                }
                            }
                            
                            //Check if state is 2, which is a partially saved record
                            bool partiallySaved = allFields.Contains("state") && oDataReader["state"].ToString() == "2";

                            // Now check the records for any invalid values
                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToRetrieve)
                            {
                                // Field could not be read - no need to check again
                                if (fieldsBad.Contains(fieldToCheck.Value))
                                    continue;

                                // Dispatches on the column name. Each case applies its own rules,
                                // so a disabled rule skips only that part. Earlier on this row,
                                // partiallySaved was set true when the table has a state column
                                // and that column's text is "2". Without a state column it is
                                // false, and the blank checks report errors.
                                switch (fieldToCheck.Value)
                                {
                                    // The id blank check needs the BlankMandatoryValues rule. A
                                    // NULL id is always treated as empty. A zero id is treated as
                                    // empty only when this is not a pre-migration check; during a
                                    // pre-migration check, an id of 0 passes.
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankMandatoryValues))
                                        {
                                            // Check if field is empty but cannot be
                                            if (oDataReader.IsDBNull(fieldToCheck.Key) || (oDataReader.GetInt32Safe(fieldToCheck.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                // On a partially saved row (state text "2"), a
                                                // missing mandatory value is logged as a warning
                                                // instead of an error. Apart from the level, the
                                                // message and key columns are the same in both
                                                // branches.
                                                if (partiallySaved)
                                                    HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, "Field 'weiarc.id' value is empty but should have a value", "id", "Unique ID", firstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("weiarc", oDataReader, "Field 'weiarc.id' value is empty but should have a value", "id", "Unique ID", firstEntry);

                                                firstEntry = false;
                                            }
                                        }

                                        break;

                                    // datecreated counts as empty when it is NULL or equal to
                                    // VariantBlankDate. Because || short-circuits, GetDateTime is
                                    // only called after IsDBNull has returned false.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankMandatoryValues))
                                        {
                                            // Check if field is empty but cannot be
                                            if (oDataReader.IsDBNull(fieldToCheck.Key) || oDataReader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                            {
                                                if (partiallySaved)
                                                    HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, "Field 'weiarc.datecreated' value is empty but should have a value", "id", "Unique ID", firstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("weiarc", oDataReader, "Field 'weiarc.datecreated' value is empty but should have a value", "id", "Unique ID", firstEntry);

                                                firstEntry = false;
                                            }
                                        }

                                        break;

                                    // Same blank test as datecreated: NULL or VariantBlankDate,
                                    // downgraded to a warning on partially saved rows.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankMandatoryValues))
                                        {
                                            // Check if field is empty but cannot be
                                            if (oDataReader.IsDBNull(fieldToCheck.Key) || oDataReader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                            {
                                                if (partiallySaved)
                                                    HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, "Field 'weiarc.datemodified' value is empty but should have a value", "id", "Unique ID", firstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("weiarc", oDataReader, "Field 'weiarc.datemodified' value is empty but should have a value", "id", "Unique ID", firstEntry);
                                                    
                                                firstEntry = false;
                                            }
                                        }

                                        break;

                                    // state counts as empty when it is NULL or reads as 0 through
                                    // GetInt16Safe. partiallySaved needs the text "2", so a NULL
                                    // or zero state always takes the error branch here.
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankMandatoryValues))
                                        {
                                            // Check if field is empty but cannot be
                                            if (oDataReader.IsDBNull(fieldToCheck.Key) || oDataReader.GetInt16Safe(fieldToCheck.Key) == 0)
                                            {
                                                if (partiallySaved)
                                                    HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, "Field 'weiarc.state' value is empty but should have a value", "id", "Unique ID", firstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("weiarc", oDataReader, "Field 'weiarc.state' value is empty but should have a value", "id", "Unique ID", firstEntry);
                                                
                                                firstEntry = false;
                                            }
                                        }

                                        break;

                                    // The low and high tests depend on separate rules, and each
                                    // reads the value again. Values between -999999999 and
                                    // 9999999999 pass; for example, -1000000000 gives a low
                                    // warning and 10000000000 gives a high warning. Zero is
                                    // skipped before either comparison, and NULL is never tested.
                                    case "wia_cnier":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                // The value read here is used only for the zero test
                                                // and for the message text. The comparison itself is
                                                // made by FieldValueIsLess, which is given the
                                                // column ordinal and the bound.
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                // Lower bound for this column, shared by the other
                                                // eleven wia_ columns outside the period pair.
                                                decimal v1 = -999999999m;

                                                // Zero is excluded before the comparison, so a zero
                                                // value never produces a range finding for this
                                                // column.
                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        // The bound in the message is a literal string, not
                                                        // v1. Changing the bound means changing the text as
                                                        // well, or the report will show a limit that differs
                                                        // from the one tested.
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cnier' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        // Runs independently of the low test above, so one value
                                        // can be tested against both bounds when both rules are
                                        // on.
                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                // Upper bound for this column. It is ten nines, one
                                                // more digit than the lower bound's nine nines.
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        // Like the low case, this is logged as a warning and
                                                        // clears firstEntry. The maximum in the text is the
                                                        // literal "9999999999".
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cnier' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // The _rev column uses the same bounds, zero skip and warning
                                    // level as wia_cnier. Only the column name in the message
                                    // differs.
                                    case "wia_cnier_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cnier_rev' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cnier_rev' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // wia_cniee follows the wia_cnier pattern: range -999999999 to
                                    // 9999999999, zero skipped, warnings only.
                                    case "wia_cniee":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniee' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniee' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Same range and warning handling. As in every case, the
                                    // message names this exact column so the report can tell the
                                    // _rev pair apart.
                                    case "wia_cniee_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniee_rev' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniee_rev' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // wia_cniern uses the shared wide range. A value such as 12345
                                    // passes both tests, and no finding is logged.
                                    case "wia_cniern":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniern' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniern' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Same checks as wia_cniern. NULL is left untested by both the
                                    // low and the high branch.
                                    case "wia_cniern_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniern_rev' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cniern_rev' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // wia_clee uses the wide range. Findings are warnings, so they
                                    // are not escalated even on rows that are not partially saved.
                                    case "wia_clee":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_clee' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_clee' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Same as wia_clee. Both branches read the value again rather
                                    // than sharing one read.
                                    case "wia_clee_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_clee_rev' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_clee_rev' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // wia_ceee uses the shared wide bounds. A value of -999999999
                                    // equals the lower bound and is not reported.
                                    case "wia_ceee":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_ceee' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_ceee' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Same as wia_ceee, with the column name in the message
                                    // changed.
                                    case "wia_ceee_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_ceee_rev' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_ceee_rev' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // wia_cuee uses the shared wide range, with zero skipped
                                    // before each comparison.
                                    case "wia_cuee":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cuee' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cuee' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Same pattern as wia_cuee. This is the last of the wide-range
                                    // cases before the period pair.
                                    case "wia_cuee_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cuee_rev' value '{0}' is less than the expected minimum value '{1}' for this field", decimalValue, "-999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 9999999999m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", oDataReader, string.Format("Field 'weiarc.wia_cuee_rev' value '{0}' is greater than the expected maximum value '{1}' for this field", decimalValue, "9999999999"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // The period column allows -9 to 99, and findings are logged
                                    // as errors rather than warnings. For example, 100 and -10 are
                                    // both errors, -9 and 99 pass, and 0 is skipped by the zero
                                    // test.
                                    case "wia_pperiod":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                // Lower bound for the period pair. It must match the
                                                // literal "-9" in the message below.
                                                decimal v1 = -9m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Field 'weiarc.wia_pperiod' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decimalValue, "-9"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                // Upper bound for the period pair. It must match the
                                                // literal "99" in the message below.
                                                decimal v2 = 99m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Field 'weiarc.wia_pperiod' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decimalValue, "99"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Same -9 to 99 range and error level as wia_pperiod, applied
                                    // to the _rev column.
                                    case "wia_pperiod_rev":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowIntValues))
                                        {
                                            // Check if field value is below minimum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v1 = -9m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsLess<decimal>(fieldToCheck.Key, v1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Field 'weiarc.wia_pperiod_rev' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decimalValue, "-9"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.HighIntValues))
                                        {
                                            // Check if field value is above maximum value
                                            if (!(oDataReader.IsDBNull(fieldToCheck.Key)))
                                            {
                                                decimal decimalValue = oDataReader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal v2 = 99m;

                                                if (decimalValue != decimal.Zero)
                                                {
                                                    if (oDataReader.FieldValueIsGreater<decimal>(fieldToCheck.Key, v2))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Field 'weiarc.wia_pperiod_rev' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decimalValue, "99"), "id", "Unique ID", firstEntry);
                                                        firstEntry = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Reached after the last row or after a cancel. The reader is closed
                        // before the duplicate and orphan queries open their own readers.
                        oDataReader.Close();
                        oDataReader = null;
                    }

                    // Written even when GetDataReader returned null, so the start and end markers
                    // for this key stay paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    // The start marker is written before the cancellation, pre-migration and id
                    // tests. The timing entry is therefore recorded even when no duplicate query
                    // runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.weiarc,Summary,Duplicates");

                    // A pre-migration check skips the duplicate search entirely, as does a
                    // cancelled run or a table without an id column.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && !(IsPreMigrationHealthCheck) && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Groups rows by id and returns one row per id value that appears more
                        // than once. For example, an id of 5 stored three times gives a single
                        // result row, and so a single error.
                        SqlDataReader oDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [weiarc] GROUP BY [id] HAVING count(*) > 1", "weiarc");

                        if (oDataReader != null)
                        {
                            // Counts the reported duplicates. The comparison with zero below
                            // passes true for the first row and again after each reset to zero.
                            int numRecords = 0;

                            // Go through all the records
                            while (oDataReader.Read())
                            {
                                // The message shows the repeated value passed by
                                // GetExpression("id"). The count column from the query is not used
                                // in the report.
                                HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Duplicate values '{0}' found in '{1}'. This should be unique.", oDataReader.GetExpression("id"), "id"), "id", "Unique ID", numRecords == 0);

                                numRecords++;

                                // Reset counter to avoid overflow
                                if (numRecords == 100000)
                                    numRecords = 0;
                            }

                            // Closed before the orphan stage opens its reader. This loop does not
                            // test ProcessCancelled, so it reads every result row once started.
                            oDataReader.Close();
                            oDataReader = null;
                        }
                    }

                    // Ends the timing started above, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,Summary,Duplicates");
                }

                // Check for orphans
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // Check for orphans with table 'wenarc'
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && allFields.Contains("wia_ref") && allFields.Contains("wia_year"))
                    {
                        // This timing and phase message are written only when the child table has
                        // both key columns, wia_ref and wia_year, and the run has not been
                        // cancelled.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.weiarc,wenarc,Orphans");
                        // The parent's columns are fetched next, so that the join is not run
                        // against a parent table missing either key column.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // First check that the parent table has all the required fields
                        string[] allParentFields = Database.GetAllFieldNames("wenarc", "weiarc");

                        // Both wna_ref and wna_year must exist. Otherwise the query is skipped
                        // silently, but the end marker below is still written.
                        if (allParentFields.Contains("wna_ref") && allParentFields.Contains("wna_year"))
                        {
                            // Given a field in a child table, look for keys with no parent
                            SqlDataReader oDataReader = Database.GetDataReader("SELECT child.* FROM [weiarc] child LEFT OUTER JOIN [wenarc] parent on child.[wia_ref] = parent.[wna_ref] and child.[wia_year] = parent.[wna_year] where parent.[wna_ref] is null and (child.[wia_ref] <> '' or child.[wia_year] <> '') ", "weiarc");

                            // The query joins each child row to wenarc on both key parts and keeps
                            // the rows where no parent matched. Rows whose wia_ref and wia_year
                            // are both empty strings are excluded. Because NULL <> '' is not true,
                            // rows where each key part is NULL or empty are excluded too.
                            if (oDataReader != null)
                            {
                                // The counter is used only to build the first-row flag passed to
                                // LogTableError, and it is reset at 100,000.
                                int numRecords = 0;

                                // There is no cancellation test inside this loop, so every orphan
                                // row returned is reported.
                                while (oDataReader.Read())
                                {
                                    // The message shows both key parts of the child row, converted
                                    // by ToKeyDisplayText and joined with a bar. A row with ref X
                                    // and year 7 is reported as foreign key 'X|7'.
                                    HealthCheckerFeedback.LogTableError("weiarc", oDataReader, string.Format("Referential integrity issue. No matching record can be found in '{0}' for foreign key '{1}|{2}'", "wenarc", oDataReader["wia_ref"].ToKeyDisplayText(), oDataReader["wia_year"].ToKeyDisplayText()), "id", "Unique ID", numRecords == 0);

                                    numRecords++;

                                    // Reset counter to avoid overflow
                                    if (numRecords == 100000)
                                        numRecords = 0;
                                }

                                // Closes the orphan reader before the timing markers are finished.
                                oDataReader.Close();
                                oDataReader = null;
                            }
                        }

                        // Pairs with the start marker written when the wenarc check began.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,wenarc,Orphans");
                    }

                    // Written once whenever the OrphanCheck rule is on, even if the wenarc check
                    // above was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,Orphans");
                }
            }

            // Closes the phase opened at the top of the method. It runs whether the table existed,
            // whether any check ran, and whether the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
