/*
 * Validates the fparm table of a FoxPro company database, reporting problems through
 * HealthCheckerFeedback as table errors or warnings. ValidateTable_fparm first reads the table's
 * column names and builds three column lists: columns to read as text, date columns, and columns
 * needing a value or range check. Entries are added only for columns that exist, and the first two
 * lists also need their rule type enabled. A single forward pass over every record with an
 * OleDbDataReader applies these checks, then a separate GROUP BY query reports repeated id values.
 * The base class supplies Database, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate,
 * and the feedback object's cancellation flag can end either pass early.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using HealthCheckersFeedback = Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation methods

        /// <summary>
        /// Every exit path reaches LogPhaseEnd at the bottom, so each phase start is matched by an
        /// end even when the table is missing, the reader is null or the run is cancelled.
        /// </summary>
        void ValidateTable_fparm()
        {
            // Opens the phase; the call at the end of the method closes it, so any early return
            // added here must still reach LogPhaseEnd.
            HealthCheckersFeedback.LogPhaseStart("Table fparm", "fparm", "Options");

            // When the table does not exist nothing is checked and no message is raised; only the
            // empty start/end phase pair is logged.
            if (Database.DoesTableExist("fparm"))
            {
                // The later Contains calls on this array use the default string comparer, so they
                // are case-sensitive; the names listed below only match if this call returns them
                // in lower case.
                string[] tableFieldNames = Database.GetAllFieldNames("fparm", "");

                /*
                 * Fields list that require various checks
                 */
                List<string> characterFieldList = new List<string>();
                // Columns in this list are read through the indexer and ToString so that values
                // the provider cannot convert are caught per field; the list is empty when the
                // physical check rule is off.
                if (DoCheckRule(HealthCheckerRuleTypes.PhysicalCheck) && tableFieldNames.Contains("id")) characterFieldList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.PhysicalCheck) && tableFieldNames.Contains("fp_periods")) characterFieldList.Add("fp_periods");
                if (DoCheckRule(HealthCheckerRuleTypes.PhysicalCheck) && tableFieldNames.Contains("fp_perno")) characterFieldList.Add("fp_perno");
                if (DoCheckRule(HealthCheckerRuleTypes.PhysicalCheck) && tableFieldNames.Contains("fp_year")) characterFieldList.Add("fp_year");
                if (DoCheckRule(HealthCheckerRuleTypes.PhysicalCheck) && tableFieldNames.Contains("fp_keep")) characterFieldList.Add("fp_keep");
                if (DoCheckRule(HealthCheckerRuleTypes.PhysicalCheck) && tableFieldNames.Contains("fp_deprun")) characterFieldList.Add("fp_deprun");

                // Each entry pairs a reader ordinal with a column name, and the ordinal is taken
                // from the position in tableFieldNames plus one.
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                // The extra one skips the leading recno column of the SELECT below, which assumes
                // "*" returns columns in the same order as GetAllFieldNames; for example, a column
                // at position 0 of tableFieldNames is read at ordinal 1.
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("datecreated")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("datemodified")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per1")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per1") + 1, "fp_per1"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per2")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per2") + 1, "fp_per2"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per3")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per3") + 1, "fp_per3"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per4")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per4") + 1, "fp_per4"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per5")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per5") + 1, "fp_per5"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per6")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per6") + 1, "fp_per6"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per7")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per7") + 1, "fp_per7"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per8")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per8") + 1, "fp_per8"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per9")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per9") + 1, "fp_per9"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per10")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per10") + 1, "fp_per10"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per11")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per11") + 1, "fp_per11"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per12")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per12") + 1, "fp_per12"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per13")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per13") + 1, "fp_per13"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_eoy")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_eoy") + 1, "fp_eoy"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per14")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per14") + 1, "fp_per14"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per15")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per15") + 1, "fp_per15"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per16")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per16") + 1, "fp_per16"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per17")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per17") + 1, "fp_per17"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per18")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per18") + 1, "fp_per18"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per19")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per19") + 1, "fp_per19"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per20")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per20") + 1, "fp_per20"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per21")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per21") + 1, "fp_per21"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per22")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per22") + 1, "fp_per22"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per23")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per23") + 1, "fp_per23"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFieldNames.Contains("fp_per24")) dateFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_per24") + 1, "fp_per24"));

                // Unlike the two lists above, this one is built without consulting any rule; each
                // switch branch below checks its own rule per record, so disabled rules still cost
                // a scan but report nothing.
                List<KeyValuePair<int, string>> mustHaveValueCheckFieldList = new List<KeyValuePair<int, string>>();
                // The same plus-one ordinal is used here, and the switch below relies on the names
                // in this list matching its case labels exactly.
                if (tableFieldNames.Contains("id")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (tableFieldNames.Contains("datecreated")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFieldNames.Contains("state")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                if (tableFieldNames.Contains("fp_periods")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_periods") + 1, "fp_periods"));
                if (tableFieldNames.Contains("fp_perno")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_perno") + 1, "fp_perno"));
                if (tableFieldNames.Contains("fp_year")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_year") + 1, "fp_year"));
                if (tableFieldNames.Contains("fp_keep")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_keep") + 1, "fp_keep"));
                if (tableFieldNames.Contains("fp_deprun")) mustHaveValueCheckFieldList.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fp_deprun") + 1, "fp_deprun"));

                // The record scan only runs when at least one list has entries, which in practice
                // happens whenever any of the must-have columns exist, even if every rule is
                // disabled.
                if (characterFieldList.Count > 0 || dateFieldList.Count > 0 || mustHaveValueCheckFieldList.Count > 0)
                {
                    HealthCheckersFeedback.LogPhaseMessage("Checking for invalid values");

                    // This start time is paired with the LogEndTime after the scan, which runs
                    // even when the reader could not be obtained.
                    HealthCheckersFeedback.LogStartTime("DHC.Table.fparm,Summary,Invalid values");

                    // RecNo() puts the FoxPro record number first in each row, which shifts every
                    // other column's ordinal by one and explains the plus-one offsets above.
                    OleDbDataReader rsData = Database.GetDataReader("SELECT RecNo() as recno, * FROM fparm", "fparm", "");

                    // A null reader skips all record checks silently; only the timing pair is
                    // still logged.
                    if (rsData != null)
                    {
                        // These counters span the whole scan rather than a single record, because
                        // they are declared outside the read loop.
                        int batchCount = 0;
                        // True until the first problem logged through it in this scan, then false
                        // for the rest; it is passed as the final argument of the LogTableError
                        // and LogTableWarning calls in this loop, except for the date messages,
                        // which always pass true.
                        bool errorsLogged = true;
                        int batch = 0;
                        string tempValue = string.Empty;

                        // Cancellation is checked before each record, so a cancel stops the scan
                        // after the current record finishes and falls through to close the reader.
                        while (!HealthCheckersFeedback.Result.ProcessCancelled && rsData.Read())
                        {
                            // Holds the names of columns whose value could not be read in this
                            // record, so the value checks further down skip them instead of
                            // reading the same column again.
                            List<string> malformattedFields = new List<string>();

                            // Check character fields
                            foreach (string fieldName in characterFieldList)
                            {
                                // Only the success of the read matters here; tempValue is
                                // overwritten for each field and not used afterwards.
                                try
                                {
                                    tempValue = rsData[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is treated as a numeric value too
                                    // large for its column, and a fixed explanation replaces the
                                    // raw text; any other InvalidOperationException is reported
                                    // with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Cannot read value from 'fparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", errorsLogged);
                                    else
                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Cannot read value from 'fparm." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", errorsLogged);

                                    // Only InvalidOperationException marks the field as
                                    // malformatted; the general catch below logs the error but
                                    // leaves the field eligible for the value checks.
                                    malformattedFields.Add(fieldName);

                                    errorsLogged = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckersFeedback.LogTableError("fparm", rsData, "Cannot read value from 'fparm." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", errorsLogged);
                                    errorsLogged = false;
                                }

                                // The counter rises once per character field read, not once per
                                // record: with all six fields present, a batch message is logged
                                // about every 16,667 records (100000 / 6).
                                batchCount++;

                                // When the counter reaches 100000 the batch number goes up, a
                                // progress message is logged and the count restarts at zero, so
                                // the first message reads "batch 1".
                                if (batchCount == 100000)
                                {
                                    batch++;
                                    HealthCheckersFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    batchCount = 0;
                                }
                            }

                            // Check date fields
                            foreach (KeyValuePair<int, string> dateField in dateFieldList)
                            {
                                // Null dates are skipped, and dates in 1899 or later raise
                                // nothing; the reader value is read again on the next line once
                                // the year test passes.
                                if (!rsData.IsDBNull(dateField.Key) && rsData.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dtValue = rsData.GetDateTime(dateField.Key);

                                    // For example, a date in 1700 is logged as an error and a date
                                    // in 1800 as a warning. Both messages show the date as
                                    // dd/MM/yyyy.
                                    if (dtValue.Year < 1753)
                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckersFeedback.LogTableWarning("fparm", rsData, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Report missing values as warnings if this is an archived year
                            bool yearEnded = tableFieldNames.Contains("state") && rsData["state"].ToString() == "2";

                            // Check other fields
                            foreach (KeyValuePair<int, string> valueField in mustHaveValueCheckFieldList)
                            {
                                // A field that failed to read in the character check above is
                                // skipped here, so one bad value produces one message rather than
                                // a read error followed by a value error.
                                if (!malformattedFields.Contains(valueField.Value))
                                {
                                    // The yearEnded downgrade to a warning applies only to the id,
                                    // datecreated, datemodified and state branches; range
                                    // violations in the fp_ columns are always logged as errors.
                                    switch (valueField.Value)
                                    {
                                        case "id":
                                            // Each branch checks its rule per record rather than
                                            // once before the loop; the result is the same for
                                            // every record, so only the cost of repeating the call
                                            // differs.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValueCheck))
                                            {
                                                // A null id is always reported, but a zero id is
                                                // reported only outside a pre-migration check;
                                                // during a pre-migration check a zero id passes.
                                                if (rsData.IsDBNull(valueField.Key) || (rsData.GetDecimalSafe(valueField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (yearEnded)
                                                        HealthCheckersFeedback.LogTableWarning("fparm", rsData, "Field 'fparm.id' value is empty but should have a value", "id", "Id", errorsLogged);
                                                    else 
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Field 'fparm.id' value is empty but should have a value", "id", "Id", errorsLogged);

                                                    errorsLogged = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValueCheck))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate; a non-null value that is not a
                                                // date would make GetDateTime throw here, as this
                                                // branch has no catch.
                                                if (rsData.IsDBNull(valueField.Key) || rsData.GetDateTime(valueField.Key) == VariantBlankDate)
                                                {
                                                    if (yearEnded)
                                                        HealthCheckersFeedback.LogTableWarning("fparm", rsData, "Field 'fparm.datecreated' value is empty but should have a value", "id", "Id", errorsLogged);
                                                    else
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Field 'fparm.datecreated' value is empty but should have a value", "id", "Id", errorsLogged);

                                                    errorsLogged = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValueCheck))
                                            {
                                                if (rsData.IsDBNull(valueField.Key) || rsData.GetDateTime(valueField.Key) == VariantBlankDate)
                                                {
                                                    if (yearEnded)
                                                        HealthCheckersFeedback.LogTableWarning("fparm", rsData, "Field 'fparm.datemodified' value is empty but should have a value", "id", "Id", errorsLogged);
                                                    else
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Field 'fparm.datemodified' value is empty but should have a value", "id", "Id", errorsLogged);

                                                    errorsLogged = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MustHaveValueCheck))
                                            {
                                                // State counts as empty when null or zero; the value
                                                // 2 is the one that sets yearEnded above, and in
                                                // that case this branch would not fire.
                                                if (rsData.IsDBNull(valueField.Key) || rsData.GetInt16Safe(valueField.Key) == 0)
                                                {
                                                    if (yearEnded)
                                                        HealthCheckersFeedback.LogTableWarning("fparm", rsData, "Field 'fparm.state' value is empty but should have a value", "id", "Id", errorsLogged);
                                                    else
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, "Field 'fparm.state' value is empty but should have a value", "id", "Id", errorsLogged);

                                                    errorsLogged = false;
                                                }
                                            }
                                            break;

                                        case "fp_periods":
                                            // The range branches ignore the must-have rule and
                                            // depend only on the less-than and greater-than rules,
                                            // so each bound can be turned off on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLessThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    // This decimal is used for the zero test and the
                                                    // message text; the comparison itself is done by
                                                    // FieldValueIsLess, which reads the column again at
                                                    // the same ordinal.
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = -9;

                                                    // Zero is never range-checked, and the bound is
                                                    // exclusive: for example, -10 is reported as below
                                                    // -9, while -9 and 0 pass.
                                                    if (fieldValue != 0 && rsData.FieldValueIsLess<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_periods' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldGreaterThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = 99;

                                                    // The upper bound is also exclusive: 100 is reported
                                                    // as above 99, while 99 passes. A null value skips
                                                    // both bounds.
                                                    if (fieldValue != 0 && rsData.FieldValueIsGreater<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_periods' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fp_perno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLessThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = -9;

                                                    // fp_perno uses the same -9 to 99 bounds as
                                                    // fp_periods, with the same zero exemption.
                                                    if (fieldValue != 0 && rsData.FieldValueIsLess<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_perno' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldGreaterThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = 99;

                                                    if (fieldValue != 0 && rsData.FieldValueIsGreater<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_perno' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fp_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLessThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    // fp_year accepts -999 up to 9999; for example,
                                                    // 10000 is reported as too large, while a zero year
                                                    // is left unchecked like every other field here.
                                                    decimal limitValue = -999;

                                                    if (fieldValue != 0 && rsData.FieldValueIsLess<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldGreaterThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = 9999;

                                                    if (fieldValue != 0 && rsData.FieldValueIsGreater<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fp_keep":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLessThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    // fp_keep and fp_deprun share the -99 to 999 bounds;
                                                    // a value such as -100 or 1000 is reported as an
                                                    // error.
                                                    decimal limitValue = -99;

                                                    if (fieldValue != 0 && rsData.FieldValueIsLess<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_keep' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldGreaterThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = 999;

                                                    if (fieldValue != 0 && rsData.FieldValueIsGreater<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_keep' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "fp_deprun":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLessThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = -99;

                                                    if (fieldValue != 0 && rsData.FieldValueIsLess<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_deprun' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldGreaterThanCheck))
                                            {
                                                if (!rsData.IsDBNull(valueField.Key))
                                                {
                                                    decimal fieldValue = rsData.GetDecimalSafe(valueField.Key);
                                                    decimal limitValue = 999;

                                                    if (fieldValue != 0 && rsData.FieldValueIsGreater<decimal>(valueField.Key, limitValue))
                                                    {
                                                        HealthCheckersFeedback.LogTableError("fparm", rsData, string.Format("Field 'fparm.fp_deprun' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Id", errorsLogged);
                                                        errorsLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after a complete scan or a cancel; an exception
                        // thrown outside the per-field try block would leave this call unreached.
                        rsData.Close();
                        rsData = null;
                    }

                    // Closes the timing started before the scan, whether or not any records were
                    // read.
                    HealthCheckersFeedback.LogEndTime("DHC.Table.fparm,Summary,Invalid values");
                }

                // The duplicate pass has its own timing pair, which is logged whenever the rule is
                // enabled, even if the query is skipped below.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicationCheck))
                {
                    HealthCheckersFeedback.LogStartTime("DHC.Table.fparm,Summary,Duplicates");

                    // The query is skipped after a cancel, during a pre-migration check, or when
                    // the table has no id column.
                    if (!HealthCheckersFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        HealthCheckersFeedback.LogPhaseMessage("Checking for duplicates");

                        // One row comes back for each id value that appears more than once; for
                        // example, three records with id 5 produce a single row and so a single
                        // error.
                        OleDbDataReader rsData = Database.GetDataReader("SELECT id, count(*) FROM fparm GROUP BY id HAVING count(*) > 1", "fparm", "");

                        if (rsData != null)
                        {
                            int batchCount = 0;

                            // This loop does not check the cancellation flag, so once the query
                            // has run every duplicate row is reported.
                            while (rsData.Read())
                            {
                                // The final argument is true for the first duplicate row and again
                                // each time the counter wraps, that is for rows 1, 100001, 200001
                                // and so on.
                                HealthCheckersFeedback.LogTableError("fparm", rsData, "Duplicate values '" + rsData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);

                                batchCount++;

                                // Here the counter only resets, with no progress message as in the
                                // record scan; its single role is to decide when that final
                                // argument is true again.
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            rsData.Close();
                            rsData = null;
                        }
                    }

                    // Closes the duplicate timing; it is logged even when the query was skipped
                    // for cancellation, pre-migration or a missing id column.
                    HealthCheckersFeedback.LogEndTime("DHC.Table.fparm,Summary,Duplicates");
                }
            }

            // Pairs with LogPhaseStart at the top and runs in every case, including when the fparm
            // table does not exist.
            HealthCheckersFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
