/*
 * Scans the dodoc table for unreadable, very old, missing, out-of-range and duplicate values, and
 * reports each finding through HealthCheckerFeedback as a table error or warning.
 * ValidateTable_dodoc first builds three column lists from the table's field names, some gated by
 * the rule types that DoCheckRule enables. It then streams the table once with SELECT * and runs
 * three kinds of check on each row: it tries to read the unreadable-value columns, tests the date
 * columns for very old years, and runs the per-column required and range checks in a switch. A
 * column whose read failed with InvalidOperationException is left out of that row's switch checks.
 * A separate phase then runs grouped queries that report repeated dc_ref and id values, and phase
 * and timing log calls bracket each part.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no input and returns nothing; every finding goes to HealthCheckerFeedback. Depends
        /// on Database, IsPreMigrationHealthCheck, VariantBlankDate and DoCheckRule, and on the
        /// extension methods used on the reader and on fieldNames.
        /// </summary>
        private void ValidateTable_dodoc()
        {
            // Opened before the existence test, so the LogPhaseEnd at the end of the method pairs
            // with it whether or not dodoc exists.
            HealthCheckerFeedback.LogPhaseStart("Table dodoc", "dodoc", "Uncommitted Document");
            // When dodoc is absent no query runs, and only the phase start and end are logged.
            if (Database.DoesTableExist("dodoc"))
            {
                // Fetched once and reused in two ways: Contains tests decide which checks apply,
                // and GetArrayIndex positions serve as reader ordinals. Because the scan reads by
                // these ordinals from SELECT *, the order of fieldNames must match the column
                // order the query returns.
                string[] fieldNames = Database.GetAllFieldNames("dodoc", "");
                // Columns read by name on each row only to see whether their value can be read at
                // all. A column is listed only when the NullOrEmpty rule is on and the column
                // exists. A column that fails to read here is skipped by the switch for that row.
                List<string> independentFieldNamesToExclude = new List<string>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("id")) independentFieldNamesToExclude.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("dc_odisc")) independentFieldNamesToExclude.Add("dc_odisc");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("dc_onorder")) independentFieldNamesToExclude.Add("dc_onorder");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("dc_exrate")) independentFieldNamesToExclude.Add("dc_exrate");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("dc_dplace")) independentFieldNamesToExclude.Add("dc_dplace");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("dc_totval")) independentFieldNamesToExclude.Add("dc_totval");
                if (this.DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) && fieldNames.Contains("dc_apstat")) independentFieldNamesToExclude.Add("dc_apstat");
                // Pairs of ordinal and name for the datetime columns tested for very old years. A
                // pair is added only when the InvalidDate rule is on and the column exists.
                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                // GetArrayIndex gives the column's position in fieldNames. The date loop later
                // passes that position straight to IsDBNull and GetDateTime.
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("sq_crdate")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("sq_amdate")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("dc_reqdat")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_reqdat"), "dc_reqdat"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("dc_apsmod")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_apsmod"), "dc_apsmod"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("dc_aprecdt")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_aprecdt"), "dc_aprecdt"));

                // Columns handled by the switch in the scan. Unlike the two lists above, a column
                // is added whenever it exists, whatever rules are on. Each case then tests its own
                // rule (Required, Range1, Range2 or Range3) on every row, so a listed column with
                // no enabled rule costs a pass through the switch but logs nothing.
                List<KeyValuePair<int, string>> dependentFieldNamesToExclude = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("dc_ref")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_ref"), "dc_ref"));
                if (fieldNames.Contains("dc_account")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_account"), "dc_account"));
                if (fieldNames.Contains("dc_odisc")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_odisc"), "dc_odisc"));
                if (fieldNames.Contains("dc_onorder")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_onorder"), "dc_onorder"));
                if (fieldNames.Contains("dc_exrate")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_exrate"), "dc_exrate"));
                if (fieldNames.Contains("dc_dplace")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_dplace"), "dc_dplace"));
                if (fieldNames.Contains("dc_totval")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_totval"), "dc_totval"));
                if (fieldNames.Contains("dc_prnstat")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_prnstat"), "dc_prnstat"));
                if (fieldNames.Contains("dc_apstat")) dependentFieldNamesToExclude.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_apstat"), "dc_apstat"));

                // The scan is skipped only when all three lists are empty. The third list ignores
                // the rules, so the table is still read whenever one of its columns exists, even
                // with every rule off. The duplicate phase below does not depend on this test.
                if (independentFieldNamesToExclude.Count > 0 || dateFieldNames.Count > 0 || dependentFieldNamesToExclude.Count > 0)
                {
                    // Shown once before the scan; progress during the scan comes from the batch
                    // messages below.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key is passed to LogEndTime after the scan, so the two calls must
                    // change together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dodoc,Summary,Invalid values");
                    // Reads the whole table in one forward pass, and every check for a row
                    // finishes before the next Read. The reader is used by column name in some
                    // places and by ordinal in others.
                    System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dodoc]", "dodoc", "");
                    // When no reader comes back, the scan is skipped but the end time is still
                    // logged.
                    if (reader != null)
                    {
                        // loopCounter counts field reads in the unreadable-value loop, not rows.
                        // batchCount numbers the progress messages, and columnValue only receives
                        // each read.
                        int loopCounter = 0;
                        // Starts true and is passed to each log call in the scan. The first logged
                        // issue clears it. The date checks are the exception: they always pass
                        // true and never clear it.
                        bool firstRecord = true;
                        int batchCount = 0;
                        string columnValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the scan once
                        // the current row has finished all its checks.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for each row, so it names only the columns whose read threw
                            // InvalidOperationException in this row. A bad value in one row does
                            // not suppress checks on later rows.
                            List<string> independentFieldNamesToExcludeActual = new List<string>();
                            foreach (string fieldName in independentFieldNamesToExclude)
                            {
                                try
                                {
                                    // The value is not used afterwards; the indexer read and
                                    // ToString are what can throw when the provider cannot convert
                                    // the stored value.
                                    columnValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // A failed decimal conversion gets a message saying the stored
                                    // value is probably too large for the field. Any other
                                    // InvalidOperationException gets the provider's own message.
                                    // Both identify the row by dc_ref.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dodoc", reader, "Cannot read value from 'dodoc." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dc_ref", "Document Reference", firstRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("dodoc", reader, "Cannot read value from 'dodoc." + fieldName + "'. Reason: " + ioex.Message + ".", "dc_ref", "Document Reference", firstRecord);
                                    // Only this exception type adds the column to the row's skip
                                    // list, so the typed reads in the switch are not attempted on
                                    // it.
                                    independentFieldNamesToExcludeActual.Add(fieldName);
                                    firstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the column is
                                    // not added to the skip list, so its switch checks for this
                                    // row still run.
                                    HealthCheckerFeedback.LogTableError("dodoc", reader, "Cannot read value from 'dodoc." + fieldName + "'. Reason: " + ex.Message + ".", "dc_ref", "Document Reference", firstRecord);
                                    firstRecord = false;
                                }
                                // Counted per column read, not per row. With 7 listed columns the
                                // 100000th read falls in row 14286 (7 × 14286 = 100002 reads).
                                // With the NullOrEmpty rule off the list is empty, the counter
                                // never moves and no batch messages appear.
                                loopCounter++;
                                if (loopCounter == 100000)
                                {
                                    // Resetting the counter makes the next message come after
                                    // another 100000 reads.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    loopCounter = 0;
                                }
                            }
                            // Do this in a second independent check in case one of the fields above causes the columnValue not to be set because it errors
                            foreach (KeyValuePair<int, string> entry in dateFieldNames)
                            {
                                // Null values are skipped before any date is read. Only dates with
                                // a year before 1899 go on to be graded. These checks stand apart
                                // from the skip list, so they run even when an earlier read in the
                                // row failed.
                                if (!reader.IsDBNull(entry.Key) && reader.GetDateTime(entry.Key).Year < 1899)
                                {
                                    // Read a second time for the message text and the 1753 test.
                                    DateTime dateValue = reader.GetDateTime(entry.Key);
                                    // Years before 1753 are errors, and years from 1753 to 1898
                                    // are warnings. For example, a year of 1700 logs an error,
                                    // 1850 logs a warning, and 1899 or later logs nothing. These
                                    // findings identify the row by id rather than by dc_ref.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dodoc", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + entry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + entry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Computed once per row: it is true when the state column exists and
                            // its text equals 2. It only decides whether the Required cases below
                            // log a warning or an error.
                            bool isNotPosted = (fieldNames.Contains("state") && reader["state"].ToString() == "2");
                            // Each listed column is dispatched by name to its case, and the
                            // ordinal in entry.Key is used for the typed reads.
                            foreach (KeyValuePair<int, string> entry in dependentFieldNamesToExclude)
                            {
                                // Skips a column whose read failed in this row. Columns that never
                                // appear in the independent list are never skipped here:
                                // datecreated, datemodified, state, dc_ref, dc_account and
                                // dc_prnstat.
                                if (!independentFieldNamesToExcludeActual.Contains(entry.Value))
                                {
                                    switch (entry.Value)
                                    {
                                        case "id":
                                            // Each Required case follows the same pattern. It logs
                                            // a warning when isNotPosted is true and an error
                                            // otherwise, and identifies the row by dc_ref.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // An id counts as empty when it is null, or when it
                                                // is zero outside a pre-migration check. During a
                                                // pre-migration check a zero id passes and only null
                                                // is reported.
                                                if (reader.IsDBNull(entry.Key) || (reader.GetInt32Safe(entry.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                                {
                                                    if (isNotPosted) HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Field 'dodoc.id' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    else HealthCheckerFeedback.LogTableError("dodoc", reader, "Field 'dodoc.id' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate; datemodified below uses the same
                                                // test.
                                                if (reader.IsDBNull(entry.Key) || reader.GetDateTime(entry.Key) == VariantBlankDate)
                                                {
                                                    if (isNotPosted) HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Field 'dodoc.datecreated' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    else HealthCheckerFeedback.LogTableError("dodoc", reader, "Field 'dodoc.datecreated' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                if (reader.IsDBNull(entry.Key) || reader.GetDateTime(entry.Key) == VariantBlankDate)
                                                {
                                                    if (isNotPosted) HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Field 'dodoc.datemodified' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    else HealthCheckerFeedback.LogTableError("dodoc", reader, "Field 'dodoc.datemodified' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // Read as a 16-bit integer; null or 0 counts as
                                                // empty.
                                                if (reader.IsDBNull(entry.Key) || reader.GetInt16Safe(entry.Key) == 0)
                                                {
                                                    if (isNotPosted) HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Field 'dodoc.state' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    else HealthCheckerFeedback.LogTableError("dodoc", reader, "Field 'dodoc.state' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "dc_ref":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // Null or an empty string counts as empty;
                                                // dc_account below uses the same test.
                                                if (reader.IsDBNull(entry.Key) || reader.GetStringSafe(entry.Key) == "")
                                                {
                                                    if (isNotPosted) HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Field 'dodoc.dc_ref' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    else HealthCheckerFeedback.LogTableError("dodoc", reader, "Field 'dodoc.dc_ref' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "dc_account":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                if (reader.IsDBNull(entry.Key) || reader.GetStringSafe(entry.Key) == "")
                                                {
                                                    if (isNotPosted) HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Field 'dodoc.dc_account' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    else HealthCheckerFeedback.LogTableError("dodoc", reader, "Field 'dodoc.dc_account' value is empty but should have a value", "dc_ref", "Document Reference", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "dc_odisc":
                                            // Range2 and Range3 each do their own null test, read
                                            // and comparison, so either bound can be enabled
                                            // alone. A zero value always passes. The comparison
                                            // with -9999 is made by FieldValueIsLess, and dc_odisc
                                            // findings are warnings rather than errors.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range2))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal minValue = (decimal)-9999;
                                                    if (value != 0 && reader.FieldValueIsLess(entry.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, string.Format("Field 'dodoc.dc_odisc' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is 99999, and the comparison is made
                                            // by FieldValueIsGreater. As with the lower bound, a
                                            // zero value is never reported.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range3))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal maxValue = (decimal)99999;
                                                    if (value != 0 && reader.FieldValueIsGreater(entry.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, string.Format("Field 'dodoc.dc_odisc' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_onorder":
                                            // Range1 checks dc_onorder against the code list 0 to
                                            // 4 and logs a warning. Range2 and Range3 check the
                                            // wider bounds 0 to 9 and log errors. So a value of 7
                                            // can pass the bounds yet still be reported by the
                                            // code check.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range1))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    // Compared as a decimal, so a fractional value such
                                                    // as 1.5 also counts as unrecognized.
                                                    if (value != 0 && value != 1 && value != 2 && value != 3 && value != 4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'dodoc." + entry.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range2))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal minValue = (decimal)0;
                                                    if (value != 0 && reader.FieldValueIsLess(entry.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_onorder' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range3))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal maxValue = (decimal)9;
                                                    if (value != 0 && reader.FieldValueIsGreater(entry.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_onorder' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_exrate":
                                            // Like dc_odisc, dc_exrate breaches are warnings. The
                                            // bounds are -9999999999 and 99999999999, and zero is
                                            // skipped.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range2))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal minValue = (decimal)-9999999999;
                                                    if (value != 0 && reader.FieldValueIsLess(entry.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, string.Format("Field 'dodoc.dc_exrate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range3))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal maxValue = (decimal)99999999999;
                                                    if (value != 0 && reader.FieldValueIsGreater(entry.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, string.Format("Field 'dodoc.dc_exrate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_dplace":
                                            // dc_dplace uses the same 0 to 9 bounds as dc_onorder
                                            // and dc_apstat, with errors, and zero is skipped.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range2))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal minValue = (decimal)0;
                                                    if (value != 0 && reader.FieldValueIsLess(entry.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_dplace' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range3))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal maxValue = (decimal)9;
                                                    if (value != 0 && reader.FieldValueIsGreater(entry.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_dplace' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_totval":
                                            // dc_totval bounds are -99999999999 and 999999999999.
                                            // Breaches are errors, and zero is skipped.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range2))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal minValue = (decimal)-99999999999;
                                                    if (value != 0 && reader.FieldValueIsLess(entry.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_totval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range3))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal maxValue = (decimal)999999999999;
                                                    if (value != 0 && reader.FieldValueIsGreater(entry.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_totval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_prnstat":
                                            // A text code checked only under Range1. Null, an
                                            // empty string, E, F, P, R and S are accepted, and any
                                            // other value logs a warning.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range1))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    string value = reader.GetStringSafe(entry.Key);
                                                    if (value != "" && value != "E" && value != "F" && value != "P" && value != "R" && value != "S")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dodoc", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'dodoc." + entry.Value + "'. Recognized codes are '[Empty], E, F, P, R, S'", "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_apstat":
                                            // Same pattern and 0 to 9 bounds as dc_dplace: errors,
                                            // with zero skipped.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range2))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal minValue = (decimal)0;
                                                    if (value != 0 && reader.FieldValueIsLess(entry.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_apstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.Range3))
                                            {
                                                if (!reader.IsDBNull(entry.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(entry.Key);
                                                    decimal maxValue = (decimal)9;
                                                    if (value != 0 && reader.FieldValueIsGreater(entry.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dodoc", reader, string.Format("Field 'dodoc.dc_apstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxValue), "dc_ref", "Document Reference", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed once the loop ends, whether it reached the last row or stopped on
                        // cancellation.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dodoc,Summary,Invalid values");
                }
                // DUPLICATES
                if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Runs whenever the Duplicates rule is on, whether or not the scan above ran.
                    // One start and end time pair brackets both queries.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dodoc,Summary,Duplicates");
                    // Cancellation is tested only before each query starts, not inside its read
                    // loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("dc_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per dc_ref value that occurs more than once, with its
                        // count. A table whose references are all distinct returns no rows and
                        // logs nothing. SQL Server groups nulls together, so several null
                        // references are reported as one duplicate.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [dc_ref], count(*) FROM [dodoc] GROUP BY [dc_ref] HAVING count(*) > 1", "dodoc", "");
                        if (reader != null)
                        {
                            int loopCounter = 0;
                            while (reader.Read())
                            {
                                // GetExpression reads the grouped value from the current row for
                                // the message. The flag is true for the first group and again
                                // after every 100000 groups, because loopCounter wraps to 0;
                                // groups 1 and 100001 both get true.
                                HealthCheckerFeedback.LogTableError("dodoc", reader, "Duplicate values '" + reader.GetExpression("dc_ref") + "' found in 'dc_ref'. This should be unique.", "dc_ref", "Document Reference", loopCounter == 0);
                                loopCounter++;
                                if (loopCounter == 100000) loopCounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Duplicate ids are not checked in a pre-migration check. This matches the id
                    // case above, where zero ids are tolerated in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dodoc] GROUP BY [id] HAVING count(*) > 1", "dodoc", "");
                        if (reader != null)
                        {
                            int loopCounter = 0;
                            while (reader.Read())
                            {
                                // Reported against the id column with the label Id rather than
                                // against dc_ref.
                                HealthCheckerFeedback.LogTableError("dodoc", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", loopCounter == 0);
                                loopCounter++;
                                if (loopCounter == 100000) loopCounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dodoc,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start, on both the table-present and table-absent
            // paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
