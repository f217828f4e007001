/*
 * Validates every row of the nclndh table and reports bad values and duplicate keys through
 * HealthCheckerFeedback. It first reads the table's field names. From them it builds three lists
 * of fields to test: each list holds only fields that exist, and the first two are filled only
 * when their rule is enabled. A single forward-only reader pass over all rows then checks that
 * string fields can be read, flags very old dates, and flags empty or out-of-range values, with
 * rows whose state is 2 getting warnings instead of errors for empty values. Two grouped queries
 * then report repeated id and nch_year values, and cancellation is checked between rows and before
 * each duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no arguments and relies on the class members Database, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate.
        /// </summary>
        private void ValidateTable_nclndh()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nclndh", "nclndh", "NL Calendar Header");
            // When the table is absent, no check runs and the method only closes the phase.
            if (Database.DoesTableExist("nclndh"))
            {
                // These names are used both for existence tests and, by position, to work out
                // reader ordinals below.
                string[] allFieldNames = Database.GetAllFieldNames("nclndh");

                // Fields whose raw value is read as text so that unreadable stored values are
                // caught; this list is filled only under UNICODE_ONLY.
                List<string> stringFieldsFound = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.UNICODE_ONLY))
                {
                    // Only id and nch_year are read as text, so only they can end up in
                    // invalidCastFieldList and be skipped later.
                    if (allFieldNames.Contains("id")) stringFieldsFound.Add("id");
                    if (allFieldNames.Contains("nch_year")) stringFieldsFound.Add("nch_year");
                }

                // Each pair holds a reader ordinal and a field name. The +1 skips the recno column
                // that the query puts at ordinal 0 ahead of the table's own fields, so a field at
                // position 3 in allFieldNames is read at ordinal 4.
                List<KeyValuePair<int, string>> dateFieldsFound = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DATE_FIELD_CHECKS))
                {
                    // Only these five names are date-checked, and the order of the adds sets the
                    // order of the date messages for each row.
                    if (allFieldNames.Contains("datecreated")) dateFieldsFound.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateFieldsFound.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("nch_yedate")) dateFieldsFound.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nch_yedate") + 1, "nch_yedate"));
                    if (allFieldNames.Contains("sq_crdate")) dateFieldsFound.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (allFieldNames.Contains("sq_amdate")) dateFieldsFound.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }

                // Built whatever rules are enabled; each switch case below tests its own rule, so
                // a field listed here may get no check at all.
                List<KeyValuePair<int, string>> fieldsFoundForValidation = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) fieldsFoundForValidation.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) fieldsFoundForValidation.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) fieldsFoundForValidation.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) fieldsFoundForValidation.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("nch_year")) fieldsFoundForValidation.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nch_year") + 1, "nch_year"));

                // Skips the full-table read when none of the three lists has a field to test.
                if ((stringFieldsFound.Count > 0) || (dateFieldsFound.Count > 0) || (fieldsFoundForValidation.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end time keys bracket the row scan so its duration is logged
                    // under the table's summary.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nclndh,Summary,Invalid values");

                    OleDbDataReader odr;
                    // Reads every row with its record number first; the ordinals computed above
                    // depend on this column order.
                    odr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nclndh", "nclndh", "");

                    // A null reader skips the row scan, but the matching end time is still logged
                    // below.
                    if (odr != null)
                    {
                        // outputTableHeader stays true until the first row-level message that
                        // passes it is logged, so the table header is emitted once for those
                        // messages.
                        int recordCounter = 0;
                        bool outputTableHeader = true;
                        int batchCounter = 0;
                        string msgContent = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan at
                        // the next row and the reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && odr.Read())
                        {
                            // Holds fields that threw InvalidOperationException on this row; the
                            // validation loop skips them so an unreadable value is reported once
                            // and is not read again.
                            List<string> invalidCastFieldList = new List<string>();

                            // char fields
                            foreach (string fieldName in stringFieldsFound)
                            {
                                try
                                {
                                    // The text itself is discarded; the read only proves that the
                                    // provider can convert the stored value.
                                    msgContent = odr[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidEx)
                                {
                                    // This provider message is turned into a plainer explanation
                                    // about a value too large for its field, and any other
                                    // InvalidOperationException message is passed through as is.
                                    if (invalidEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nclndh", odr, "Cannot read value from 'nclndh." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", outputTableHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("nclndh", odr, "Cannot read value from 'nclndh." + fieldName + "'. Reason: " + invalidEx.Message + ".", "id", "Unique ID", outputTableHeader);

                                    invalidCastFieldList.Add(fieldName);
                                    outputTableHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged but do not add the field to
                                    // invalidCastFieldList, so the validation loop still reads
                                    // that field.
                                    HealthCheckerFeedback.LogTableError("nclndh", odr, "Cannot read value from 'nclndh." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", outputTableHeader);
                                    outputTableHeader = false;
                                }

                                recordCounter++;
                                // After 100000 increments a numbered batch progress message is
                                // logged and the count restarts from zero.
                                if (recordCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    recordCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> kv in dateFieldsFound)
                            {
                                // Null dates are not tested here; emptiness is left to the
                                // defaults check further down.
                                if (!odr.IsDBNull(kv.Key))
                                {
                                    // Only years before 1899 are reported; a date in 1899 or later
                                    // passes.
                                    if (odr.GetDateTime(kv.Key).Year < 1899)
                                    {
                                        DateTime invalidDate = odr.GetDateTime(kv.Key);

                                        // Example: 15/06/1700 is an error because it falls before
                                        // 1753, while 15/06/1800 is only a warning as a very old
                                        // date.
                                        if (invalidDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("nclndh", odr, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + kv.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("nclndh", odr, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + kv.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // fields to check.
                            bool draft = allFieldNames.Contains("state") && (odr["state"].ToString() == "2");

                            // draft, computed just above, is true only when the state field exists
                            // and its text is 2; it turns each empty-value error below into a
                            // warning, but range errors stay errors.
                            foreach (KeyValuePair<int, string> kv in fieldsFoundForValidation)
                            {
                                // A field that could not be read on this row is not validated
                                // again.
                                if (invalidCastFieldList.Contains(kv.Value))
                                    continue;

                                // Each case re-tests its own rule, so turning a rule off removes
                                // only that check.
                                switch (kv.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DEFAULTS_CHECK))
                                        {
                                            // Because && binds tighter than ||, a null id is
                                            // always reported, while a zero id is reported only
                                            // when this is not a pre-migration check.
                                            if ((odr.IsDBNull(kv.Key)) || (odr.GetDecimalSafe(kv.Key) == 0) && (IsPreMigrationHealthCheck == false))
                                            {
                                                if (draft)
                                                    HealthCheckerFeedback.LogTableWarning("nclndh", odr, "Field 'nclndh.id' value is empty but should have a value", "id", "Unique ID", outputTableHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, "Field 'nclndh.id' value is empty but should have a value", "id", "Unique ID", outputTableHeader);

                                                outputTableHeader = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DEFAULTS_CHECK))
                                        {
                                            // A date equal to VariantBlankDate counts as empty,
                                            // just like a null.
                                            if ((odr.IsDBNull(kv.Key)) || (odr.GetDateTime(kv.Key) == VariantBlankDate))
                                            {
                                                if (draft)
                                                    HealthCheckerFeedback.LogTableWarning("nclndh", odr, "Field 'nclndh.datecreated' value is empty but should have a value", "id", "Unique ID", outputTableHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, "Field 'nclndh.datecreated' value is empty but should have a value", "id", "Unique ID", outputTableHeader);

                                                outputTableHeader = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DEFAULTS_CHECK))
                                        {
                                            if ((odr.IsDBNull(kv.Key)) || (odr.GetDateTime(kv.Key) == VariantBlankDate))
                                            {
                                                if (draft)
                                                    HealthCheckerFeedback.LogTableWarning("nclndh", odr, "Field 'nclndh.datemodified' value is empty but should have a value", "id", "Unique ID", outputTableHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, "Field 'nclndh.datemodified' value is empty but should have a value", "id", "Unique ID", outputTableHeader);

                                                outputTableHeader = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DEFAULTS_CHECK))
                                        {
                                            // A state of 0 counts as empty. A null state gives
                                            // draft as false, since the null's text is empty, so
                                            // it is reported as an error.
                                            if ((odr.IsDBNull(kv.Key)) || (odr.GetInt16Safe(kv.Key) == 0))
                                            {
                                                if (draft)
                                                    HealthCheckerFeedback.LogTableWarning("nclndh", odr, "Field 'nclndh.state' value is empty but should have a value", "id", "Unique ID", outputTableHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, "Field 'nclndh.state' value is empty but should have a value", "id", "Unique ID", outputTableHeader);

                                                outputTableHeader = false;
                                            }
                                        }
                                        break;

                                    case "nch_year":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MINIMUM_FIELD_VALUE))
                                        {
                                            if (!odr.IsDBNull(kv.Key))
                                            {
                                                decimal spFloatValue = odr.GetDecimalSafe(kv.Key);
                                                decimal minimumValue = new decimal(-999);

                                                // Zero is left out of the range test because the
                                                // defaults check below reports it. Example: -1000 is
                                                // below -999 and is reported here, while 0 is not.
                                                if ((spFloatValue != 0) && odr.FieldValueIsLess(kv.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, string.Format("Field 'nclndh.nch_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", spFloatValue), "id", "Unique ID", outputTableHeader);
                                                    outputTableHeader = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.MAXIMUM_FIELD_VALUE))
                                        {
                                            if (!odr.IsDBNull(kv.Key))
                                            {
                                                decimal spFloatValue = odr.GetDecimalSafe(kv.Key);
                                                decimal maximumValue = new decimal(9999);

                                                // Example: a year of 12000 exceeds 9999 and is
                                                // logged as an error even on a draft row.
                                                if ((spFloatValue != 0) && odr.FieldValueIsGreater(kv.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, string.Format("Field 'nclndh.nch_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", spFloatValue), "id", "Unique ID", outputTableHeader);
                                                    outputTableHeader = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.DEFAULTS_CHECK))
                                        {
                                            // A zero year, skipped by both range tests, is
                                            // reported here as empty, or as a warning on a draft
                                            // row.
                                            if ((odr.IsDBNull(kv.Key) || (odr.GetDecimalSafe(kv.Key) == 0)))
                                            {
                                                if (draft)
                                                    HealthCheckerFeedback.LogTableWarning("nclndh", odr, "Field 'nclndh.nch_year' value is empty but should have a value", "id", "Unique ID", outputTableHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("nclndh", odr, "Field 'nclndh.nch_year' value is empty but should have a value", "id", "Unique ID", outputTableHeader);

                                                outputTableHeader = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Closing releases this reader before the duplicate queries open new ones.
                        odr.Close();
                        odr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nclndh,Summary,Invalid values");
                }

                // Duplicates are found by grouped queries and not from the row scan, so they still
                // run when the scan was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATE_RECORDS))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nclndh,Summary,Duplicates");
                    OleDbDataReader odr;

                    // The id duplicate check is skipped for a pre-migration check, on
                    // cancellation, or when id is missing; the nch_year check below still runs in
                    // pre-migration mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that appears on more than one record,
                        // together with its count.
                        odr = Database.GetDataReader("SELECT id, count(*) FROM nclndh GROUP BY id HAVING count(*) > 1", "nclndh", "");
                        if (odr != null)
                        {
                            int batchCounter = 0;
                            while (odr.Read())
                            {
                                // The last argument is true for the first group and again each
                                // time the counter wraps to 0 after 100000 groups, so a table
                                // header is written at those points.
                                HealthCheckerFeedback.LogTableError("nclndh", odr, "Duplicate values '" + odr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (batchCounter == 0));
                                batchCounter++;
                                if (batchCounter == 100000) batchCounter = 0;
                            }
                            odr.Close();
                            odr = null;
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("nch_year"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Example: if two records both hold the same year, the query returns one
                        // row for that year, giving one message.
                        odr = Database.GetDataReader("SELECT nch_year, count(*) FROM nclndh GROUP BY nch_year HAVING count(*) > 1", "nclndh", "");
                        if (odr != null)
                        {
                            int batchCounter = 0;
                            while (odr.Read())
                            {
                                // Reported against nch_year with the label Year, not against the
                                // id key, because the grouped rows carry no id.
                                HealthCheckerFeedback.LogTableError("nclndh", odr, "Duplicate values '" + odr.GetExpression("nch_year") + "' found in 'nch_year'. This should be unique.", "nch_year", "Year", (batchCounter == 0));
                                batchCounter++;
                                if (batchCounter == 100000) batchCounter = 0;
                            }
                            odr.Close();
                            odr = null;
                        }
                    }

                    // The end time is logged even when both queries were skipped through
                    // cancellation or missing fields.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nclndh,Summary,Duplicates");
                }
            }
            // Runs whether or not the table existed, so the phase opened at the start is always
            // closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
