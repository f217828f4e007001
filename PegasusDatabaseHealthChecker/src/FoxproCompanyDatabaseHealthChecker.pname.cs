/*
 * Scans the pname table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback, with each check gated by DoCheckRule for its rule type. A first pass
 * reads the rows through an OleDb reader and looks for several problems: decimal values the
 * provider cannot convert, dates that are too old, empty key fields, out-of-range numbers,
 * unrecognized codes and malformed bank codes. Grouping queries then report repeated pn_account
 * and id values. Left outer joins to vcntry, ppurch, plook, pprfls and pterms report rows whose
 * reference fields have no parent. LogPhaseStart and LogPhaseEnd bracket the whole run, even when
 * the table does not exist, and each later section checks
 * HealthCheckerFeedback.Result.ProcessCancelled before it starts.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the pname checks in a fixed order: the value scan, then duplicates, then foreign
        /// keys. Every field list and every query is built from the column names the table actually
        /// has, so a column that is missing from pname is skipped rather than read.
        /// </summary>
        private void ValidateTable_pname()
        {
            // Opens the phase for pname; the LogPhaseEnd call at the end of the method closes it
            // on every path, including when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table pname", "pname", "Accounts (PL)");
            // When pname does not exist, nothing is checked and only the phase end is logged.
            if (Database.DoesTableExist("pname"))
            {
                // These column names decide every later step: each list below, the duplicate
                // checks and each foreign key section add a field only if its name appears in this
                // array.
                string[] allFieldNames = Database.GetAllFieldNames("pname", "");
                List<string> decimalFields = new List<string>();
                // Decimal fields are collected so that each row can probe them before any other
                // check. A value the provider cannot convert throws when read, and catching that
                // per field lets the scan report it and move on. With DecimalFieldsConversion off,
                // decimalFields stays empty and no probe happens.
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    // id is probed as a decimal alongside the balance fields; if its read fails
                    // with an InvalidOperationException, the empty-id check further down is
                    // skipped for that row.
                    if (allFieldNames.Contains("id")) decimalFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_trnover")) decimalFields.Add("pn_trnover");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_currbal")) decimalFields.Add("pn_currbal");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_crlim")) decimalFields.Add("pn_crlim");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_ordrbal")) decimalFields.Add("pn_ordrbal");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_nextpay")) decimalFields.Add("pn_nextpay");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_pomatch")) decimalFields.Add("pn_pomatch");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldsConversion))
                {
                    if (allFieldNames.Contains("pn_adjsvmt")) decimalFields.Add("pn_adjsvmt");
                }


                // Date fields pair a reader ordinal with the field name. The ordinal is the
                // position in allFieldNames plus one, because the scan query puts recno first. For
                // example, if datecreated sits at index 0 in allFieldNames, it is read at ordinal
                // 1.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DatesValidRange))
                {
                    if (allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DatesValidRange))
                {
                    if (allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DatesValidRange))
                {
                    if (allFieldNames.Contains("pn_lastinv")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_lastinv") + 1, "pn_lastinv"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DatesValidRange))
                {
                    if (allFieldNames.Contains("pn_lastpay")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_lastpay") + 1, "pn_lastpay"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DatesValidRange))
                {
                    if (allFieldNames.Contains("pn_lupdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_lupdate") + 1, "pn_lupdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DatesValidRange))
                {
                    if (allFieldNames.Contains("pn_fcreate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_fcreate") + 1, "pn_fcreate"));
                }


                // This list is not gated by a rule; each case in the switch below tests its own
                // rules, so a field listed here can end up with no check when those rules are off.
                // The key is the reader ordinal, shifted by one exactly as for the date fields.
                List<KeyValuePair<int, string>> fieldsToValidate = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("pn_account")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_account") + 1, "pn_account"));
                if (allFieldNames.Contains("pn_name")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_name") + 1, "pn_name"));
                if (allFieldNames.Contains("pn_trnover")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_trnover") + 1, "pn_trnover"));
                if (allFieldNames.Contains("pn_currbal")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_currbal") + 1, "pn_currbal"));
                if (allFieldNames.Contains("pn_crlim")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_crlim") + 1, "pn_crlim"));
                if (allFieldNames.Contains("pn_ordrbal")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_ordrbal") + 1, "pn_ordrbal"));
                if (allFieldNames.Contains("pn_paymeth")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_paymeth") + 1, "pn_paymeth"));
                if (allFieldNames.Contains("pn_nextpay")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_nextpay") + 1, "pn_nextpay"));
                if (allFieldNames.Contains("pn_pomatch")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_pomatch") + 1, "pn_pomatch"));
                if (allFieldNames.Contains("pn_bic")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_bic") + 1, "pn_bic"));
                if (allFieldNames.Contains("pn_iban")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_iban") + 1, "pn_iban"));
                if (allFieldNames.Contains("pn_adjsvmt")) fieldsToValidate.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pn_adjsvmt") + 1, "pn_adjsvmt"));

                // The scan runs only if at least one list has a field. With all three empty, no
                // reader is opened and no timing entry is logged for invalid values.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || fieldsToValidate.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This label must match the LogEndTime call after the scan character for
                    // character, so the start and end are paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pname,Summary,Invalid values");

                    // RecNo() as recno places the record number at ordinal 0 and shifts every
                    // table column up by one; that shift is why the lists above add one to each
                    // index. Reads by name, such as reader["state"], are not affected by the
                    // shift.
                    OleDbDataReader pnameDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM pname", "pname", "");
                    // A null reader skips the row scan, but the end time for invalid values is
                    // still logged afterwards.
                    if (pnameDataReader != null)
                    {
                        int rowCount = 0;
                        // isFirstIteration is passed as the last argument of most log calls in the
                        // scan and becomes false after the first such message. It carries across
                        // rows and is never reset to true.
                        bool isFirstIteration = true;
                        int batchCount = 0;
                        // Receives the text of each decimal probe; the text itself is never used,
                        // only whether producing it throws.
                        string nonConvertableValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // between rows and still reaches the Close call below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && pnameDataReader.Read())
                        {
                            // Collects, for this row only, the decimal fields whose read failed,
                            // so that the switch below does not read them again and hit the same
                            // exception.
                            List<string> fieldsWithInvalidValues = new List<string>();

                            // Fields are probed in list order, and an exception on one field does
                            // not stop the probe of the next.
                            foreach (string fieldName in decimalFields)
                            {
                                try
                                {
                                    // Converting the value to a string forces the provider to
                                    // produce the decimal, which is where an oversized stored
                                    // number fails.
                                    nonConvertableValue = pnameDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A message starting with this provider text is reported with
                                    // the likelier cause, a value too large for the field. Any
                                    // other InvalidOperationException is reported with its own
                                    // message as the reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Cannot read value from 'pname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "pn_account", "Account", isFirstIteration);
                                    else
                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Cannot read value from 'pname." + fieldName + "'. Reason: " + ex.Message + ".", "pn_account", "Account", isFirstIteration);
                                    fieldsWithInvalidValues.Add(fieldName);
                                    isFirstIteration = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Cannot read value from 'pname." + fieldName + "'. Reason: " + ex.Message + ".", "pn_account", "Account", isFirstIteration);
                                    isFirstIteration = false;
                                }

                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    rowCount = 0;
                                }
                            }

                            // Dates from the year 1899 onward pass. An earlier year below 1753
                            // logs an error, and a year from 1753 to 1898 logs a warning. For
                            // example, a stored year of 1800 gives a warning and 1700 gives an
                            // error.
                            foreach (KeyValuePair<int, string> fieldToValidate in dateFields)
                            {
                                // The && short-circuits, so GetDateTime is never called on a null
                                // value.
                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key) && pnameDataReader.GetDateTime(fieldToValidate.Key).Year < 1899)
                                {
                                    // The date is read a second time here so it can be formatted
                                    // for the message.
                                    DateTime invalidDate = pnameDataReader.GetDateTime(fieldToValidate.Key);

                                    // These date messages pass true as the last argument on every
                                    // call instead of isFirstIteration, do not change
                                    // isFirstIteration, and identify the row by id rather than by
                                    // pn_account.
                                    if (invalidDate.Year < 1753) HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToValidate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToValidate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state value of 2 turns the empty-field errors below into warnings
                            // for this row. The comparison is made on the value's string form, so
                            // it must print as exactly "2". If the state column is missing, the &&
                            // stops before the read and the flag is false.
                            bool isStateOrphaned = allFieldNames.Contains("state") && pnameDataReader["state"].ToString() == "2";

                            // Each field is dispatched by name. A new field needs both an entry in
                            // fieldsToValidate and a case here; otherwise it falls through to
                            // default and is never checked.
                            foreach (KeyValuePair<int, string> fieldToValidate in fieldsToValidate)
                            {
                                // A field that failed its decimal read on this row is skipped
                                // entirely, including its range and code checks.
                                if (!fieldsWithInvalidValues.Contains(fieldToValidate.Value))
                                {
                                    switch (fieldToValidate.Value)
                                    {
                                        case "id":
                                            // With EmptyFieldValues on, a null id is always
                                            // reported. By C# precedence, the test reads as null
                                            // OR (zero AND not pre-migration), so a zero id is
                                            // reported only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                if (pnameDataReader.IsDBNull(fieldToValidate.Key) || pnameDataReader.GetDecimalSafe(fieldToValidate.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Only isStateOrphaned decides between a warning and
                                                    // an error; the message text is the same either way.
                                                    if (isStateOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.id' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Field 'pname.id' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // A date equal to VariantBlankDate, from the base
                                                // class, counts as empty just as null does.
                                                if (pnameDataReader.IsDBNull(fieldToValidate.Key) || pnameDataReader.GetDateTime(fieldToValidate.Key) == VariantBlankDate)
                                                {
                                                    if (isStateOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.datecreated' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Field 'pname.datecreated' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;
                                        // datemodified uses the same blank-date rule as
                                        // datecreated.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                if (pnameDataReader.IsDBNull(fieldToValidate.Key) || pnameDataReader.GetDateTime(fieldToValidate.Key) == VariantBlankDate)
                                                {
                                                    if (isStateOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.datemodified' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Field 'pname.datemodified' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // A state of 0 counts as empty. A state of 2 passes
                                                // this test, but it still switches this row's
                                                // empty-field messages to warnings.
                                                if (pnameDataReader.IsDBNull(fieldToValidate.Key) || pnameDataReader.GetInt16Safe(fieldToValidate.Key) == 0)
                                                {
                                                    if (isStateOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.state' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Field 'pname.state' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;
                                        case "pn_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // A null value and a value that GetStringSafe
                                                // returns as an empty string both count as a missing
                                                // account code.
                                                if (pnameDataReader.IsDBNull(fieldToValidate.Key) || pnameDataReader.GetStringSafe(fieldToValidate.Key) == "")
                                                {
                                                    if (isStateOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.pn_account' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Field 'pname.pn_account' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;
                                        // pn_name follows the same empty rule as pn_account, and
                                        // its messages still identify the row by pn_account.
                                        case "pn_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                if (pnameDataReader.IsDBNull(fieldToValidate.Key) || pnameDataReader.GetStringSafe(fieldToValidate.Key) == "")
                                                {
                                                    if (isStateOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.pn_name' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, "Field 'pname.pn_name' value is empty but should have a value", "pn_account", "Account", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;
                                        case "pn_trnover":
                                            // Range problems in pn_trnover are logged as warnings,
                                            // not errors. A zero value skips the check because of
                                            // the actualValue != 0 guard. The bound test itself is
                                            // done by FieldValueIsLess on the reader's field,
                                            // while actualValue is used for the guard and the
                                            // message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    // pn_trnover is expected between -999999999999 and
                                                    // 9999999999999; a nonzero value outside that span,
                                                    // such as -1000000000000, gets a warning once the
                                                    // helper reports it beyond the bound.
                                                    decimal minValue = -999999999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, string.Format("Field 'pname.pn_trnover' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            // The minimum and maximum checks are separate rules,
                                            // so either can be turned off alone; each one reads
                                            // the value again.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, string.Format("Field 'pname.pn_trnover' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pn_currbal uses the same bounds and warning level as
                                        // pn_trnover.
                                        case "pn_currbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal minValue = -999999999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, string.Format("Field 'pname.pn_currbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, string.Format("Field 'pname.pn_currbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Unlike the balance fields, out-of-range pn_crlim values
                                        // are logged as errors. The allowed span is -9999999 to
                                        // 99999999, so 100000000 is reported as over the maximum,
                                        // while 0 is skipped by the guard.
                                        case "pn_crlim":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal minValue = -9999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_crlim' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 99999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_crlim' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pn_ordrbal uses the same bounds and warning level as
                                        // pn_trnover and pn_currbal.
                                        case "pn_ordrbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal minValue = -999999999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, string.Format("Field 'pname.pn_ordrbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, string.Format("Field 'pname.pn_ordrbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // pn_paymeth is read as text even though the rule is named
                                        // DecimalFieldValuesAcceptableCodes. The value must equal
                                        // "B", "C" or "H" exactly, so a lower-case "b" is
                                        // reported. ToKeyDisplayText formats the value for the
                                        // message.
                                        case "pn_paymeth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesAcceptableCodes))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    string actualValue = pnameDataReader.GetStringSafe(fieldToValidate.Key);
                                                    if (actualValue != "B" && actualValue != "C" && actualValue != "H")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Unrecognized code '" + actualValue.ToKeyDisplayText() + "' in field 'pname." + fieldToValidate.Value + "'. Recognized codes are 'B, C, H'", "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pn_nextpay must lie between -9999 and 99999, and
                                        // breaches are logged as errors. For example, 100000 is
                                        // over the maximum, and 0 is skipped by the guard.
                                        case "pn_nextpay":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal minValue = -9999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_nextpay' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 99999;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_nextpay' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The code check and the range checks overlap. The code
                                        // check accepts only 1 to 5, and it is not guarded against
                                        // zero. The range checks flag nonzero values outside 0 to
                                        // 9. So 7 gives only the unrecognized-code warning, 0 also
                                        // gives only that warning, and 12 gives the warning plus a
                                        // maximum error when FieldValueIsGreater reports it above
                                        // 9.
                                        case "pn_pomatch":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesAcceptableCodes))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    if (actualValue != 1 && actualValue != 2 && actualValue != 3 && actualValue != 4 && actualValue != 5)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Unrecognized code '" + actualValue.ToKeyDisplayText() + "' in field 'pname." + fieldToValidate.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal minValue = 0;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_pomatch' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 9;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_pomatch' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Accepts six upper-case letters, then an upper-case
                                        // letter or a digit from 2 to 9, then an upper-case letter
                                        // other than O or any digit, then an optional group of
                                        // three upper-case letters or digits, then trailing
                                        // spaces. For example, "ABCDGB2L" and "ABCDGB2LXXX" match,
                                        // while "ABCDGB1L" fails at the seventh character. Null
                                        // and empty values are not checked.
                                        case "pn_bic":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ByteArrayFieldValuesRegexMatchCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    string actualValue = pnameDataReader.GetStringSafe(fieldToValidate.Key);
                                                    // Upper case is required: the pattern has no
                                                    // case-insensitive option, so a lower-case code
                                                    // fails even if its shape is otherwise right.
                                                    if (!string.IsNullOrEmpty(actualValue) && !Regex.IsMatch(actualValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.pn_bic' value '" + actualValue + "' does not match the expected pattern for this field", "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Accepts two upper-case letters, two digits, then 1 to 30
                                        // letters or digits of either case, then trailing spaces.
                                        // Only the shape is tested, so "GB00ABC" passes, while
                                        // "GB12 3456" fails because a space may appear only at the
                                        // end.
                                        case "pn_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ByteArrayFieldValuesRegexMatchCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    string actualValue = pnameDataReader.GetStringSafe(fieldToValidate.Key);
                                                    if (!string.IsNullOrEmpty(actualValue) && !Regex.IsMatch(actualValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Field 'pname.pn_iban' value '" + actualValue + "' does not match the expected pattern for this field", "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // pn_adjsvmt accepts the codes 0 and 1, and any other
                                        // value gets a code warning. The range rules that follow
                                        // log errors for nonzero values outside 0 to 9. For
                                        // example, 5 gives only the warning, while 12 gives the
                                        // warning and a maximum error.
                                        case "pn_adjsvmt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesAcceptableCodes))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    if (actualValue != 0 && actualValue != 1)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", pnameDataReader, "Unrecognized code '" + actualValue.ToKeyDisplayText() + "' in field 'pname." + fieldToValidate.Value + "'. Recognized codes are '0, 1'", "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMinValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal minValue = 0;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsLess(fieldToValidate.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_adjsvmt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldValuesMaxValueCheck))
                                            {
                                                if (!pnameDataReader.IsDBNull(fieldToValidate.Key))
                                                {
                                                    decimal actualValue = pnameDataReader.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal maxValue = 9;
                                                    if (actualValue != 0 && pnameDataReader.FieldValueIsGreater(fieldToValidate.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pname", pnameDataReader, string.Format("Field 'pname.pn_adjsvmt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", actualValue), "pn_account", "Account", isFirstIteration);
                                                        isFirstIteration = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Reached only by a listed field that has no case. Each of
                                        // the sixteen fields now added to fieldsToValidate has a
                                        // case above.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate and foreign key sections
                        // open their own readers on pname.
                        pnameDataReader.Close();
                        pnameDataReader = null;
                    }

                    // Logged even when the reader came back null; it pairs with the start label
                    // above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pname,Summary,Invalid values");
                }

                #region Duplicate Checks

                // The database finds duplicates with GROUP BY and HAVING count(*) > 1, so each
                // reader row is one repeated value, not one repeated record. For example, three
                // records sharing an account code produce a single message.
                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicatesFieldCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pname,Summary,Duplicates");

                    // Checked once before the pn_account query; the id query tests cancellation
                    // again before it runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFieldNames.Contains("pn_account"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only pn_account and the count are selected, so the logged row has no
                            // recno or other columns.
                            OleDbDataReader duplicateValuesDataReader = Database.GetDataReader("SELECT pn_account, count(*) FROM pname GROUP BY pn_account HAVING count(*) > 1", "pname", "");
                            if (duplicateValuesDataReader != null)
                            {
                                int duplicateValueCount = 0;
                                while (duplicateValuesDataReader.Read())
                                {
                                    // The last argument is true for the first message and again
                                    // each time the counter wraps to zero after 100000 messages,
                                    // so messages 1 and 100001 both get true.
                                    HealthCheckerFeedback.LogTableError("pname", duplicateValuesDataReader, "Duplicate values '" + duplicateValuesDataReader.GetExpression("pn_account") + "' found in 'pn_account'. This should be unique.", "pn_account", "Account", duplicateValueCount == 0);
                                    duplicateValueCount++;
                                    if (duplicateValueCount == 100000)
                                        duplicateValueCount = 0;
                                }
                                duplicateValuesDataReader.Close();
                                duplicateValuesDataReader = null;
                            }
                        }

                        // The id duplicate check is skipped in a pre-migration check, just as zero
                        // ids are not reported then. Its messages identify rows by id instead of
                        // pn_account.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck && allFieldNames.Contains("id")))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader duplicateValuesDataReader = Database.GetDataReader("SELECT id, count(*) FROM pname GROUP BY id HAVING count(*) > 1", "pname", "");
                            if (duplicateValuesDataReader != null)
                            {
                                int duplicateValueCount = 0;
                                while (duplicateValuesDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", duplicateValuesDataReader, "Duplicate values '" + duplicateValuesDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", duplicateValueCount == 0);
                                    duplicateValueCount++;
                                    if (duplicateValueCount == 100000)
                                        duplicateValueCount = 0;
                                }
                                duplicateValuesDataReader.Close();
                                duplicateValuesDataReader = null;
                            }
                        }
                    }

                    // Logged whether or not either duplicate query ran, for example after a
                    // cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pname,Summary,Duplicates");
                }
                #endregion

                #region Foreign Key Checks

                // Each foreign key section runs only if the child field exists in pname and the
                // parent key fields exist in the parent table. It lists child rows whose non-blank
                // value has no match, found with a LEFT OUTER JOIN and an IsNull test on the
                // parent key. The != "" filter keeps blank child values out of the report.
                if (DoCheckRule(HealthCheckerRuleTypes.ForeignKeyCountCheck))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("pn_ctry"))
                    {
                        // Each parent table has its own start and end labels. The end time is
                        // logged even when the parent fields are missing and no query runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,vcntry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's field list is fetched first, so the query is built
                        // only when the parent has the join column; a missing parent column skips
                        // the check instead of sending a query that names it.
                        string[] parentFieldNames = Database.GetAllFieldNames("vcntry", "pname");
                        if (parentFieldNames.Contains("vt_country"))
                        {
                            // The query uses FoxPro syntax: == is an exact comparison and strings
                            // are double-quoted. recno is selected as in the main scan, and
                            // child.* keeps every pname column available for the log call.
                            OleDbDataReader orphanCheckDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pname child LEFT OUTER JOIN vcntry parent on child.pn_ctry == parent.vt_country where IsNull(parent.vt_country) and (child.pn_ctry != \"\") ", "pname", "");
                            if (orphanCheckDataReader != null)
                            {
                                int orphanCount = 0;
                                while (orphanCheckDataReader.Read())
                                {
                                    // orphanCount works like the duplicate counters: the last
                                    // argument is true for the first message and again after each
                                    // 100000 messages.
                                    HealthCheckerFeedback.LogTableError("pname", orphanCheckDataReader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + orphanCheckDataReader["pn_ctry"].ToKeyDisplayText() + "'", "pn_account", "Account", orphanCount == 0);
                                    orphanCount++;
                                    if (orphanCount == 100000)
                                        orphanCount = 0;
                                }
                                orphanCheckDataReader.Close();
                                orphanCheckDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,vcntry,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("pn_defsupp"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,ppurch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFieldNames = Database.GetAllFieldNames("ppurch", "pname");
                        if (parentFieldNames.Contains("pp_acode"))
                        {
                            // pn_defsupp must match a pp_acode in ppurch; a value with no such row
                            // is reported.
                            OleDbDataReader orphanCheckDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pname child LEFT OUTER JOIN ppurch parent on child.pn_defsupp == parent.pp_acode where IsNull(parent.pp_acode) and (child.pn_defsupp != \"\") ", "pname", "");
                            if (orphanCheckDataReader != null)
                            {
                                int orphanCount = 0;
                                while (orphanCheckDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", orphanCheckDataReader, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + orphanCheckDataReader["pn_defsupp"].ToKeyDisplayText() + "'", "pn_account", "Account", orphanCount == 0);
                                    orphanCount++;
                                    if (orphanCount == 100000)
                                        orphanCount = 0;
                                }
                                orphanCheckDataReader.Close();
                                orphanCheckDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,ppurch,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("pn_suptype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,plook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFieldNames = Database.GetAllFieldNames("plook", "pname");
                        if (parentFieldNames.Contains("lk_code") && parentFieldNames.Contains("lk_type"))
                        {
                            // The join also requires lk_type to be "S", so a code that exists in
                            // plook only under another type still counts as missing. The message
                            // shows the key as the code followed by |S.
                            OleDbDataReader orphanCheckDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pname child LEFT OUTER JOIN plook parent on child.pn_suptype == parent.lk_code and \"S\" == parent.lk_type where IsNull(parent.lk_code) and (child.pn_suptype != \"\") ", "pname", "");
                            if (orphanCheckDataReader != null)
                            {
                                int orphanCount = 0;
                                while (orphanCheckDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", orphanCheckDataReader, "Referential integrity issue. No matching record can be found in 'plook' for foreign key '" + orphanCheckDataReader["pn_suptype"].ToKeyDisplayText() + "|S'", "pn_account", "Account", orphanCount == 0);
                                    orphanCount++;
                                    if (orphanCount == 100000)
                                        orphanCount = 0;
                                }
                                orphanCheckDataReader.Close();
                                orphanCheckDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,plook,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("pn_sprfl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,pprfls,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFieldNames = Database.GetAllFieldNames("pprfls", "pname");
                        if (parentFieldNames.Contains("pc_account") && parentFieldNames.Contains("pc_code"))
                        {
                            // A pprfls row counts as a parent only if its pc_account is blank and
                            // its pc_code equals pn_sprfl. IsNull on pc_account is true only when
                            // the join found no row, and the message shows the blank part of the
                            // key as [EMPTY].
                            OleDbDataReader orphanCheckDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pname child LEFT OUTER JOIN pprfls parent on \"\" == parent.pc_account and child.pn_sprfl == parent.pc_code where IsNull(parent.pc_account) and (child.pn_sprfl != \"\") ", "pname", "");
                            if (orphanCheckDataReader != null)
                            {
                                int orphanCount = 0;
                                while (orphanCheckDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", orphanCheckDataReader, "Referential integrity issue. No matching record can be found in 'pprfls' for foreign key '[EMPTY]|" + orphanCheckDataReader["pn_sprfl"].ToKeyDisplayText() + "'", "pn_account", "Account", orphanCount == 0);
                                    orphanCount++;
                                    if (orphanCount == 100000)
                                        orphanCount = 0;
                                }
                                orphanCheckDataReader.Close();
                                orphanCheckDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,pprfls,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("pn_tprfl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,pterms,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFieldNames = Database.GetAllFieldNames("pterms", "pname");
                        if (parentFieldNames.Contains("pr_account") && parentFieldNames.Contains("pr_code"))
                        {
                            // pterms follows the same pattern as pprfls: a parent must have a
                            // blank pr_account and a pr_code equal to pn_tprfl.
                            OleDbDataReader orphanCheckDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pname child LEFT OUTER JOIN pterms parent on \"\" == parent.pr_account and child.pn_tprfl == parent.pr_code where IsNull(parent.pr_account) and (child.pn_tprfl != \"\") ", "pname", "");
                            if (orphanCheckDataReader != null)
                            {
                                int orphanCount = 0;
                                while (orphanCheckDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", orphanCheckDataReader, "Referential integrity issue. No matching record can be found in 'pterms' for foreign key '[EMPTY]|" + orphanCheckDataReader["pn_tprfl"].ToKeyDisplayText() + "'", "pn_account", "Account", orphanCount == 0);
                                    orphanCount++;
                                    if (orphanCount == 100000)
                                        orphanCount = 0;
                                }
                                orphanCheckDataReader.Close();
                                orphanCheckDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,pterms,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pname,Orphans");
                }

                #endregion
            }
            // Closes the phase opened at the start and runs whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
