/*
 * Validates the zvtran table of a SQL Server company database and reports each problem through
 * HealthCheckerFeedback as an error or a warning tied to the row's id. One method runs up to three
 * passes, each gated by DoCheckRule and by the columns GetAllFieldNames reports. The first is a
 * single streaming read of every row that tests field reads, old dates, empty values, code lists
 * and numeric ranges. The second is a GROUP BY query for repeated ids, and the third is five LEFT
 * OUTER JOIN queries for keys with no parent row. Cancellation is polled between rows of the first
 * pass and before each later query.
 */
using System;
using System.Collections.Generic;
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
        /// Runs every check for zvtran in a fixed order: invalid values, then duplicates, then
        /// orphans. It returns nothing, and all findings go to HealthCheckerFeedback. Each pass
        /// builds its work only from columns that actually exist, so a table with fewer columns
        /// just gets fewer checks instead of failing on a missing name. If the table is absent,
        /// only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_zvtran()
        {
            // Opens the phase for this table. LogPhaseEnd at the bottom of the method closes it on
            // every path, including when the table does not exist, so the two calls always come as
            // a pair.
            HealthCheckerFeedback.LogPhaseStart("Table zvtran", "zvtran", "VAT Transactions");

            // When the table is missing, the whole body is skipped and control falls straight to
            // LogPhaseEnd. No error is logged for the absence itself.
            if (Database.DoesTableExist("zvtran"))
            {
                //Grab the fields in the table
                string[] fieldNames = Database.GetAllFieldNames("zvtran", "");

                //do null check first
                //create list of fields
                List<string> nullCheckFields = new List<string>();
                // Fields in this list are read once per row only to force the provider to convert
                // the stored value. A conversion failure is caught and reported at that point,
                // before any typed getter is tried on the field. The list is filled only while the
                // InvalidValues rule is on, and only with columns that exist, so it can end up
                // empty.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id")) nullCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_fcdec")) nullCheckFields.Add("va_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_setdisc")) nullCheckFields.Add("va_setdisc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_trvalue")) nullCheckFields.Add("va_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_fcval")) nullCheckFields.Add("va_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_vatval")) nullCheckFields.Add("va_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_cost")) nullCheckFields.Add("va_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_fccost")) nullCheckFields.Add("va_fccost");
                // va_vatrate goes through the same forced read as the other numeric fields. Its
                // later range check in the switch is skipped if the read fails here.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_vatrate")) nullCheckFields.Add("va_vatrate");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_netmass")) nullCheckFields.Add("va_netmass");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_suppqty")) nullCheckFields.Add("va_suppqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_ssdval")) nullCheckFields.Add("va_ssdval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_ssdfval")) nullCheckFields.Add("va_ssdfval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_adjsv")) nullCheckFields.Add("va_adjsv");
                // state, va_source and va_trtype are never force-read in this list. Because of
                // that, readerErrors never holds them, and their cases in the switch below always
                // run whenever those columns exist.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("va_fcvat")) nullCheckFields.Add("va_fcvat");

                //create list of fields
                List<KeyValuePair<int, string>> dateCheckFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a position in fieldNames with the column name, and that
                // position is later passed to the reader as an ordinal. These checks therefore
                // rely on GetAllFieldNames listing the columns in the same order that SELECT *
                // returns them. The list is filled only while the InvalidDate rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_trdate")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_trdate"), "va_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_taxdate")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_taxdate"), "va_taxdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_ovrdate")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_ovrdate"), "va_ovrdate"));
                // The va_comm*, va_cmmesl2 and va_snapdt columns are treated as dates here exactly
                // like va_trdate. At the check below they are read with GetDateTime, which throws
                // for a column that does not hold a date type.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_commvat")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_commvat"), "va_commvat"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_commesl")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_commesl"), "va_commesl"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_commssd")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_commssd"), "va_commssd"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_commrc")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_commrc"), "va_commrc"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_cmmesl2")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_cmmesl2"), "va_cmmesl2"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("va_snapdt")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_snapdt"), "va_snapdt"));

                // Unlike the two lists above, this one is filled without any rule test. Each
                // switch case below checks its own rule instead. So whenever the table has any of
                // these columns, the list is non-empty and the full-table read below takes place,
                // even if every value rule is switched off.
                List<KeyValuePair<int, string>> emptyCheckFields = new List<KeyValuePair<int, string>>();
                // id appears both here and in the forced-read list. If its forced read failed for
                // a row, its empty check is skipped for that row through readerErrors.
                if (fieldNames.Contains("id")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is in this list only, so it is checked for being empty but never
                // force-read. Its value is also used on every row to decide between warning and
                // error.
                if (fieldNames.Contains("state")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("va_source")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_source"), "va_source"));
                // va_trtype is added here, but its case below has only a code-list check and no
                // empty check. A null va_trtype is therefore never reported.
                if (fieldNames.Contains("va_trtype")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_trtype"), "va_trtype"));
                if (fieldNames.Contains("va_fcdec")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_fcdec"), "va_fcdec"));
                if (fieldNames.Contains("va_setdisc")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_setdisc"), "va_setdisc"));
                if (fieldNames.Contains("va_trvalue")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_trvalue"), "va_trvalue"));
                if (fieldNames.Contains("va_fcval")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_fcval"), "va_fcval"));
                if (fieldNames.Contains("va_vatval")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_vatval"), "va_vatval"));
                if (fieldNames.Contains("va_cost")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_cost"), "va_cost"));
                if (fieldNames.Contains("va_fccost")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_fccost"), "va_fccost"));
                if (fieldNames.Contains("va_vatrate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_vatrate"), "va_vatrate"));
                if (fieldNames.Contains("va_netmass")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_netmass"), "va_netmass"));
                if (fieldNames.Contains("va_suppqty")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_suppqty"), "va_suppqty"));
                if (fieldNames.Contains("va_ssdval")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_ssdval"), "va_ssdval"));
                if (fieldNames.Contains("va_ssdfval")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_ssdfval"), "va_ssdfval"));
                if (fieldNames.Contains("va_adjsv")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_adjsv"), "va_adjsv"));
                if (fieldNames.Contains("va_fcvat")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("va_fcvat"), "va_fcvat"));

                // The scan runs if any list has work. Given how emptyCheckFields is built, this is
                // false only when none of the listed columns exist in the table.
                if (nullCheckFields.Count > 0 || dateCheckFields.Count > 0 || emptyCheckFields.Count > 0)
                {
                    // Shows progress text for the user. The timing key started on the next line is
                    // ended with the same string after the scan, even when the reader comes back
                    // null.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,Summary,Invalid values");
                    // One streaming pass over the whole table feeds all three kinds of row checks,
                    // so each row is fetched once no matter how many rules are enabled.
                    SqlDataReader drTable = Database.GetDataReader("SELECT * FROM [zvtran]", "zvtran", "");
                    // A null reader skips the row loop entirely. The end time below is still
                    // logged, so the timing pair stays balanced.
                    if (drTable != null)
                    {
                        int recordCount = 0;
                        // firstError is shared by every row and every field in this scan. It is
                        // true only until the first issue is logged from the forced reads or the
                        // switch, and after that every later call from those places passes false.
                        // The date checks ignore it and always pass true.
                        bool firstError = true;
                        int batchCount = 0;
                        string value = string.Empty;

                        // The cancel flag is tested before Read, so once it is set no further row
                        // is fetched, and the loop ends with the current row fully checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && drTable.Read())
                        {
                            // Created anew for each row, so a field that failed to read on one row
                            // is still checked normally on the next.
                            List<string> readerErrors = new List<string>();
                            // If nullCheckFields is empty because the InvalidValues rule is off,
                            // this loop does nothing. In that case the progress counter below
                            // never advances and no batch messages are shown.
                            foreach (string dataField in nullCheckFields)
                            {
                                try
                                {
                                    // The indexer read converts the stored value, which is where a
                                    // bad value makes the provider throw. The resulting string
                                    // itself plays no further part in any check.
                                    value = drTable[dataField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The start of the exception message decides the wording. That
                                    // one message gets text blaming a value too large for the
                                    // field, and any other InvalidOperationException gets its own
                                    // message appended.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Cannot read value from 'zvtran.{dataField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Cannot read value from 'zvtran.{dataField}'. Reason: {ex.Message}.", "id", "Id", firstError);

                                    // Marks the field so its case in the switch below is skipped
                                    // for this row, which stops a second read from failing on the
                                    // same value.
                                    readerErrors.Add(dataField);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are reported
                                    // but not added to readerErrors. Their field still goes
                                    // through the switch below on this row.
                                    HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Cannot read value from 'zvtran.{dataField}'. Reason: {ex.Message}.", "id", "Id", firstError);
                                    firstError = false;
                                }

                                //increment record count
                                recordCount++;

                                //let the user know that the process is busy
                                if (recordCount == 100000)
                                {
                                    // The counter rises once for each forced field read, not once
                                    // per row. For example, with all 15 fields in nullCheckFields
                                    // it reaches 100000 during the 6667th row, which produces
                                    // batch message 1. It is then reset to 0.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    recordCount = 0;
                                }
                            }

                            // Every non-null date is tested against two year thresholds. An issue
                            // here is logged with the first-issue argument set to true every time,
                            // no matter what firstError holds.
                            foreach (KeyValuePair<int, string> dataField in dateCheckFields)
                            {
                                // A null date is skipped here. Null datecreated or datemodified
                                // values are instead caught by their empty checks in the switch.
                                if (!drTable.IsDBNull(dataField.Key))
                                {
                                    DateTime checkDate = drTable.GetDateTime(dataField.Key);
                                    // Years from 1899 on pass. A year from 1753 to 1898 gives a
                                    // warning, and a year before 1753 gives an error. For example,
                                    // 1752-12-31 is an error, 1850-06-01 is a warning, and
                                    // 1899-01-01 passes.
                                    if (checkDate.Year < 1899)
                                    {
                                        if (checkDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Invalid date '{checkDate.ToString("dd/MM/yyyy")}' in field '{dataField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Suspect date '{checkDate.ToString("dd/MM/yyyy")}' in field '{dataField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //check for state = 2. We only need to do this check once
                            bool IsDeletingRecord = (fieldNames.Contains("state")) && (drTable["state"].ToString() == "2");
                            // IsDeletingRecord, set just above, turns every empty-value error in
                            // this loop into a warning for rows whose state reads "2". The
                            // code-list and range findings keep their fixed severity.
                            foreach (KeyValuePair<int, string> dataField in emptyCheckFields)
                            {
                                //check we didnt physically get an error reading the field earlier
                                if (!readerErrors.Contains(dataField.Value))
                                {
                                    // Each field name leads to its own hard-coded checks, and each
                                    // check first asks DoCheckRule whether its rule is enabled. A
                                    // name with no matching case would simply be ignored.
                                    switch (dataField.Value)
                                    {
                                        // Only the empty check applies to id. Its duplicates are
                                        // handled by the separate GROUP BY pass after the scan.
                                        case "id":
                                            {
                                                //EMPTY CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesIdentityNumericZero)) //int
                                                {
                                                    // && binds tighter than ||, so a null id is always
                                                    // reported, while an id of 0 is reported only when
                                                    // IsPreMigrationHealthCheck is false. For example,
                                                    // in a pre-migration run a row with id 0 passes, but
                                                    // a row with a null id is still logged.
                                                    if (drTable.IsDBNull(dataField.Key) || drTable.GetInt32Safe(dataField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        // For a row whose state is 2 the finding drops to a
                                                        // warning, and for all other rows it is an error.
                                                        // The same choice is repeated in every empty check
                                                        // below.
                                                        if (IsDeletingRecord)
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.id' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.id' value is empty but should have a value", "id", "Id", firstError);

                                                        // From here on, every later finding in this scan
                                                        // passes false as its first-issue argument.
                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // A date counts as empty when it is null or equals
                                        // VariantBlankDate. The check runs under the
                                        // InvalidValuesIdentityNumericZero rule, the same rule
                                        // used for the numeric id.
                                        case "datecreated":
                                            {
                                                //EMPTY CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesIdentityNumericZero)) //date
                                                {
                                                    // Comparing with == needs an exact DateTime match,
                                                    // so only a value equal to VariantBlankDate counts
                                                    // as empty. Any other old date is left to the year
                                                    // checks above.
                                                    if (drTable.IsDBNull(dataField.Key) || drTable.GetDateTime(dataField.Key) == VariantBlankDate)
                                                    {
                                                        if (IsDeletingRecord)
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.datecreated' value is empty but should have a value", "id", "Id", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // Same rule and test as datecreated, applied to the
                                        // datemodified column.
                                        case "datemodified":
                                            {
                                                //EMPTY CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesIdentityNumericZero)) //date
                                                {
                                                    if (drTable.IsDBNull(dataField.Key) || drTable.GetDateTime(dataField.Key) == VariantBlankDate)
                                                    {
                                                        if (IsDeletingRecord)
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.datemodified' value is empty but should have a value", "id", "Id", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // state is read as a 16-bit value. A null or 0 counts as
                                        // empty.
                                        case "state":
                                            {
                                                //EMPTY CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesIdentityNumericZero)) //short
                                                {
                                                    // A state of 0 is reported here. A state of 2 is not
                                                    // empty, but it still turns this same finding into a
                                                    // warning through IsDeletingRecord, which only
                                                    // matters when the state is 0.
                                                    if (drTable.IsDBNull(dataField.Key) || drTable.GetInt16Safe(dataField.Key) == 0)
                                                    {
                                                        if (IsDeletingRecord)
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.state' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.state' value is empty but should have a value", "id", "Id", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // va_source gets two independent checks under two
                                        // different rules. First, a non-null value must be one of
                                        // three codes. Second, the value must not be null or an
                                        // empty string.
                                        case "va_source":
                                            {
                                                //UNRECOGNIZED CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCodeString)) //string
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        string codeValue = drTable.GetStringSafe(dataField.Key);
                                                        // C# string != compares ordinally, so a lowercase
                                                        // "n" is reported as unrecognized. An unrecognized
                                                        // code is always a warning, never an error.
                                                        if (codeValue != "N" && codeValue != "P" && codeValue != "S")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Unrecognized code '{codeValue.ToKeyDisplayText()}' in field 'zvtran.{dataField.Value}'. Recognized codes are 'N, P, S'", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //EMPTY CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesIdentityNumericZero)) //string
                                                {
                                                    // An empty string fails both checks. With both rules
                                                    // on, it produces an unrecognized-code warning above
                                                    // and an empty-value error or warning here.
                                                    if (drTable.IsDBNull(dataField.Key) || drTable.GetStringSafe(dataField.Key) == "")
                                                    {
                                                        if (IsDeletingRecord)
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_source' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_source' value is empty but should have a value", "id", "Id", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // Only the code-list check exists for va_trtype. Null
                                        // values pass, and an unknown code gives a warning.
                                        case "va_trtype":
                                            {
                                                //UNRECOGNIZED CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCodeString)) //string
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        string codeValue = drTable.GetStringSafe(dataField.Key);
                                                        // Nine single-letter codes are accepted. Any other
                                                        // value, including an empty string, is reported with
                                                        // the list in alphabetical order.
                                                        if (codeValue != "I" && codeValue != "C" && codeValue != "A" && codeValue != "R" && codeValue != "D" && codeValue != "P" && codeValue != "F" && codeValue != "B" && codeValue != "J")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Unrecognized code '{codeValue.ToKeyDisplayText()}' in field 'zvtran.{dataField.Value}'. Recognized codes are 'A, B, C, D, F, I, J, P, R'", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // The numeric cases from here on share one pattern.
                                        // InvalidValuesType1 controls the minimum test,
                                        // InvalidValuesType2 the maximum test, and each test skips
                                        // nulls and zero. For va_fcdec the range is 0 to 9, and
                                        // breaches are errors.
                                        case "va_fcdec":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = 0m;
                                                        // value3 is used for the != 0 test and for the
                                                        // message text, while FieldValueIsLess reads the
                                                        // field again by ordinal for the comparison itself.
                                                        // A stored 0 is never reported by any minimum or
                                                        // maximum test below.
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fcdec' value '{value3}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 9m;
                                                        // For example, a va_fcdec of 12 exceeds 9 and is
                                                        // logged as an error showing '12'. A value of -1
                                                        // fails the minimum test above, and any value from 0
                                                        // to 9 passes both.
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fcdec' value '{value3}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // va_setdisc breaches are only warnings. The allowed range
                                        // is -999999999 (nine nines) to 9999999999 (ten nines).
                                        case "va_setdisc":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        // For example, -1000000000 is below this minimum and
                                                        // gives a warning, while -999999999 itself passes,
                                                        // since the test is strictly less than.
                                                        decimal minValue = -999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_setdisc' value '{value3}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 9999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_setdisc' value '{value3}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // va_trvalue breaches are warnings. The range is
                                        // -99999999999 (eleven nines) to 999999999999 (twelve
                                        // nines), and va_vatval, va_cost, va_netmass, va_suppqty
                                        // and va_ssdval below use the same limits.
                                        case "va_trvalue":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_trvalue' value '{value3}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        // For example, 1000000000000 is one above this
                                                        // maximum and gives a warning, while 999999999999
                                                        // passes.
                                                        decimal maxValue = 999999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_trvalue' value '{value3}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // va_fcval breaches are errors, not warnings. The range is
                                        // -9999999999 (ten nines) to 99999999999 (eleven nines),
                                        // and va_fccost, va_ssdfval and va_fcvat below share these
                                        // limits and this severity.
                                        case "va_fcval":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -9999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fcval' value '{value3}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fcval' value '{value3}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and warning severity as va_trvalue.
                                        case "va_vatval":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_vatval' value '{value3}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 999999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_vatval' value '{value3}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and warning severity as va_trvalue.
                                        case "va_cost":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_cost' value '{value3}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 999999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_cost' value '{value3}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and error severity as va_fcval.
                                        case "va_fccost":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -9999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fccost' value '{value3}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fccost' value '{value3}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // va_vatrate has the narrowest range of the numeric
                                        // fields: -9999 to 99999. Breaches are warnings.
                                        case "va_vatrate":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -9999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_vatrate' value '{value3}' is less than the expected minimum value '-9999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        // For example, a va_vatrate of 100000 gives a
                                                        // warning, while 99999 and -9999 both pass.
                                                        decimal maxValue = 99999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_vatrate' value '{value3}' is greater than the expected maximum value '99999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and warning severity as va_trvalue.
                                        case "va_netmass":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_netmass' value '{value3}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 999999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_netmass' value '{value3}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and warning severity as va_trvalue.
                                        case "va_suppqty":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_suppqty' value '{value3}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 999999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_suppqty' value '{value3}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and warning severity as va_trvalue.
                                        case "va_ssdval":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_ssdval' value '{value3}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 999999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Field 'zvtran.va_ssdval' value '{value3}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and error severity as va_fcval.
                                        case "va_ssdfval":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -9999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_ssdfval' value '{value3}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_ssdfval' value '{value3}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // va_adjsv is a decimal column but is checked in three
                                        // ways. There is a code-list check under the
                                        // InvalidValuesCodeString rule, and then a 0 to 9 range
                                        // check under the two Type rules.
                                        case "va_adjsv":
                                            {
                                                //UNRECOGNIZED CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCodeString)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal codeValue = drTable.GetDecimalSafe(dataField.Key);
                                                        // Decimal comparison ignores scale, so a stored 1.00
                                                        // counts as code 1. For example, 3 gives only an
                                                        // unrecognized-code warning because it is inside 0
                                                        // to 9. A value of 10 gives that warning plus a
                                                        // maximum error, and -1 gives the warning plus a
                                                        // minimum error.
                                                        if (codeValue != 0 && codeValue != 1 && codeValue != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("zvtran", drTable, $"Unrecognized code '{codeValue.ToKeyDisplayText()}' in field 'zvtran.{dataField.Value}'. Recognized codes are '0, 1, 2'", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = 0m;
                                                        // The != 0 guard means 0 never reaches this
                                                        // comparison. Only negative values can fail it.
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_adjsv' value '{value3}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 9m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_adjsv' value '{value3}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same limits and error severity as va_fcval. This is the
                                        // last case in the switch.
                                        case "va_fcvat":
                                            {
                                                //MINIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType1)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal minValue = -9999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsLess(dataField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fcvat' value '{value3}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                //MAXIMUM CHECK
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesType2)) //decimal
                                                {
                                                    if (!drTable.IsDBNull(dataField.Key))
                                                    {
                                                        decimal value3 = drTable.GetDecimalSafe(dataField.Key);
                                                        decimal maxValue = 99999999999m;
                                                        if (value3 != 0 && drTable.FieldValueIsGreater(dataField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Field 'zvtran.va_fcvat' value '{value3}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        // The reader is closed before any later pass opens its own query, so only
                        // one reader from this method is open at a time.
                        drTable.Close();
                        drTable = null;
                    }
                    // Ends the timing started before the scan. It runs after the scan whether the
                    // reader was null, the table was fully read, or the loop stopped on
                    // cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,Summary,Invalid values");
                }

                // The timing for this pass is logged whenever the Duplicates rule is on, even when
                // the query below is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,Summary,Duplicates");
                    // The query is skipped after cancellation, in a pre-migration run, or when
                    // there is no id column. This matches the id empty check, which also ignores
                    // id 0 in pre-migration runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, together
                        // with its count. So an id stored three times yields one finding, not
                        // three.
                        SqlDataReader drTable = Database.GetDataReader($"SELECT [id], count(*) FROM [zvtran] GROUP BY [id] HAVING count(*) > 1", "zvtran", "");
                        if (drTable != null)
                        {
                            int recordCount = 0;
                            while (drTable.Read())
                            {
                                // The first-issue argument is true for the first duplicate and
                                // again each time the counter wraps. For example, rows 1, 100001
                                // and 200001 pass true. Cancellation is not polled inside this
                                // loop.
                                HealthCheckerFeedback.LogTableError("zvtran", drTable, $"Duplicate values '{drTable.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (recordCount == 0));
                                recordCount++;
                                // The reset to 0 is what makes the next row's recordCount == 0
                                // test true again. The counter has no other use.
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }
                            drTable.Close();
                            drTable = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,Summary,Duplicates");
                }

                // Each block below checks one foreign key against one parent table. It runs only
                // when the child column exists, the parent key column exists, and no cancellation
                // has been seen before the block starts.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // The start and end times for this block use a key naming vcomm, so each
                    // parent table is timed on its own.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("va_commod"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,vcomm,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The second argument passes zvtran alongside the parent table name. If
                        // the parent lacks vc_commod, no query runs, but the end time is still
                        // logged.
                        string[] foreignFieldNames = Database.GetAllFieldNames("vcomm", "zvtran");
                        if (foreignFieldNames.Contains("vc_commod"))
                        {
                            // A child row is returned when its va_commod matches no vc_commod. In
                            // SQL a NULL compared with <> '' is not true, so both NULL and
                            // empty-string keys are left out, and only non-blank keys with no
                            // parent are reported.
                            SqlDataReader drFD1 = Database.GetDataReader($"SELECT child.* FROM [zvtran] child LEFT OUTER JOIN [vcomm] parent on child.[va_commod] = parent.[vc_commod] where parent.[vc_commod] is null and (child.[va_commod] <> \'\') ", "zvtran", "");
                            if (drFD1 != null)
                            {
                                int recordCount = 0;
                                while (drFD1.Read())
                                {
                                    // Every orphan is an error, and the foreign key value goes
                                    // through ToKeyDisplayText for the message. The first-issue
                                    // argument follows the same wrap-at-100000 pattern as the
                                    // duplicates pass.
                                    HealthCheckerFeedback.LogTableError("zvtran", drFD1, $"Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '{drFD1["va_commod"].ToKeyDisplayText()}'", "id", "Id", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                drFD1.Close();
                                drFD1 = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,vcomm,Orphans");
                    }

                    // Same pattern as the vcomm block, checking va_country against vt_country in
                    // vcntry.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("va_country"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,vcntry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreignFieldNames = Database.GetAllFieldNames("vcntry", "zvtran");
                        if (foreignFieldNames.Contains("vt_country"))
                        {
                            SqlDataReader drFKCV = Database.GetDataReader($"SELECT child.* FROM [zvtran] child LEFT OUTER JOIN [vcntry] parent on child.[va_country] = parent.[vt_country] where parent.[vt_country] is null and (child.[va_country] <> \'\') ", "zvtran", "");
                            if (drFKCV != null)
                            {
                                int recordCount = 0;
                                while (drFKCV.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("zvtran", drFKCV, $"Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '{drFKCV["va_country"].ToKeyDisplayText()}'", "id", "Id", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                drFKCV.Close();
                                drFKCV = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,vcntry,Orphans");
                    }

                    // Same pattern, checking va_fcurr against xc_curr in zxchg.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("va_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreignFieldNames = Database.GetAllFieldNames("zxchg", "zvtran");
                        if (foreignFieldNames.Contains("xc_curr"))
                        {
                            SqlDataReader drFXCurr = Database.GetDataReader($"SELECT child.* FROM [zvtran] child LEFT OUTER JOIN [zxchg] parent on child.[va_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[va_fcurr] <> \'\') ", "zvtran", "");
                            if (drFXCurr != null)
                            {
                                int recordCount = 0;
                                while (drFXCurr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("zvtran", drFXCurr, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{drFXCurr["va_fcurr"].ToKeyDisplayText()}'", "id", "Id", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                drFXCurr.Close();
                                drFXCurr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,zxchg,Orphans");
                    }

                    // va_account is checked against pname only for rows whose va_source is 'P'.
                    // Both columns must exist before the block runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("va_account") && fieldNames.Contains("va_source"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreignFieldNames = Database.GetAllFieldNames("pname", "zvtran");
                        if (foreignFieldNames.Contains("pn_account"))
                        {
                            // The ON clause ties the match to source 'P', and the WHERE clause
                            // keeps only 'P' rows. So a 'P' account missing from pname is
                            // reported, while rows with 'S' or 'N' sources are never returned by
                            // this query.
                            SqlDataReader drFX3HRM3 = Database.GetDataReader($"SELECT child.* FROM [zvtran] child LEFT OUTER JOIN [pname] parent on child.[va_account] = parent.[pn_account] and child.[va_source] = 'P' where parent.[pn_account] is null and (child.[va_account] <> \'\' and child.[va_source] <> \'\') and (child.[va_source] = 'P')", "zvtran", "");
                            if (drFX3HRM3 != null)
                            {
                                int recordCount = 0;
                                while (drFX3HRM3.Read())
                                {
                                    // The reported key joins account and source with a bar, for
                                    // example an account value followed by |P, so both parts of
                                    // the lookup appear in the message.
                                    HealthCheckerFeedback.LogTableError("zvtran", drFX3HRM3, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{drFX3HRM3["va_account"].ToKeyDisplayText()}|{drFX3HRM3["va_source"].ToKeyDisplayText()}'", "id", "Id", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                drFX3HRM3.Close();
                                drFX3HRM3 = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,pname,Orphans");
                    }

                    // Mirror of the pname block for source 'S', checking va_account against
                    // sn_account in sname. Rows with source 'N' are checked by neither block.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("va_account") && fieldNames.Contains("va_source"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] foreignFieldNames = Database.GetAllFieldNames("sname", "zvtran");
                        if (foreignFieldNames.Contains("sn_account"))
                        {
                            // The ON and WHERE clauses both fix the source to 'S', so each 'S'
                            // account missing from sname yields one error row.
                            SqlDataReader drFXHRM3 = Database.GetDataReader($"SELECT child.* FROM [zvtran] child LEFT OUTER JOIN [sname] parent on child.[va_account] = parent.[sn_account] and child.[va_source] = 'S' where parent.[sn_account] is null and (child.[va_account] <> \'\' and child.[va_source] <> \'\') and (child.[va_source] = 'S')", "zvtran", "");
                            if (drFXHRM3 != null)
                            {
                                int recordCount = 0;
                                while (drFXHRM3.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("zvtran", drFXHRM3, $"Referential integrity issue. No matching record can be found in 'sname' for foreign key '{drFXHRM3["va_account"].ToKeyDisplayText()}|{drFXHRM3["va_source"].ToKeyDisplayText()}'", "id", "Id", (recordCount == 0));

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                drFXHRM3.Close();
                                drFXHRM3 = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,sname,Orphans");
                    }
                    
                    // Logged whenever the Orphans rule is on, even if cancellation or missing
                    // columns skipped every block above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,Orphans");
                }
            }
            
            // Closes the phase opened at the start of the method. It is reached on every path,
            // including when zvtran does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
