/*
 * Checks the ntype table of a SQL Server company database for problems and reports them through
 * HealthCheckerFeedback. The method first finds which columns exist and, according to the enabled
 * rule types, builds three lists: fields to read for unreadable values, dates to range-check, and
 * fields for empty, code and range checks. It then streams every row through one data reader and
 * applies those checks in that order. A field whose read throws InvalidOperationException is
 * skipped by the later checks for that row. Afterwards, grouped queries report repeated nt_type
 * values and, outside pre-migration checks, repeated id values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the full ntype validation in one pass. Each check is enabled only when its column
        /// exists and DoCheckRule allows its rule type, so a missing column or a disabled rule
        /// silently skips that check. Problems are logged per row as errors or warnings, and the
        /// process can be cancelled between rows and before the duplicate queries.
        /// </summary>
        private void ValidateTable_ntype()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method; the pair runs even
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table ntype", "ntype", "Types");

            // A missing table produces no checks and no messages beyond the phase start and end.
            if (Database.DoesTableExist("ntype"))
            {
                // The names feed both Contains tests and GetArrayIndex, whose results are used as
                // ordinals on the SELECT * reader. Those ordinals are only correct if this array
                // lists the columns in the table's own order.
                string[] TableFields = Database.GetAllFieldNames("ntype", "");

                // Fields read by name just to see whether their stored value can be converted;
                // only id and nt_bal qualify, and only when the InvalidValues rule is on.
                List<string> ValidationFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && TableFields.Contains("id")) ValidationFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && TableFields.Contains("nt_bal")) ValidationFields.Add("nt_bal");

                // Each entry pairs a column ordinal with its name, so the date loop can call
                // IsDBNull and GetDateTime by position and still name the field in messages.
                List<KeyValuePair<int, string>> ValidationDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && TableFields.Contains("datecreated")) ValidationDateFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && TableFields.Contains("datemodified")) ValidationDateFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datemodified"), "datemodified"));

                // These entries are not gated by any rule type here; each switch case below checks
                // its own rule. Besides empty checks, the list also drives the code checks for
                // nt_cat and nt_class and the range checks for nt_bal.
                List<KeyValuePair<int, string>> RequiredFields = new List<KeyValuePair<int, string>>();
                if (TableFields.Contains("id")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("id"), "id"));
                if (TableFields.Contains("datecreated")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (TableFields.Contains("datemodified")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (TableFields.Contains("state")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("state"), "state"));
                if (TableFields.Contains("nt_type")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("nt_type"), "nt_type"));
                if (TableFields.Contains("nt_desc")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("nt_desc"), "nt_desc"));
                if (TableFields.Contains("nt_cat")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("nt_cat"), "nt_cat"));
                if (TableFields.Contains("nt_class")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("nt_class"), "nt_class"));
                if (TableFields.Contains("nt_bal")) RequiredFields.Add(new KeyValuePair<int, string>(TableFields.GetArrayIndex("nt_bal"), "nt_bal"));
                #region ntype
                // check required/empty fields, and invalid field values, i.e. values restricted on format and/or ranges, and invalid content
                if (ValidationFields.Count > 0 || ValidationDateFields.Count > 0 || RequiredFields.Count > 0)
                {
                    // The whole row scan below runs only if at least one of the three lists has an
                    // entry.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the one passed to LogEndTime after the scan so
                    // the two calls pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntype,Summary,Invalid values");

                    // Reads every row and column; a null reader skips the scan, but the end time
                    // is still logged.
                    SqlDataReader sqlDataReader = Database.GetDataReader("SELECT * FROM [ntype]", "ntype", "");

                    if (sqlDataReader != null)
                    {
                        // LoopCount counts field reads, not rows, because it is incremented inside
                        // the ValidationFields loop. With both id and nt_bal present, 100000 reads
                        // are reached every 50000 rows. IsFirstError is handed to each log call
                        // and then cleared, so only the first logged problem of the scan is marked
                        // as first.
                        int LoopCount = 0;
                        bool IsFirstError = true;
                        int BatchCount = 0;
                        string strValue = string.Empty;
                        // Cancellation is checked before each row is read, so a cancel stops the
                        // scan between rows and leaves the partial results already logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlDataReader.Read())
                        {
                            // check general invalid field type issues first
                            List<string> InvalidTypes = new List<string>();
                            // The string conversion result is discarded; the read itself is the
                            // test, because an out-of-range stored value throws at this point.
                            foreach (string Value in ValidationFields)
                            {
                                try
                                {
                                    // Reading by name forces the provider to convert the stored
                                    // value, which is where unreadable values surface.
                                    strValue = sqlDataReader[Value].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // A decimal that overflows the reader's conversion gets a
                                    // specific message, matched by the start of the exception
                                    // text; any other InvalidOperationException text is reported
                                    // verbatim.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Cannot read value from 'ntype." + Value + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nt_type", "Type", IsFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Cannot read value from 'ntype." + Value + "'. Reason: " + exception.Message + ".", "nt_type", "Type", IsFirstError);
                                    // Only this exception type marks the field as invalid for this
                                    // row. The switch below then skips it, which avoids a second
                                    // read that would throw again.
                                    InvalidTypes.Add(Value);
                                    IsFirstError = false;
                                }
                                catch (Exception exception)
                                {
                                    // Other exceptions are logged but not added to InvalidTypes,
                                    // so the required-field checks still read that field.
                                    HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Cannot read value from 'ntype." + Value + "'. Reason: " + exception.Message + ".", "nt_type", "Type", IsFirstError);
                                    IsFirstError = false;
                                }

                                // Progress is reported once per 100000 field reads, and the
                                // counter restarts so BatchCount keeps rising across the whole
                                // table.
                                LoopCount++;
                                if (LoopCount == 100000)
                                {
                                    BatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCount));
                                    LoopCount = 0; // reset value
                                }
                            }

                            // check for very old or impossible dates
                            foreach (var ValidationDateField in ValidationDateFields)
                            {
                                // Nulls are skipped, and only years before 1899 are examined
                                // further. For example, 1752 gives an error, 1800 gives a warning,
                                // and 1899 or later gives nothing. These calls always pass true as
                                // the first-error flag and leave IsFirstError unchanged.
                                if (!sqlDataReader.IsDBNull(ValidationDateField.Key) && sqlDataReader.GetDateTime(ValidationDateField.Key).Year < 1899)
                                {
                                    DateTime chkDate = sqlDataReader.GetDateTime(ValidationDateField.Key);

                                    // 1753 is the earliest year SQL Server's datetime type can
                                    // hold, so earlier years are errors while years from 1753 to
                                    // 1898 are warnings.
                                    if (chkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Invalid date '" + chkDate.ToString("dd/MM/yyyy") + "' in field '" + ValidationDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Suspect date '" + chkDate.ToString("dd/MM/yyyy") + "' in field '" + ValidationDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // check for empty required fields, invalid codes and ranges, skipping fields with invalid types
                            bool IsRecordIncomplete = TableFields.Contains("state") && sqlDataReader["state"].ToString() == "2";
                            // IsRecordIncomplete is true when state reads as "2". Empty-field
                            // findings on such rows are logged as warnings instead of errors. When
                            // the table has no state column the flag is false, and every empty
                            // field is an error.
                            foreach (KeyValuePair<int, string> RequiredField in RequiredFields)
                            {
                                // Fields whose read already failed in this row are skipped so the
                                // typed getters below are not called on them.
                                if (!InvalidTypes.Contains(RequiredField.Value))
                                {
                                    // Each case applies its own rule check. A field with no case
                                    // here is simply ignored.
                                    switch (RequiredField.Value)
                                    {
                                        // Each empty-field case logs a warning for incomplete rows
                                        // and an error otherwise, then clears IsFirstError.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                // In a pre-migration check only NULL counts as empty
                                                // for id; otherwise a zero id is empty too.
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || (sqlDataReader.GetInt32Safe(RequiredField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // empty in the same way as NULL.
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || (sqlDataReader.GetDateTime(RequiredField.Key) == VariantBlankDate))
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                // Uses the same rule as datecreated: NULL or
                                                // VariantBlankDate is empty.
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || (sqlDataReader.GetDateTime(RequiredField.Key) == VariantBlankDate))
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                // A state of zero is treated as empty in the same
                                                // way as NULL.
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || (sqlDataReader.GetInt16Safe(RequiredField.Key) == 0))
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        case "nt_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                // A NULL or an empty string from GetStringSafe
                                                // counts as empty.
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || sqlDataReader.GetStringSafe(RequiredField.Key) == "")
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        case "nt_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                // Uses the same empty test as nt_type: NULL or an
                                                // empty string.
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || sqlDataReader.GetStringSafe(RequiredField.Key) == "")
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        // There is no empty check for nt_cat. A NULL passes, while
                                        // an empty string fails the code test and is reported as
                                        // an unrecognized code.
                                        case "nt_cat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValues))
                                            {
                                                if (!sqlDataReader.IsDBNull(RequiredField.Key))
                                                {
                                                    string strKey = sqlDataReader.GetStringSafe(RequiredField.Key);
                                                    // The comparison is exact and case-sensitive, so "c"
                                                    // or "C " would be reported as unrecognized.
                                                    // Findings here are warnings, not errors.
                                                    if (strKey != "C" && strKey != "D")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Unrecognized code '" + strKey.ToKeyDisplayText() + "' in field 'ntype." + RequiredField.Value + "'. Recognized codes are 'C, D'", "nt_type", "Type", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // nt_class gets both a code check and an empty check. An
                                        // empty string therefore produces two entries: an
                                        // unrecognized-code warning, then an empty-field error, or
                                        // a warning on an incomplete row.
                                        case "nt_class":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValues))
                                            {
                                                if (!sqlDataReader.IsDBNull(RequiredField.Key))
                                                {
                                                    string strKey = sqlDataReader.GetStringSafe(RequiredField.Key);
                                                    // Only the six listed single letters pass; any other
                                                    // text, including an empty string, is reported.
                                                    if (strKey != "A" && strKey != "C" && strKey != "E" && strKey != "F" && strKey != "I" && strKey != "L")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Unrecognized code '" + strKey.ToKeyDisplayText() + "' in field 'ntype." + RequiredField.Value + "'. Recognized codes are 'A, C, E, F, I, L'", "nt_type", "Type", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotEmpty))
                                            {
                                                if (sqlDataReader.IsDBNull(RequiredField.Key) || sqlDataReader.GetStringSafe(RequiredField.Key) == "")
                                                {
                                                    if (IsRecordIncomplete)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Field 'ntype." + RequiredField.Value + "' value is empty but should have a value", "nt_type", "Type", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;

                                        // nt_bal gets separate minimum and maximum checks under
                                        // their own rule types, and NULL values are skipped by
                                        // both.
                                        case "nt_bal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValues))
                                            {
                                                if (!sqlDataReader.IsDBNull(RequiredField.Key))
                                                {
                                                    decimal dblValue = sqlDataReader.GetDecimalSafe(RequiredField.Key);
                                                    // A zero balance is exempt. FieldValueIsLess
                                                    // compares the stored field with the limit, and the
                                                    // value read above only appears in the message.
                                                    decimal dblMinValue = -9999999999999;
                                                    if (dblValue != 0 && sqlDataReader.FieldValueIsLess(RequiredField.Key, dblMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, string.Format("Field 'ntype.nt_bal' value '{0}' is less than the expected minimum value '-9999999999999' for this field", dblValue), "nt_type", "Type", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValues))
                                            {
                                                if (!sqlDataReader.IsDBNull(RequiredField.Key))
                                                {
                                                    decimal dblValue = sqlDataReader.GetDecimalSafe(RequiredField.Key);
                                                    // The upper limit is 99999999999999 while the lower
                                                    // is -9999999999999; the two limits are not
                                                    // symmetric.
                                                    decimal dblMaxValue = 99999999999999;
                                                    if (dblValue != 0 && sqlDataReader.FieldValueIsGreater(RequiredField.Key, dblMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", sqlDataReader, string.Format("Field 'ntype.nt_bal' value '{0}' is greater than the expected maximum value '99999999999999' for this field", dblValue), "nt_type", "Type", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate queries open readers of their
                        // own.
                        sqlDataReader.Close();
                        sqlDataReader = null;
                    }

                    // Ends the timing started before the scan, whether or not a reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntype,Summary,Invalid values");
                }

                // check for duplicate fields
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntype,Summary,Duplicates");

                    // check business key duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Repeated nt_type values are checked whenever the column exists,
                        // including in pre-migration checks.
                        if (TableFields.Contains("nt_type"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // GROUP BY with HAVING count(*) > 1 returns one row per repeated
                            // value, so each duplicate is logged once, not once per copy.
                            SqlDataReader sqlDataReader = Database.GetDataReader("SELECT [nt_type], count(*) FROM [ntype] GROUP BY [nt_type] HAVING count(*) > 1", "ntype", "");

                            if (sqlDataReader != null)
                            {
                                int LoopCount = 0;
                                // This loop does not check for cancellation; it always reads every
                                // duplicate group.
                                while (sqlDataReader.Read())
                                {
                                    // LoopCount == 0 marks the entry as first. Because the counter
                                    // resets at 100000, the 100001st group is marked as first as
                                    // well.
                                    HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Duplicate values '" + sqlDataReader.GetExpression("nt_type") + "' found in 'nt_type'. This should be unique.", "nt_type", "Type", LoopCount == 0);
                                    LoopCount++;
                                    if (LoopCount == 100000)
                                        LoopCount = 0; // reset value
                                }

                                sqlDataReader.Close();
                                sqlDataReader = null;
                            }
                        }

                        // Duplicate ids are not checked in a pre-migration check, consistent with
                        // zero ids being tolerated there. Cancellation is tested again before this
                        // query runs.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && TableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            SqlDataReader sqlDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [ntype] GROUP BY [id] HAVING count(*) > 1", "ntype", "");

                            if (sqlDataReader != null)
                            {
                                int LoopCount = 0;
                                while (sqlDataReader.Read())
                                {
                                    // The record is identified by id rather than nt_type, since
                                    // the grouped row carries only id and its count.
                                    HealthCheckerFeedback.LogTableError("ntype", sqlDataReader, "Duplicate values '" + sqlDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", LoopCount == 0);
                                    LoopCount++;
                                    if (LoopCount == 100000)
                                        LoopCount = 0; // reset value
                                }

                                sqlDataReader.Close();
                                sqlDataReader = null;
                            }
                        }
                    }

                    // Ends the duplicates timing; it runs even if cancellation skipped both
                    // queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntype,Summary,Duplicates");
                }
                #endregion
            }

            // Closes the phase opened at the start, including when the table was missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
