/*
 * Scans the dmhelpeq table, titled Helpdesk Equipment, for unreadable values, very old dates,
 * empty required fields and duplicate ids, and reports each finding through HealthCheckerFeedback.
 * ValidateTable_dmhelpeq first checks that the table exists. It then builds three column lists
 * from the table's field names, filtered by the enabled rules, and makes one pass over every row
 * against those lists. A second grouped query over id reports duplicates. LogPhaseStart and
 * LogPhaseEnd bracket the whole method, and each sub-phase is bracketed by LogStartTime and
 * LogEndTime calls that share a key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Security.Principal;
using System.Security.Cryptography;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{        
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing; every result goes to HealthCheckerFeedback, and even a missing table
        /// produces a matching phase start and end.
        /// </summary>
        void ValidateTable_dmhelpeq()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhelpeq", "dmhelpeq", "Helpdesk Equipment");

            // When the table is absent no check runs, but the LogPhaseEnd call at the end still
            // closes the phase.
            if (Database.DoesTableExist("dmhelpeq"))
            {
                // Checks required ..
                string[] names = Database.GetAllFieldNames("dmhelpeq", "");
                // Columns that must be readable on every row. Each listed column is read as text,
                // so a value the provider cannot convert surfaces as an exception. Only columns
                // present in the table are added, so a missing column never reaches rdr[field].
                List<string> nonNullableFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.VALUE__NON_NULLABLE_VALUE__EMPTY_OR_NULL__CHARACTER))
                {
                    if (names.Contains("id")) nonNullableFields.Add("id");
                    if (names.Contains("helpeqid")) nonNullableFields.Add("helpeqid");
                    if (names.Contains("helpid")) nonNullableFields.Add("helpid");
                    if (names.Contains("eregid")) nonNullableFields.Add("eregid");
                    if (names.Contains("estrucid")) nonNullableFields.Add("estrucid");
                }

                // Keys are reader ordinals, not positions in names. The query prepends a recno
                // column, so a field at index 0 of names is ordinal 1 in the reader.
                List<KeyValuePair<int, string>> invalidDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.VALUE__INVALID_DATE))
                {
                    if (names.Contains("datecreated")) invalidDateFields.Add(new KeyValuePair<int, string>(names.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (names.Contains("datemodified")) invalidDateFields.Add(new KeyValuePair<int, string>(names.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Built whatever rules are enabled; each switch case below checks
                // VALUE__NON_NULLABLE_WARNINGS itself, so the row scan can run even when that rule
                // is off.
                List<KeyValuePair<int, string>> nonNullableWarnings = new List<KeyValuePair<int, string>>();
                if (names.Contains("id")) nonNullableWarnings.Add(new KeyValuePair<int, string>(names.GetArrayIndex("id") + 1, "id"));
                if (names.Contains("datecreated")) nonNullableWarnings.Add(new KeyValuePair<int, string>(names.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (names.Contains("datemodified")) nonNullableWarnings.Add(new KeyValuePair<int, string>(names.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (names.Contains("state")) nonNullableWarnings.Add(new KeyValuePair<int, string>(names.GetArrayIndex("state") + 1, "state"));

                // The full-table scan is skipped only when all three lists are empty.
                if (nonNullableFields.Count > 0 || invalidDateFields.Count > 0 || nonNullableWarnings.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelpeq,Summary,Invalid values");
                    // RecNo() adds the record number as column 0, which is why every ordinal above
                    // is offset by one.
                    OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmhelpeq", "dmhelpeq", "");
                    // A null reader skips the scan, but the end time below is still logged.
                    if (rdr != null)
                    {
                        int counter = 0;
                        bool firstError = true;
                        int batch = 0;
                        string str = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still reaches the reader's Close call.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // Holds the fields whose read threw InvalidOperationException on this
                            // row. The empty-value checks skip these fields so one bad value is
                            // not read and reported twice. Of the non-nullable fields, only id is
                            // also in the warnings list.
                            List<string> nonProcessedFields = new List<string>();
                            foreach (string field in nonNullableFields)
                            {
                                try
                                {
                                    str = rdr[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal the provider cannot convert gets a plainer message
                                    // saying the value is likely too large for the field. Any
                                    // other InvalidOperationException is reported with the
                                    // provider's own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmhelpeq",
                                            rdr, "Cannot read value from 'dmhelpeq." + field +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                            "Cannot read value from 'dmhelpeq." + field + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", firstError);
                                    nonProcessedFields.Add(field);
                                    // firstError is true until the first read-failure or
                                    // empty-field finding of the scan is logged. It is passed into
                                    // each of those log calls.
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                        "Cannot read value from 'dmhelpeq." + field + "'. Reason: " + ex.Message + ".",
                                        "id", "Id", firstError);
                                    firstError = false;
                                }

                                // The counter advances once per field read, not once per row. With
                                // five non-nullable columns, a batch message appears about every
                                // 20,000 rows.
                                counter++;
                                if (counter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    counter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in invalidDateFields)
                            {
                                // Only non-null dates before 1899 are examined. For example, 1800
                                // logs a suspect-date warning, 1700 logs an error, and 1950 logs
                                // nothing.
                                if (!rdr.IsDBNull(field.Key) && rdr.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime testValue = rdr.GetDateTime(field.Key);
                                    if (testValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                            "Invalid date '" + testValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", rdr,
                                            "Suspect date '" + testValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 downgrades this row's empty-field findings from errors
                            // to warnings. The Contains guard stops rdr["state"] from being read
                            // when the column is absent.
                            bool stateIsNormal = names.Contains("state") && rdr["state"].ToString() == "2";
                            // Each case below tests its field only when
                            // VALUE__NON_NULLABLE_WARNINGS is enabled, and each finding clears
                            // firstError.
                            foreach (KeyValuePair<int, string> field in nonNullableWarnings)
                            {
                                if (!nonProcessedFields.Contains(field.Value))
                                {
                                    bool fieldIsEmpty = false;
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE__NON_NULLABLE_WARNINGS))
                                            {
                                                // A null id is treated as empty. A zero id counts as
                                                // empty only outside a pre-migration health check,
                                                // so that check accepts zero.
                                                if (rdr.IsDBNull(field.Key))
                                                    fieldIsEmpty = true;
                                                else
                                                    if ((decimal)rdr.GetDecimalSafe(field.Key) == 0)
                                                        fieldIsEmpty = !IsPreMigrationHealthCheck;
                                                if (fieldIsEmpty)
                                                {
                                                    if (stateIsNormal)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.id' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE__NON_NULLABLE_WARNINGS))
                                            {
                                                // A non-null date counts as empty when it equals
                                                // this.VariantBlankDate, so a stored blank date is
                                                // reported the same way as a null.
                                                if (rdr.IsDBNull(field.Key))
                                                    fieldIsEmpty = true;
                                                else
                                                    fieldIsEmpty = rdr.GetDateTime(field.Key) == this.VariantBlankDate;
                                                if (fieldIsEmpty)
                                                {
                                                    if (stateIsNormal)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE__NON_NULLABLE_WARNINGS))
                                            {
                                                // Same rule as datecreated: null, or equal to
                                                // VariantBlankDate, means empty.
                                                if (rdr.IsDBNull(field.Key))
                                                    fieldIsEmpty = true;
                                                else
                                                    fieldIsEmpty = rdr.GetDateTime(field.Key) == this.VariantBlankDate;
                                                if (fieldIsEmpty)
                                                {
                                                    if (stateIsNormal)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VALUE__NON_NULLABLE_WARNINGS))
                                            {
                                                // A zero state is treated as empty. Because zero is
                                                // not "2", stateIsNormal is false, so an empty state
                                                // is always logged as an error, never as a warning.
                                                if (rdr.IsDBNull(field.Key))
                                                    fieldIsEmpty = true;
                                                else
                                                    fieldIsEmpty = rdr.GetInt16Safe(field.Key) == 0;
                                                if (fieldIsEmpty)
                                                {
                                                    if (stateIsNormal)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                                            "Field 'dmhelpeq.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens its own reader.
                        rdr.Close();
                        rdr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelpeq,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATES))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelpeq,Summary,Duplicates");
                    // The duplicate check is skipped after cancellation, during a pre-migration
                    // check, or when the table has no id column. The start and end times are still
                    // logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && names.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that appears more than once. Its count
                        // column is not read.
                        OleDbDataReader rdr = Database.GetDataReader("SELECT id, count(*) FROM dmhelpeq" +
                            " GROUP BY id HAVING count(*) > 1", "dmhelpeq", "");
                        if (rdr != null)
                        {
                            int counter = 0;
                            while (rdr.Read())
                            {
                                // counter == 0 marks the first duplicate. Because the counter
                                // wraps at 100000, it also marks the first of each later block of
                                // 100,000.
                                HealthCheckerFeedback.LogTableError("dmhelpeq", rdr,
                                    "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id",
                                    "Id", counter == 0);
                                counter++;
                                if (counter == 100000) counter = 0;
                            }
                            rdr.Close();
                            rdr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelpeq,Summary,Duplicates");
                }
            }

            // Runs whether or not the table exists, closing the phase opened at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
