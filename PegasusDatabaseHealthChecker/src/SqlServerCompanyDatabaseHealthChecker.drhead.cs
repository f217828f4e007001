/*
 * Checks the drhead table of a SQL Server company database as one phase of the partial health
 * checker, reporting problems through HealthCheckerFeedback. It reads the column names, builds
 * three lists of columns to test from the enabled rules and the columns that exist, then streams
 * every row once to find unreadable values, very old dates, empty required values and out-of-range
 * numbers. If duplicate checking is enabled, two grouped queries then look for repeated dh_ref and
 * id values. The feedback's cancellation flag is polled between rows and before each duplicate
 * query, and the phase start and end messages are logged even when the table is missing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;

internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
{
    /// <summary>
    /// Runs the whole drhead phase in a fixed order: the per-row scan first, then the duplicate
    /// queries. Each problem found is logged as an error or a warning, and nothing is returned.
    /// </summary>
    private void ValidateTable_drhead()
    {
        HealthCheckerFeedback.LogPhaseStart("Table drhead", "drhead", "Requisition Headers");

        // When the table is absent, nothing is checked and no error is logged. Control goes
        // straight to LogPhaseEnd.
        if (Database.DoesTableExist("drhead"))
        {
            // The positions of these names are later used as ordinals into the SELECT * reader.
            // They are only correct if this array lists the columns in the same order as that
            // query returns them.
            string[] fieldNames = Database.GetAllFieldNames("drhead");
            List<string> indexFieldsToCheck = [];

            // These columns are only read by name and converted to text, so a value the provider
            // cannot convert is caught per field. They are gathered only when the ColumnLengthGT9
            // rule is enabled.
            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLengthGT9) && fieldNames.Contains("id")) indexFieldsToCheck.Add("id");
            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLengthGT9) && fieldNames.Contains("dh_onorder")) indexFieldsToCheck.Add("dh_onorder");
            if (DoCheckRule(HealthCheckerRuleTypes.ColumnLengthGT9) && fieldNames.Contains("dh_totval")) indexFieldsToCheck.Add("dh_totval");

            // Each entry pairs the column ordinal with its name. The ordinal serves IsDBNull and
            // GetDateTime, and the name serves the message text.
            List<KeyValuePair<int, string>> dateFieldsToCheck = [];

            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("dh_autdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dh_autdate"), "dh_autdate"));
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("dh_satdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dh_satdate"), "dh_satdate"));
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("sq_crdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("sq_amdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

            // Unlike the two lists above, this one is not gated by rules here. Each column's case
            // in the switch below checks its own rules, so a column may be listed and still
            // produce no check.
            List<KeyValuePair<int, string>> criticalFieldsToCheck = [];

            if (fieldNames.Contains("id")) criticalFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
            if (fieldNames.Contains("datecreated")) criticalFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
            if (fieldNames.Contains("datemodified")) criticalFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
            if (fieldNames.Contains("state")) criticalFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
            if (fieldNames.Contains("dh_onorder")) criticalFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dh_onorder"), "dh_onorder"));
            if (fieldNames.Contains("dh_totval")) criticalFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dh_totval"), "dh_totval"));

            // The full-table scan runs only if at least one of the three lists has an entry.
            // Otherwise the table is never read for invalid values.
            if (indexFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || criticalFieldsToCheck.Count > 0)
            {
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table.drhead,Summary,Invalid values");

                // A null reader skips the scan, but LogEndTime is still written so the start and
                // end timings stay paired.
                SqlDataReader reader = Database.GetDataReader("SELECT * FROM [drhead]", "drhead");
                if (reader != null)
                {
                    // batchCount counts read attempts on index fields, not rows. isFirstError
                    // starts true and is passed to the first logged problem, then set false once a
                    // problem is logged.
                    int batchCount = 0;
                    bool isFirstError = true;
                    int incrementor = 0;
                    string fieldValue = string.Empty;

                    // Cancellation is checked before each row is read. A cancelled run leaves the
                    // loop normally, so the reader is still closed below.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                    {
                        // Recreated for every row. It holds the fields whose read failed with
                        // InvalidOperationException so that the critical checks below skip them
                        // for this row rather than reading them again.
                        List<string> processedFields = [];

                        foreach (string fieldToCheck in indexFieldsToCheck)
                        {
                            try
                            {
                                // Converting to text forces the provider to materialise the value.
                                // That is where an oversized decimal fails.
                                fieldValue = reader[fieldToCheck].ToString();
                            }
                            catch (InvalidOperationException ex)
                            {
                                // The message prefix decides whether the log gives the too-large
                                // explanation or the raw exception text.
                                if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Cannot read value from 'drhead." + fieldToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dh_ref", "Document Reference", isFirstError);
                                else
                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Cannot read value from 'drhead." + fieldToCheck + "'. Reason: " + ex.Message + ".", "dh_ref", "Document Reference", isFirstError);

                                {
                                    processedFields.Add(fieldToCheck);
                                    isFirstError = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Fields that fail with any other exception are not added to
                                // processedFields. They are still evaluated by the critical checks
                                // for this row.
                                HealthCheckerFeedback.LogTableError("drhead", reader, $"Cannot read value from 'drhead.{fieldToCheck}'. Reason: {ex.Message}.", "dh_ref", "Document Reference", isFirstError);
                                isFirstError = false;
                            }

                            // With three index fields, the counter reaches 100000 on the first
                            // field of row 33,334, so "batch 1" is logged then. It resets to zero,
                            // and the next batch message comes 100,000 read attempts later.
                            batchCount++;

                            if (batchCount == 100000)
                            {
                                incrementor++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", incrementor));
                                batchCount = 0;
                            }
                        }

                        // Check for suspect dates
                        foreach (KeyValuePair<int, string> fieldToCheck in dateFieldsToCheck)
                        {
                            // Only non-null dates before 1899 are examined. For example, 1752 is
                            // logged as an error, 1850 as a warning, and 1899 or later passes. The
                            // 1753 boundary is the lower limit of SQL Server's datetime type.
                            // These messages always pass true as the first-error flag and key on
                            // id rather than dh_ref.
                            if (!reader.IsDBNull(fieldToCheck.Key) && reader.GetDateTime(fieldToCheck.Key).Year < 1899)
                            {
                                DateTime checkDate = reader.GetDateTime(fieldToCheck.Key);

                                if (checkDate.Year < 1753)
                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                else
                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                            }
                        }

                        // Short-circuiting means reader["state"] is only read when the column
                        // exists. A null state converts to an empty string, so it never counts as
                        // posted. When this is true, the empty-value problems below are downgraded
                        // from errors to warnings.
                        bool stateIsPosted = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                        foreach (KeyValuePair<int, string> fieldToCheck in criticalFieldsToCheck)
                        {
                            // Fields already reported as unreadable for this row are skipped here,
                            // so a bad value is reported once.
                            if (!processedFields.Contains(fieldToCheck.Value))
                            {
                                switch (fieldToCheck.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ColumnRequiredOrCheckAll))
                                        {
                                            // A null id is always empty. A zero id is treated as
                                            // empty except during a pre-migration check, where
                                            // zero is accepted.
                                            if (reader.IsDBNull(fieldToCheck.Key) || (reader.GetInt32Safe(fieldToCheck.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (stateIsPosted)
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, "Field 'drhead.id' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Field 'drhead.id' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ColumnRequiredOrCheckAll))
                                        {
                                            // A date equal to VariantBlankDate counts as empty,
                                            // just like null.
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                            {
                                                if (stateIsPosted)
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, "Field 'drhead.datecreated' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Field 'drhead.datecreated' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ColumnRequiredOrCheckAll))
                                        {
                                            // Uses the same emptiness test as datecreated. Null or
                                            // a value equal to VariantBlankDate is reported.
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                            {
                                                if (stateIsPosted)
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, "Field 'drhead.datemodified' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Field 'drhead.datemodified' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ColumnRequiredOrCheckAll))
                                        {
                                            // A state of zero or null is reported. A null state
                                            // also makes stateIsPosted false, so that case is
                                            // always an error rather than a warning.
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetInt16Safe(fieldToCheck.Key) == 0)
                                            {
                                                if (stateIsPosted)
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, "Field 'drhead.state' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drhead", reader, "Field 'drhead.state' value is empty but should have a value", "dh_ref", "Document Reference", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;

                                    case "dh_onorder":
                                        // Zero is not among the recognised codes, so a zero
                                        // dh_onorder gets this warning even though the range
                                        // checks below skip zero. For example, 5 warns here but
                                        // passes the 0 to 9 range, while 12 warns here and also
                                        // fails the maximum.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecognizedCodes))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                if (fieldValue1 != 1 && fieldValue1 != 2 && fieldValue1 != 3 && fieldValue1 != 4)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, "Unrecognized code '" + fieldValue1.ToKeyDisplayText() + "' in field 'drhead." + fieldToCheck.Value + "'. Recognized codes are '1, 2, 3, 4'", "dh_ref", "Document Reference", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalMin))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal minValue = 0M;
                                                // Zero bypasses the comparison. FieldValueIsLess
                                                // receives the column ordinal and the bound, and a
                                                // value below 0 is logged as an error, not a
                                                // warning.
                                                if (fieldValue1 != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drhead", reader, string.Format("Field 'drhead.dh_onorder' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue1), "dh_ref", "Document Reference", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalMax))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal maxValue = 9M;
                                                // Values above 9 are errors. Together with the
                                                // minimum check, any non-zero dh_onorder outside the
                                                // range 0 to 9 is rejected.
                                                if (fieldValue1 != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drhead", reader, string.Format("Field 'drhead.dh_onorder' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue1), "dh_ref", "Document Reference", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "dh_totval":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalMin))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                // The dh_totval bounds are asymmetric, with a lower
                                                // bound of -999,999,999 and an upper bound of
                                                // 9,999,999,999. Breaching either gives a warning
                                                // rather than an error, and a zero value is never
                                                // compared.
                                                decimal minExpectedValue = -999999999M;
                                                if (fieldValue1 != 0 && reader.FieldValueIsLess(fieldToCheck.Key, minExpectedValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, string.Format("Field 'drhead.dh_totval' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue1), "dh_ref", "Document Reference", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidateDecimalMax))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue1 = reader.GetDecimalSafe(fieldToCheck.Key);
                                                // The integer literal exceeds the int range, so it
                                                // is typed as long and converted implicitly to
                                                // decimal.
                                                decimal maxExpectedValue = 9999999999;
                                                if (fieldValue1 != 0 && reader.FieldValueIsGreater(fieldToCheck.Key, maxExpectedValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drhead", reader, string.Format("Field 'drhead.dh_totval' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue1), "dh_ref", "Document Reference", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // Reached after the last row or after cancellation. The reader is closed
                    // before any duplicate query opens another reader on the same table.
                    reader.Close();
                    reader = null;
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.drhead,Summary,Invalid values");
            }

            // One rule gates both duplicate queries. The start and end timings are logged even if
            // cancellation stops both queries from running.
            if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.drhead,Summary,Duplicates");

                if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("dh_ref"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                    // Returns one row for each dh_ref value that occurs more than once, along with
                    // its count. Only the dh_ref column is read from each result row.
                    SqlDataReader reader = Database.GetDataReader("SELECT [dh_ref], count(*) FROM [drhead] GROUP BY [dh_ref] HAVING count(*) > 1", "drhead");
                    if (reader != null)
                    {
                        int incrementor = 0;

                        // These loops do not check cancellation. Once a duplicate query starts,
                        // all of its groups are reported.
                        while (reader.Read())
                        {
                            // The first-error flag is true for the first group and again after
                            // every 100,000 groups. For example, groups 1, 100,001 and 200,001
                            // pass true because the counter resets at 100000.
                            HealthCheckerFeedback.LogTableError("drhead", reader, "Duplicate values '" + reader.GetExpression("dh_ref") + "' found in 'dh_ref'. This should be unique.", "dh_ref", "Document Reference", incrementor == 0);
                            incrementor++;
                            if (incrementor == 100000)
                                incrementor = 0;
                        }

                        reader.Close();
                        reader = null;
                    }
                }

                // Duplicate ids are not checked during a pre-migration check, which matches the id
                // rule above that accepts zero ids at that stage.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                    SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [drhead] GROUP BY [id] HAVING count(*) > 1", "drhead");
                    if (reader != null)
                    {
                        int incrementor = 0;

                        while (reader.Read())
                        {
                            // Unlike the dh_ref query, these messages key on the id column and
                            // label it "Id".
                            HealthCheckerFeedback.LogTableError("drhead", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", incrementor == 0);
                            incrementor++;
                            if (incrementor == 100000)
                                incrementor = 0;
                        }

                        reader.Close();
                        reader = null;
                    }
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.drhead,Summary,Duplicates");
            }
        }
        // Runs whether or not the table existed or the run was cancelled, closing the phase opened
        // by LogPhaseStart.
        HealthCheckerFeedback.LogPhaseEnd();
    }
}
