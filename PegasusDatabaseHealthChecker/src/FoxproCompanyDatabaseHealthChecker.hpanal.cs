/*
 * Scans the hpanal table of a Foxpro company database and reports bad data through
 * HealthCheckerFeedback, as one partial piece of FoxproCompanyDatabaseHealthChecker.
 * ValidateTable_hpanal first reads the table's field names. It then builds three lists of fields
 * to check, based on which fields exist and which rules DoCheckRule enables, and streams every
 * record once through an OleDb reader. That pass tests whether decimals can be read, flags very
 * old dates and missing values, and checks permitted codes and numeric ranges. Afterwards separate
 * queries look for repeated id values and for hpanal rows whose keys have no match in pname or
 * ppurch. Each stage is bracketed by LogStartTime and LogEndTime calls, and the whole run sits
 * between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Checker for a Foxpro Opera Company
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing and reports only through HealthCheckerFeedback. It relies on the
        /// inherited Database, IsPreMigrationHealthCheck and VariantBlankDate members. DoCheckRule
        /// is consulted before each kind of check, so switching a rule off stops that check from
        /// running at all.
        /// </summary>
        private void ValidateTable_hpanal()
        {
            
            // The phase is opened before the existence test, and LogPhaseEnd at the bottom runs
            // either way. A company without this table still gets an opened and closed phase with
            // no checks in it.
            HealthCheckerFeedback.LogPhaseStart("Table hpanal", "hpanal", "History");

            // Every check below sits inside this test, so nothing else is queried when the table
            // is missing.
            if (Database.DoesTableExist("hpanal"))
            {
                // Field names drive every later decision. A field absent from this array is never
                // read, so tables that lack some of these columns are handled by simply skipping
                // the checks for them.
                string[] hpanalFields = Database.GetAllFieldNames("hpanal");

                // Each line adds its field only when the IdentifyDecimalFields rule is on and the
                // field exists. These fields are read on every record purely to see whether the
                // provider can produce a value at all.
                var hpanalDecimalFields = new List<string>();
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IdentifyDecimalFields) && hpanalFields.Contains("id")) hpanalDecimalFields.Add("id");
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IdentifyDecimalFields) && hpanalFields.Contains("pa_trvalue")) hpanalDecimalFields.Add("pa_trvalue");
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IdentifyDecimalFields) && hpanalFields.Contains("pa_qty")) hpanalDecimalFields.Add("pa_qty");
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.IdentifyDecimalFields) && hpanalFields.Contains("pa_adjsv")) hpanalDecimalFields.Add("pa_adjsv");

                // Each entry pairs a reader ordinal with a field name. Adding 1 to the field's
                // array index skips the recno column that the invalid-values query selects ahead
                // of *. For example, a field at index 3 in hpanalFields is read from ordinal 4.
                // The list is only filled when the SuspectDateFields rule is on.
                var hpanalDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.SuspectDateFields) && hpanalFields.Contains("datecreated")) hpanalDateFields.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.SuspectDateFields) && hpanalFields.Contains("datemodified")) hpanalDateFields.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.SuspectDateFields) && hpanalFields.Contains("pa_trdate")) hpanalDateFields.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("pa_trdate") + 1, "pa_trdate"));

                // Unlike the two lists above, this one is built whatever the rules, because the
                // rules are tested per record inside the switch below. The order of these lines
                // fixes the order in which checks run for each record.
                var hpanalColumns = new List<KeyValuePair<int, string>>();
                if (hpanalFields.Contains("id")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("id") + 1, "id"));
                if (hpanalFields.Contains("datecreated")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (hpanalFields.Contains("datemodified")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (hpanalFields.Contains("state")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("state") + 1, "state"));
                if (hpanalFields.Contains("pa_trtype")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("pa_trtype") + 1, "pa_trtype"));
                if (hpanalFields.Contains("pa_trvalue")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("pa_trvalue") + 1, "pa_trvalue"));
                if (hpanalFields.Contains("pa_advance")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("pa_advance") + 1, "pa_advance"));
                if (hpanalFields.Contains("pa_qty")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("pa_qty") + 1, "pa_qty"));
                if (hpanalFields.Contains("pa_adjsv")) hpanalColumns.Add(new KeyValuePair<int, string>(hpanalFields.GetArrayIndex("pa_adjsv") + 1, "pa_adjsv"));

                // hpanalColumns gets an entry for any of the nine listed fields that exists. This
                // block is therefore skipped only when none of them is present, not when all the
                // rules are off.
                if (hpanalDecimalFields.Count > 0 || hpanalDateFields.Count > 0 || hpanalColumns.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,Summary,Invalid values");
                    // RecNo() comes first, aliased recno, which makes it ordinal 0. That is why
                    // every ordinal stored above is shifted by one. The reader is also passed to
                    // each log call with the current row.
                    OleDbDataReader tableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM hpanal", "hpanal", "");

                    // A null reader skips the record scan, but the end time below is still logged,
                    // so the timing pair stays balanced.
                    if (tableReader != null)
                    {
                        // inBatch counts decimal-field reads, not records. With four decimal
                        // fields, for example, a batch message appears every 25,000 records.
                        // errorOnly starts true, is cleared by the first issue logged in this scan
                        // and is never set back.
                        int inBatch = 0;
                        bool errorOnly = true;
                        int batchNo = 0;
                        string valueAsString = string.Empty;
                        // Cancellation is checked before each record, so a cancelled run stops
                        // between records and falls through to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
                        {
                            // Recreated for every record. It collects decimal fields that failed
                            // to read, so the column checks for the same record can skip them.
                            var conversionErrors = new List<string>();

                            foreach (string fieldName in hpanalDecimalFields)
                            {
                                try
                                {
                                    // Reading through the indexer forces the provider to produce
                                    // the decimal value, and that is where an oversized value
                                    // fails.
                                    valueAsString = tableReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException exDecimalSize)
                                {
                                    // The exception message is matched by its opening words to
                                    // choose the more specific explanation. Any other
                                    // InvalidOperationException gets its own message appended
                                    // instead.
                                    if (exDecimalSize.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Cannot read value from 'hpanal." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", errorOnly);
                                    else
                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Cannot read value from 'hpanal." + fieldName + "'. Reason: " + exDecimalSize.Message + ".", "id", "Unique ID", errorOnly);
                                    // Only this catch records the field in conversionErrors. A
                                    // failure caught by the general handler below is logged, but
                                    // its column checks still run for the record.
                                    conversionErrors.Add(fieldName);
                                    errorOnly=false;
                                }
                                catch (System.Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Cannot read value from 'hpanal." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", errorOnly);
                                    errorOnly=false;
                                }

                                // Counted once per decimal field per record. For example, 100,000
                                // records with one decimal field produce batch 1 on the last
                                // record, and the counter then restarts at 0.
                                inBatch ++;
                                if (inBatch == 100000)
                                {
                                    batchNo ++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    inBatch = 0;
                                }
                            }

                            foreach (var dateColumn in hpanalDateFields)
                            {
                                // Null dates are skipped and years from 1899 on pass silently.
                                // Earlier years are graded below: for example 1600 logs an error
                                // and 1850 logs a warning. These calls pass true rather than
                                // errorOnly and do not clear it.
                                if (!tableReader.IsDBNull(dateColumn.Key) && tableReader.GetDateTime(dateColumn.Key).Year < 1899)
                                {
                                    // The date is read again here for the message and the grading.
                                    // Years 1753 to 1898 count as suspect rather than invalid.
                                    DateTime valueAsDate = tableReader.GetDateTime(dateColumn.Key);
                                    if (valueAsDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Invalid date '" + valueAsDate.ToString("dd/MM/yyyy") + "' in field '" + dateColumn.Value + "'. Cannot have a date prior to 01/01/1753.","id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Suspect date '" + valueAsDate.ToString("dd/MM/yyyy") + "' in field '" + dateColumn.Value + "'. Very old date encountered.","id", "Unique ID", true);
                                }
                            }

                            // Evaluated once per record, before the column checks. A state whose
                            // text is 2 turns each missing-value finding below into a warning
                            // instead of an error. When the table has no state field, no record is
                            // treated this way.
                            bool isDeletedRecord = hpanalFields.Contains("state") && tableReader["state"].ToString() == "2";

                            foreach (var fieldInfo in hpanalColumns)
                            {
                                // Skipping fields already logged as unreadable avoids a second
                                // failing read in the id, pa_trvalue, pa_qty and pa_adjsv cases,
                                // which all read decimals.
                                if (! conversionErrors.Contains(fieldInfo.Value))
                                {
                                    switch(fieldInfo.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckMissingColumnData))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported. A zero id is reported only when this is
                                                // not a pre-migration health check.
                                                if (tableReader.IsDBNull(fieldInfo.Key) || tableReader.GetDecimalSafe(fieldInfo.Key) == 0M && ! IsPreMigrationHealthCheck)
                                                {
                                                    // Same choice as the other missing-value cases: a
                                                    // record with state 2 gets a warning and any other
                                                    // record gets an error. Either way errorOnly is
                                                    // cleared.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Field 'hpanal.id' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Field 'hpanal.id' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    errorOnly = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckMissingColumnData))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a null.
                                                if (tableReader.IsDBNull(fieldInfo.Key) || tableReader.GetDateTime(fieldInfo.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Field 'hpanal.datecreated' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Field 'hpanal.datecreated' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    errorOnly = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckMissingColumnData))
                                            {
                                                if (tableReader.IsDBNull(fieldInfo.Key) || tableReader.GetDateTime(fieldInfo.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Field 'hpanal.datemodified' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Field 'hpanal.datemodified' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    errorOnly = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckMissingColumnData))
                                            {
                                                // Zero is treated as empty as well as null.
                                                if (tableReader.IsDBNull(fieldInfo.Key) || tableReader.GetInt16Safe(fieldInfo.Key) == 0)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Field 'hpanal.state' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, "Field 'hpanal.state' value is empty but should have a value", "id", "Unique ID", errorOnly);
                                                    errorOnly = false;
                                                }
                                            }
                                            break;
                                        case "pa_trtype":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.PermittedValueListCheck))

                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    string valueAsCode = tableReader.GetStringSafe(fieldInfo.Key);
                                                    if (valueAsCode != "I" && valueAsCode != "C")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Unrecognized code '" + valueAsCode.ToKeyDisplayText() + "' in field 'hpanal." + fieldInfo.Value + "'. Recognized codes are 'C, I'", "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_trvalue":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.UnusualSignedValue))
                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal valueAsDecimal = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    // The lower bound has eleven nines and the upper
                                                    // bound below has twelve. So -150000000000 is
                                                    // flagged here, while 150000000000 passes both
                                                    // tests. Zero skips the comparison because it lies
                                                    // inside the range.
                                                    decimal minValue = -99999999999;
                                                    if (valueAsDecimal != 0 && tableReader.FieldValueIsLess<decimal>(fieldInfo.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, string.Format("Field 'hpanal.pa_trvalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", valueAsDecimal), "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            // The signed and unsigned rules are tested
                                            // independently, each reading the value again. Either
                                            // one can be enabled without the other.
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.UnusualUnsignedValue))
                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal valueAsDecimal = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (valueAsDecimal != 0 && tableReader.FieldValueIsGreater<decimal>(fieldInfo.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, string.Format("Field 'hpanal.pa_trvalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", valueAsDecimal), "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_advance":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.PermittedValueListCheck))

                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    string valueAsCode = tableReader.GetStringSafe(fieldInfo.Key);
                                                    // Empty text is a recognised code here, so a blank
                                                    // pa_advance passes. A null is skipped before the
                                                    // list test.
                                                    if (valueAsCode != "" && valueAsCode != "N" && valueAsCode != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Unrecognized code '" + valueAsCode.ToKeyDisplayText() + "' in field 'hpanal." + fieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_qty":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.UnusualSignedValue))
                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal valueAsDecimal = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    // pa_qty allows -99999999 to 999999999, that is
                                                    // eight and nine nines. For example, 1000000000
                                                    // produces the maximum warning below.
                                                    decimal minValue = -99999999;
                                                    if (valueAsDecimal != 0 && tableReader.FieldValueIsLess<decimal>(fieldInfo.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, string.Format("Field 'hpanal.pa_qty' value '{0}' is less than the expected minimum value '-99999999' for this field", valueAsDecimal), "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.UnusualUnsignedValue))
                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal valueAsDecimal = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal maxValue = 999999999;
                                                    if (valueAsDecimal != 0 && tableReader.FieldValueIsGreater<decimal>(fieldInfo.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, string.Format("Field 'hpanal.pa_qty' value '{0}' is greater than the expected maximum value '999999999' for this field", valueAsDecimal), "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_adjsv":
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.PermittedValueListCheck))

                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    // Codes are compared as decimals, so 1.0 matches 1.
                                                    // A value such as 5 is warned about here but passes
                                                    // the range checks below. A value of 12 gets this
                                                    // warning and also the maximum error, if those rules
                                                    // are on.
                                                    decimal valueAsCode = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    if (valueAsCode != 0 && valueAsCode != 1 && valueAsCode != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hpanal", tableReader, "Unrecognized code '" + valueAsCode.ToKeyDisplayText() + "' in field 'hpanal." + fieldInfo.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            // Range findings on pa_adjsv are logged as errors,
                                            // whereas the pa_trvalue and pa_qty range findings are
                                            // warnings.
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.UnusualSignedValue))
                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal valueAsDecimal = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal minValue = 0;
                                                    if (valueAsDecimal != 0 && tableReader.FieldValueIsLess<decimal>(fieldInfo.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, string.Format("Field 'hpanal.pa_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", valueAsDecimal), "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.UnusualUnsignedValue))
                                            {
                                                if (!tableReader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal valueAsDecimal = tableReader.GetDecimalSafe(fieldInfo.Key);
                                                    // With a minimum of 0 and a maximum of 9, a listed
                                                    // code such as 1 never reaches these errors. Only
                                                    // negatives and values above 9 do.
                                                    decimal maxValue = 9;
                                                    if (valueAsDecimal != 0 && tableReader.FieldValueIsGreater<decimal>(fieldInfo.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hpanal", tableReader, string.Format("Field 'hpanal.pa_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", valueAsDecimal), "id", "Unique ID", errorOnly);
                                                        errorOnly = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }

                        }

                        // Closed once the loop ends, whether the scan was cancelled or ran out of
                        // records.
                        tableReader.Close();
                        tableReader = null;
                    }

                    // Logged even when the reader was null, so it always matches the LogStartTime
                    // above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,Summary,Invalid values");
                }

                // Runs whether or not the invalid-values scan ran, since it depends only on the
                // rule and on the id field.
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DuplicateKeyCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,Summary,Duplicates");
                    // Skipped for pre-migration checks and when the table has no id field.
                    // Cancellation is only noticed here, before the query, not while the results
                    // are read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && ! IsPreMigrationHealthCheck && hpanalFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping returns one row per repeated id value, not one per record. For
                        // example, three records sharing an id yield a single row and a single
                        // error.
                        OleDbDataReader duplicateCheckReader = Database.GetDataReader("SELECT id, count(*) FROM hpanal GROUP BY id HAVING count(*) > 1", "hpanal", "");

                        if (duplicateCheckReader != null)
                        {
                            int indupBatch = 0;
                            while (duplicateCheckReader.Read())
                            {
                                // indupBatch == 0 is true for the first row, and again after every
                                // 100,000 rows when the counter wraps back to 0.
                                HealthCheckerFeedback.LogTableError("hpanal", duplicateCheckReader, "Duplicate values '" + duplicateCheckReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", indupBatch == 0);
                                indupBatch++;
                                if (indupBatch == 100000)
                                    indupBatch = 0;
                            }

                            duplicateCheckReader.Close();
                            duplicateCheckReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,Summary,Duplicates");
                }

                // Each parent check runs only if hpanal has the child key field and the parent
                // table has its key field. A missing field on either side quietly skips that
                // check.
                if (DoCheckRule(Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OrphanedRecords))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && hpanalFields.Contains("pa_account"))
                    {
                        // The timing key names the parent table, so each orphan check is timed
                        // separately. The end time is logged even when pn_account is absent and no
                        // query runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        
                        string[] tableFields = Database.GetAllFieldNames("pname", "hpanal");
                        if (tableFields.Contains("pn_account"))
                        {
                            // The left outer join keeps hpanal rows that have no pname match, and
                            // IsNull on the parent key selects exactly those. Rows with an empty
                            // pa_account are excluded, so blank keys are not reported.
                            OleDbDataReader orphanCheckReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hpanal child LEFT OUTER JOIN pname parent on child.pa_account == parent.pn_account where IsNull(parent.pn_account) and (child.pa_account != \"\") ", "hpanal", "");
                            if (orphanCheckReader != null)
                            {
                                int inBatch = 0;
                                while (orphanCheckReader.Read())
                                {
                                    // Every orphan row is logged, with inBatch == 0 marking the
                                    // first row and each 100,000th. The loop does not test for
                                    // cancellation.
                                    HealthCheckerFeedback.LogTableError("hpanal", orphanCheckReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + orphanCheckReader["pa_account"].ToKeyDisplayText() + "'", "id", "Unique ID", inBatch == 0);
                                    inBatch++;
                                    if (inBatch == 100000)
                                        inBatch = 0;
                                }

                                orphanCheckReader.Close();
                                orphanCheckReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,pname,Orphans");
                    }
                    
                    // Runs even after the pname check has found orphans. Only cancellation, the
                    // rule or a missing pa_ancode field stops it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && hpanalFields.Contains("pa_ancode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,ppurch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        
                        string[] tableFields = Database.GetAllFieldNames("ppurch", "hpanal");
                        if (tableFields.Contains("pp_acode"))
                        {
                            // Same pattern as the pname query, matching pa_ancode against
                            // ppurch.pp_acode and leaving out empty pa_ancode values.
                            OleDbDataReader orphanCheckReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hpanal child LEFT OUTER JOIN ppurch parent on child.pa_ancode == parent.pp_acode where IsNull(parent.pp_acode) and (child.pa_ancode != \"\") ", "hpanal", "");
                            if (orphanCheckReader != null)
                            {
                                int inBatch = 0;
                                while (orphanCheckReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hpanal", orphanCheckReader, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + orphanCheckReader["pa_ancode"].ToKeyDisplayText() + "'", "id", "Unique ID", inBatch == 0);
                                    inBatch++;
                                    if (inBatch == 100000)
                                        inBatch = 0;
                                }

                                orphanCheckReader.Close();
                                orphanCheckReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,ppurch,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,Orphans");
                }


            }

            // Closes the phase opened at the top, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
