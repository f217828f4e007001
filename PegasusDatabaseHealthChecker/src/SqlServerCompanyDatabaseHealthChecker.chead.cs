/*
 * Checks the chead table, whose phase is labelled Work Orders, and reports every finding through
 * HealthCheckerFeedback as an error or a warning. It first builds lists of columns to check, based
 * on which rules DoCheckRule enables and which columns exist. One reader over all rows then tests
 * that decimal values can be read, that dates are not very old, that required fields are filled,
 * that numbers stay within limits, and that status codes are known. Server-side GROUP BY queries
 * then find duplicate keys, and LEFT OUTER JOIN queries find rows with no parent in cname, cstwh
 * or cware. Each stage is timed with matching LogStartTime/LogEndTime keys, and cancellation is
 * checked between rows and before each query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the three stages in a fixed order: invalid values, then duplicates, then orphans.
        /// Each stage depends on its rule and on the columns it needs, so a table without a column
        /// just skips the checks on that column. Nothing is returned. LogPhaseStart here is paired
        /// with LogPhaseEnd at the bottom, which also runs when the table does not exist.
        /// </summary>
        void ValidateTable_chead()
        {
            // Opens the phase that every later LogPhaseMessage, LogTableError and LogTableWarning
            // in this method reports under.
            HealthCheckerFeedback.LogPhaseStart("Table chead", "chead", "Work Orders");
            // A missing chead table is not reported here. The phase just opens and closes with no
            // checks in between.
            if (Database.DoesTableExist("chead"))
            {
                // This list of column names drives every check below. Each name is tested with
                // Contains before use. Positions from GetArrayIndex are then used as ordinals on a
                // reader built from SELECT *, so those checks rely on this list having the same
                // column order as the query result.
                var tableFieldnames = Database.GetAllFieldNames("chead");

                #region Create column lists for table
                // Columns that are read once per row only to see whether the reader can convert
                // the stored value. Only names are kept because these columns are read by name.
                // When DecimalValueEmptyCheck is off, the list stays empty and no read-failure
                // checks run.
                List<string> decimalFields = new List<string>();
                // DoCheckRule is asked again for each column. A column that chead lacks is left
                // out of the list.
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("id"))
                    decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_totval"))
                    decimalFields.Add("cx_totval");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_matval"))
                    decimalFields.Add("cx_matval");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_labval"))
                    decimalFields.Add("cx_labval");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_ordqty"))
                    decimalFields.Add("cx_ordqty");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_madeqty"))
                    decimalFields.Add("cx_madeqty");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_wipqty"))
                    decimalFields.Add("cx_wipqty");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_alloqty"))
                    decimalFields.Add("cx_alloqty");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_price"))
                    decimalFields.Add("cx_price");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_matcost"))
                    decimalFields.Add("cx_matcost");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_labcost"))
                    decimalFields.Add("cx_labcost");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalValueEmptyCheck) && tableFieldnames.Contains("cx_discqty"))
                    decimalFields.Add("cx_discqty");

                // Date columns to check for very old values, stored as (ordinal, name) pairs. The
                // scan reads by position and still names the column in its messages.
                // DateValueSuspiciousCheck gates every entry.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("cx_cmpdate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_cmpdate"), "cx_cmpdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("cx_orddate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_orddate"), "cx_orddate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("cx_duedate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_duedate"), "cx_duedate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValueSuspiciousCheck) && tableFieldnames.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Columns that get per-field checks in the switch below. Unlike the two lists
                // above, an entry depends only on the column existing. The rule for each check
                // (EmptyFieldCheck, NegativeValueCheck, RealValueOutsideDataCapabilityCheck or
                // InvalidValueCheck) is tested inside the row loop instead. So the full scan still
                // reads every row even when all of those rules are off.
                List<KeyValuePair<int, string>> emptyCheckFields = new List<KeyValuePair<int, string>>();

                // Each name added here needs a matching case in the switch below. A name without
                // one falls to the default case and is never checked.
                if (tableFieldnames.Contains("id"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("id"), "id"));
                if (tableFieldnames.Contains("datecreated"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldnames.Contains("datemodified"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldnames.Contains("state"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("state"), "state"));
                // The decimal columns also appear here so their zero, range and sign checks can
                // run. In any row where their test read failed, alreadyChecked makes those checks
                // skip them.
                if (tableFieldnames.Contains("cx_totval"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_totval"), "cx_totval"));
                if (tableFieldnames.Contains("cx_matval"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_matval"), "cx_matval"));
                if (tableFieldnames.Contains("cx_labval"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_labval"), "cx_labval"));
                if (tableFieldnames.Contains("cx_ordqty"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_ordqty"), "cx_ordqty"));
                if (tableFieldnames.Contains("cx_madeqty"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_madeqty"), "cx_madeqty"));
                // cx_wostat is the only text column in this list. Its case compares it with a
                // fixed set of codes rather than numeric limits.
                if (tableFieldnames.Contains("cx_wostat"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_wostat"), "cx_wostat"));
                if (tableFieldnames.Contains("cx_wipqty"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_wipqty"), "cx_wipqty"));
                if (tableFieldnames.Contains("cx_alloqty"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_alloqty"), "cx_alloqty"));
                if (tableFieldnames.Contains("cx_price"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_price"), "cx_price"));
                if (tableFieldnames.Contains("cx_matcost"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_matcost"), "cx_matcost"));
                if (tableFieldnames.Contains("cx_labcost"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_labcost"), "cx_labcost"));
                if (tableFieldnames.Contains("cx_discqty"))
                    emptyCheckFields.Add(new KeyValuePair<int, string>(tableFieldnames.GetArrayIndex("cx_discqty"), "cx_discqty"));
                #endregion

                // Since emptyCheckFields ignores rule settings, the row scan is skipped only when
                // chead has none of those columns and neither rule-gated list found a column.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || emptyCheckFields.Count > 0)
                {
                    // Written once before the scan. Later progress messages give batch numbers
                    // only.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key is passed to LogEndTime after the scan, so the two calls
                    // bracket the timing of the whole invalid-value pass.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.chead,Summary,Invalid values");
                    //Pre-read required info
                    SqlDataReader tableValuesReader = Database.GetDataReader("SELECT * FROM [chead]", "chead");

                    #region Process IData reader
                    // A null reader skips the row scan. Control still reaches LogEndTime below, so
                    // the timing entry is closed.
                    if (tableValuesReader != null)
                    {
                        // counter counts decimal-field reads, not rows, because it advances once
                        // per entry in decimalFields for each row. With all 12 decimal columns
                        // present, the 100000th read and the first batch message come on row 8334.
                        // If decimalFields is empty, no batch message is ever written.
                        int counter = 0;
                        // Passed as the last argument of the field-level log calls. It starts true
                        // and is set to false by the first problem logged by the decimal, empty,
                        // range or code checks. It is never set back, so it stays false for every
                        // later row of the scan. The date checks pass true instead and leave it
                        // alone.
                        bool noRealErrorsFound = true;   //used to skip other errors when former error thrown
                        // Numbers the batch messages: 1 after 100000 decimal reads, 2 after
                        // 200000, and so on.
                        int tempCounter = 0;
                        // Holds only the text from the test read. Nothing later uses it.
                        string tempValue = string.Empty;
                        // Cancellation is tested before each row, so a cancelled run finishes the
                        // current row, leaves the loop and reaches the Close call below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableValuesReader.Read())
                        {                  
                            //Check decimal values
                            List<string> alreadyChecked = new List<string>();
                            // alreadyChecked is created fresh for every row. It collects the
                            // decimal fields whose read raised InvalidOperationException, and the
                            // switch below skips those fields for this row only.
                            foreach (var fieldToCheck in decimalFields)
                            {
                                // Reading by name makes the reader convert the stored value, so a
                                // value that cannot be converted raises an exception here. The
                                // resulting text is thrown away.
                                try
                                {
                                    tempValue = tableValuesReader[fieldToCheck].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // An InvalidOperationException whose message starts with this
                                    // text is reported as a value too large for the field. Any
                                    // other InvalidOperationException is reported with its own
                                    // message text. Both are logged as errors keyed by cx_ref.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Cannot read value from 'chead." + fieldToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                    else
                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Cannot read value from 'chead." + fieldToCheck + "'. Reason: " + ex.Message + ".", "cx_ref", "Works Order Reference", noRealErrorsFound);

                                    // Recording the field stops the empty and range checks below
                                    // from reading it again in this row.
                                    alreadyChecked.Add(fieldToCheck);
                                    noRealErrorsFound = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged as well, but the field is not
                                    // added to alreadyChecked. Its checks in the switch below
                                    // still run this row and read the value again.
                                    HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Cannot read value from 'chead." + fieldToCheck + "'. Reason: " + ex.Message + ".", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                    noRealErrorsFound = false;
                                }

                                //Write interim messages
                                counter++;
                                // Every 100000 reads, a progress message is written and the count
                                // starts again. Reads 1 to 100000 give "batch 1", reads 100001 to
                                // 200000 give "batch 2", and so on.
                                if (counter == 100000)
                                {
                                    tempCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", tempCounter));
                                    counter = 0;
                                }
                            }

                            //Check date values
                            foreach (var fieldToCheck in dateFields)
                            {
                                // IsDBNull comes first, so a NULL date is skipped rather than
                                // passed to GetDateTime. Only dates in years before 1899 go
                                // further; any date from 1899 onward passes with no message.
                                if (!tableValuesReader.IsDBNull(fieldToCheck.Key) && tableValuesReader.GetDateTime(fieldToCheck.Key).Year < 1899)
                                {
                                    // The value is read again so it can be both compared and
                                    // printed in dd/MM/yyyy form.
                                    DateTime tempDate = tableValuesReader.GetDateTime(fieldToCheck.Key);
                                    // Years before 1753, the lower limit of SQL Server's datetime
                                    // type, are logged as errors. Years 1753 to 1898 get only a
                                    // warning. For example, a date in 1700 is an error and a date
                                    // in 1850 is a warning. Both messages name the row by id
                                    // rather than by cx_ref.
                                    if (tempDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Invalid date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, "Suspect date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // In a row whose state column reads as the text "2", empty-field
                            // findings for id, datecreated, datemodified and state are logged as
                            // warnings instead of errors. Without a state column the flag is
                            // false, so those findings stay errors.
                            bool skipWorkOrderEmptyField = tableFieldnames.Contains("state") && tableValuesReader["state"].ToString() == "2";

                            //Check for empty fields
                            foreach (var fieldIndex in emptyCheckFields)
                            {
                                // Skips a field whose decimal read already failed in this row, so
                                // the failure is not reported twice through another check.
                                if (!alreadyChecked.Contains(fieldIndex.Value))
                                {
                                    // Each case tests its own rule with DoCheckRule, so turning
                                    // one rule off silences only the checks that use it.
                                    switch (fieldIndex.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // NULL always counts as empty. A zero id counts as
                                                // empty only outside a pre-migration run, so a
                                                // pre-migration check accepts id 0 but still reports
                                                // NULL.
                                                if (tableValuesReader.IsDBNull(fieldIndex.Key) || (tableValuesReader.GetInt32Safe(fieldIndex.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                                {
                                                    // The message and key column are the same either
                                                    // way. Only the severity depends on
                                                    // skipWorkOrderEmptyField.
                                                    if (skipWorkOrderEmptyField)
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, "Field 'chead.id' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Field 'chead.id' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    noRealErrorsFound = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // A NULL or a value equal to VariantBlankDate counts
                                                // as empty. Any other date, however old, passes here
                                                // and is left to the date checks above.
                                                if (tableValuesReader.IsDBNull(fieldIndex.Key) || tableValuesReader.GetDateTime(fieldIndex.Key) == this.VariantBlankDate)
                                                {
                                                    if (skipWorkOrderEmptyField)
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, "Field 'chead.datecreated' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Field 'chead.datecreated' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    noRealErrorsFound = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // Same emptiness test as datecreated, applied to
                                                // datemodified.
                                                if (tableValuesReader.IsDBNull(fieldIndex.Key) || tableValuesReader.GetDateTime(fieldIndex.Key) == this.VariantBlankDate)
                                                {
                                                    if (skipWorkOrderEmptyField)
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, "Field 'chead.datemodified' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Field 'chead.datemodified' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    noRealErrorsFound = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                            {
                                                // NULL or a value of 0 read through GetInt16Safe
                                                // counts as empty.
                                                if (tableValuesReader.IsDBNull(fieldIndex.Key) || tableValuesReader.GetInt16Safe(fieldIndex.Key) == 0)
                                                {
                                                    if (skipWorkOrderEmptyField)
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, "Field 'chead.state' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, "Field 'chead.state' value is empty but should have a value", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                    noRealErrorsFound = false;
                                                }
                                            }
                                            break;
                                        // The value totals cx_totval, cx_matval and cx_labval use
                                        // much wider limits than the quantity, price and cost
                                        // fields further down. They also report breaches only as
                                        // warnings: below -99999999999999999 (17 nines) or above
                                        // 999999999999999999 (18 nines).
                                        case "cx_totval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    // tempReadValue is used only for the zero test and
                                                    // the message text. The limit comparison itself is
                                                    // done by FieldValueIsLess on the column.
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999999999999;

                                                    // A zero value skips the comparison completely. For
                                                    // example, -100000000000000000 is below the limit
                                                    // and is logged as a warning.
                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, string.Format("Field 'chead.cx_totval' value '{0}' is less than the expected minimum value '-99999999999999999' for this field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            // Checked under its own rule, separately from the
                                            // lower limit, with a fresh read of the value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, 1000000000000000000 (19 digits) is
                                                    // above this limit and is logged as a warning.
                                                    var tempBreakValue = (decimal)999999999999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, string.Format("Field 'chead.cx_totval' value '{0}' is greater than the expected maximum value '999999999999999999' for this field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits, warning severity and zero short-circuit as
                                        // cx_totval.
                                        case "cx_matval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, string.Format("Field 'chead.cx_matval' value '{0}' is less than the expected minimum value '-99999999999999999' for this field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, string.Format("Field 'chead.cx_matval' value '{0}' is greater than the expected maximum value '999999999999999999' for this field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and warning severity as cx_totval and
                                        // cx_matval.
                                        case "cx_labval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, string.Format("Field 'chead.cx_labval' value '{0}' is less than the expected minimum value '-99999999999999999' for this field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, string.Format("Field 'chead.cx_labval' value '{0}' is greater than the expected maximum value '999999999999999999' for this field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The quantity, price and cost fields from here on share
                                        // narrower limits, -99999999 to 999999999, and report
                                        // breaches as errors rather than warnings.
                                        case "cx_ordqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, -100000000 is below this minimum and
                                                    // is logged as an error, while -5 passes.
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_ordqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, 1000000000 (ten digits) is above this
                                                    // maximum and is logged as an error, while 999999999
                                                    // itself is the limit.
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_ordqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error severity as cx_ordqty.
                                        case "cx_madeqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_madeqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_madeqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Under InvalidValueCheck, a non-NULL cx_wostat must be
                                        // exactly the empty string, "A", "C", "O" or "W". String
                                        // != is ordinal and case-sensitive, so "a" is reported. A
                                        // NULL value is not checked at all.
                                        case "cx_wostat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetStringSafe(fieldIndex.Key);

                                                    if (tempReadValue != "" && tempReadValue != "A" && tempReadValue != "C" && tempReadValue != "O" && tempReadValue != "W")
                                                    {
                                                        // ToKeyDisplayText formats the unknown code for the
                                                        // message. The list of recognised codes in this text
                                                        // has to match the comparisons above.
                                                        HealthCheckerFeedback.LogTableWarning("chead", tableValuesReader, "Unrecognized code '" + tempReadValue.ToKeyDisplayText() + "' in field 'chead." + fieldIndex.Value + "'. Recognized codes are '[Empty], A, C, O, W'", "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error severity as cx_ordqty.
                                        case "cx_wipqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_wipqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_wipqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error severity as cx_ordqty.
                                        case "cx_alloqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_alloqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_alloqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Price uses the same quantity-style limits as cx_ordqty,
                                        // not the wider limits of the value totals.
                                        case "cx_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_price' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_price' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error severity as cx_ordqty.
                                        case "cx_matcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_matcost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_matcost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error severity as cx_ordqty.
                                        case "cx_labcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_labcost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_labcost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error severity as cx_ordqty. This is the
                                        // last decimal column in the lists above.
                                        case "cx_discqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValueCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)-99999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsLess<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_discqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RealValueOutsideDataCapabilityCheck))
                                            {
                                                if (!tableValuesReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    var tempReadValue = tableValuesReader.GetDecimalSafe(fieldIndex.Key);
                                                    var tempBreakValue = (decimal)999999999;

                                                    if (tempReadValue != (decimal)0 && tableValuesReader.FieldValueIsGreater<decimal>(fieldIndex.Key, tempBreakValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("chead", tableValuesReader, string.Format("Field 'chead.cx_discqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", tempReadValue), "cx_ref", "Works Order Reference", noRealErrorsFound);
                                                        noRealErrorsFound = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Reached only by a name in emptyCheckFields that has no
                                        // case above. Such a field gets no check in the switch.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed before the duplicate and orphan queries below open their own
                        // readers.
                        tableValuesReader.Close();
                        tableValuesReader = null;
                    }
                    #endregion

                    // Closes the invalid-value timing. It also runs when GetDataReader returned
                    // null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.chead,Summary,Invalid values");
                }

                #region Check for duplicates
                // The server finds duplicates with GROUP BY and HAVING count(*) > 1, so each
                // duplicated value gives one reported row, not one per copy. For example, three
                // rows sharing cx_ref "X" give a single error.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.chead,Summary,Duplicates");
                    // Cancellation is checked only before each query starts. Once a query runs,
                    // its results are read to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldnames.Contains("cx_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY puts all NULLs in one group, so several rows with a NULL cx_ref
                        // are also reported as a duplicate.
                        SqlDataReader readerWithResults = Database.GetDataReader("SELECT [cx_ref], count(*) FROM [chead] GROUP BY [cx_ref] HAVING count(*) > 1", "chead");
                        if (readerWithResults != null)
                        {
                            int counter = 0;

                            while (readerWithResults.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time counter wraps to 0 after 100000 rows. All other rows pass
                                // false.
                                HealthCheckerFeedback.LogTableError("chead", readerWithResults, "Duplicate values '" + readerWithResults.GetExpression("cx_ref") + "' found in 'cx_ref'. This should be unique.", "cx_ref", "Works Order Reference", (counter == 0));
                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }

                            readerWithResults.Close();
                            readerWithResults = null;
                        }
                    }
                    // The id duplicate check is skipped in a pre-migration run, just like the
                    // zero-id empty check in the scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && tableFieldnames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The same grouping query as for cx_ref, keyed on id. It is reported with
                        // "Id" as the key label rather than "Works Order Reference".
                        SqlDataReader readerWithResults = Database.GetDataReader("SELECT [id], count(*) FROM [chead] GROUP BY [id] HAVING count(*) > 1", "chead");
                        if (readerWithResults != null)
                        {
                            int counter = 0;

                            while (readerWithResults.Read())
                            {
                                HealthCheckerFeedback.LogTableError("chead", readerWithResults, "Duplicate values '" + readerWithResults.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }

                            readerWithResults.Close();
                            readerWithResults = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.chead,Summary,Duplicates");
                }
                #endregion

                #region Check for orphaned records
                // Each orphan check joins chead to a parent table with a LEFT OUTER JOIN and keeps
                // only rows where the parent key came back NULL, meaning no match. Each of the
                // three checks needs its child columns in chead and its parent columns in the
                // parent table, and each has its own timing key.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldnames.Contains("cx_assembl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.chead,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are fetched with chead as the second argument. If
                        // cname lacks cn_ref, the query is skipped but the timing below is still
                        // closed.
                        var parentTableFieldnames = Database.GetAllFieldNames("cname", "chead");
                        if (parentTableFieldnames.Contains("cn_ref"))
                        {
                            // The <> '' filter leaves out rows with an empty cx_assembl. It also
                            // leaves out rows where cx_assembl is NULL, since NULL <> '' is not
                            // true in SQL. For example, a row with cx_assembl "P1" is reported
                            // when no cname row has cn_ref "P1".
                            SqlDataReader readerWithResults = Database.GetDataReader("SELECT child.* FROM [chead] child LEFT OUTER JOIN [cname] parent on child.[cx_assembl] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cx_assembl] <> '') ", "chead");
                            if (readerWithResults != null)
                            {
                                int counter = 0;

                                while (readerWithResults.Read())
                                {
                                    // The missing key is shown through ToKeyDisplayText, while the
                                    // row itself is still named by cx_ref.
                                    HealthCheckerFeedback.LogTableError("chead", readerWithResults, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + readerWithResults["cx_assembl"].ToKeyDisplayText() + "'", "cx_ref", "Works Order Reference", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                readerWithResults.Close();
                                readerWithResults = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.chead,cname,Orphans");
                    }
                    // The cstwh check needs both chead columns because the join matches the pair.
                    // A row is orphaned when no cstwh row has both cs_whar equal to cx_cwcode and
                    // cs_ref equal to cx_assembl.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldnames.Contains("cx_cwcode") && tableFieldnames.Contains("cx_assembl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.chead,cstwh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFieldnames = Database.GetAllFieldNames("cstwh", "chead");
                        // Both parent columns must exist in cstwh before the query runs. Otherwise
                        // only the timing entry is written.
                        if (parentTableFieldnames.Contains("cs_whar") && parentTableFieldnames.Contains("cs_ref"))
                        {
                            // A row is reported when either key is non-empty. For example, the
                            // pair ("W1", "") is reported unless cstwh holds a row with cs_whar
                            // "W1" and cs_ref "". Only rows where neither key holds a non-empty
                            // value are left out.
                            SqlDataReader readerWithResults = Database.GetDataReader("SELECT child.* FROM [chead] child LEFT OUTER JOIN [cstwh] parent on child.[cx_cwcode] = parent.[cs_whar] and child.[cx_assembl] = parent.[cs_ref] where parent.[cs_whar] is null and (child.[cx_cwcode] <> '' or child.[cx_assembl] <> '') ", "chead");
                            if (readerWithResults != null)
                            {
                                int counter = 0;

                                while (readerWithResults.Read())
                                {
                                    // Both keys appear in the message, separated by "|", in the
                                    // same order as in the join.
                                    HealthCheckerFeedback.LogTableError("chead", readerWithResults, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + readerWithResults["cx_cwcode"].ToKeyDisplayText() + "|" + readerWithResults["cx_assembl"].ToKeyDisplayText() + "'", "cx_ref", "Works Order Reference", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                readerWithResults.Close();
                                readerWithResults = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.chead,cstwh,Orphans");
                    }
                    // cware is checked on cx_cwcode alone, with the same exclusion of empty and
                    // NULL keys as the cname check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldnames.Contains("cx_cwcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.chead,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFieldnames = Database.GetAllFieldNames("cware", "chead");
                        if (parentTableFieldnames.Contains("cw_code"))
                        {
                            // For example, a row with cx_cwcode "W9" is reported when no cware row
                            // has cw_code "W9".
                            SqlDataReader readerWithResults = Database.GetDataReader("SELECT child.* FROM [chead] child LEFT OUTER JOIN [cware] parent on child.[cx_cwcode] = parent.[cw_code] where parent.[cw_code] is null and (child.[cx_cwcode] <> '') ", "chead");
                            if (readerWithResults != null)
                            {
                                int counter = 0;

                                while (readerWithResults.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("chead", readerWithResults, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + readerWithResults["cx_cwcode"].ToKeyDisplayText() + "'", "cx_ref", "Works Order Reference", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                readerWithResults.Close();
                                readerWithResults = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.chead,cware,Orphans");
                    }
                    // Written whenever the orphan rule is on, even if none of the three checks
                    // above ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.chead,Orphans");
                }
                #endregion
            }
            // Runs whether or not chead exists, closing the phase opened at the start of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
