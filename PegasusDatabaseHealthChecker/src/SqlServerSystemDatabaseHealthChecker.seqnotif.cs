/*
 * Validates the seqnotif notifications table of a SQL Server system database, as one part of a
 * partial health-checker class. ValidateTable_seqnotif first reads the table's column names, then
 * builds three lists of columns to test, each limited to columns that exist and, for integer and
 * date columns, to rule types enabled through DoCheckRule. A single forward pass over SELECT *
 * then reads each row, logging unreadable integer values, very old dates, empty required values,
 * unrecognized codes and out-of-range numbers through HealthCheckerFeedback. A second query
 * reports id values stored more than once. Each section is timed between matching LogStartTime and
 * LogEndTime keys.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Notifications database

        #region seqnotif

        /// <summary>
        /// Runs the seqnotif checks in a fixed order: column discovery, the row scan, then
        /// duplicate detection. When the table does not exist, only the phase start and end are
        /// logged. The flag isFieldValueValid starts true and is set to false by the first problem
        /// the row scan logs. It is never reset, so every later call in the scan that passes the
        /// flag receives false. The date checks pass a literal true instead.
        /// </summary>
        private void ValidateTable_seqnotif()
        {
            // Opens the phase that LogPhaseEnd at the end of the method closes, whether or not the
            // table exists.
            HealthCheckerFeedback.LogPhaseStart("Table seqnotif", "seqnotif", "Notification");

            // Skipping the whole body when the table is missing means a database without seqnotif
            // produces no row-level messages and no timing entries for this table.
            if (Database.DoesTableExist("seqnotif"))
            {
                // The column names are read once and reused for every existence test below. A
                // column absent from this array is left out of all checks, so no later read asks
                // the reader for a column it does not have.
                string[] allFieldNames = Database.GetAllFieldNames("seqnotif", "");
                // Integer columns are tested only by trying to read them. This list holds plain
                // names because that read goes through the reader's name indexer.
                List<string> integerFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidIntegerFieldValue))
                {
                    // Filled only when the ValidIntegerFieldValue rule is on. An empty list makes
                    // the per-row integer loop do nothing.
                    if (allFieldNames.Contains("id")) integerFields.Add("id");
                    if (allFieldNames.Contains("mh_repeat")) integerFields.Add("mh_repeat");
                    if (allFieldNames.Contains("mh_recur")) integerFields.Add("mh_recur");
                    if (allFieldNames.Contains("mh_lockout")) integerFields.Add("mh_lockout");
                    if (allFieldNames.Contains("mh_shtime")) integerFields.Add("mh_shtime");
                }

                // Each date column is stored with its position in allFieldNames, and that position
                // is later used as the reader ordinal. This assumes SELECT * returns columns in
                // the same order as GetAllFieldNames. Filled only when the ValidDateFieldValue
                // rule is on.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateFieldValue))
                {
                    if (allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (allFieldNames.Contains("mh_stdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_stdate"), "mh_stdate"));
                    if (allFieldNames.Contains("mh_lupdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_lupdate"), "mh_lupdate"));
                }

                // Unlike the two lists above, this list is filled regardless of rules, because
                // each switch case below tests its own rule type before checking the value.
                // Several of these entries are checked for codes or ranges rather than for
                // emptiness.
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("mh_repeat")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_repeat"), "mh_repeat"));
                if (allFieldNames.Contains("mh_recur")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_recur"), "mh_recur"));
                if (allFieldNames.Contains("mh_lockout")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_lockout"), "mh_lockout"));
                if (allFieldNames.Contains("mh_shunit")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_shunit"), "mh_shunit"));
                if (allFieldNames.Contains("mh_shtime")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_shtime"), "mh_shtime"));
                if (allFieldNames.Contains("mh_lckunit")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("mh_lckunit"), "mh_lckunit"));

                // The row scan runs when at least one list has entries. Because mandatoryFields
                // ignores rules, a table holding any of its columns is always scanned, even with
                // every rule switched off.
                if (integerFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.seqnotif,Summary,Invalid values");
                    // One forward-only pass reads every row and column of the table. The reader is
                    // closed after the loop.
                    SqlDataReader reader = Database.GetDataReader(@"SELECT * FROM [seqnotif]", "seqnotif", "");
                    // A null reader skips the scan, but the end time below is still logged, so the
                    // timing pair stays balanced.
                    if (reader != null)
                    {
                        // Counts integer field reads, not rows. With all five integer columns
                        // present, a batch message appears every 20000 rows, since 5 reads per row
                        // times 20000 rows is 100000.
                        int batchSize = 0;
                        bool isFieldValueValid = true;
                        int batchNumber = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is checked before each row. A cancelled run stops at the
                        // next row and still reaches the Close call after the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
                        {
                            // Built fresh for each row. A field listed here is skipped by the
                            // mandatory checks for this row only, so a value that could not be
                            // read is not read again with a typed getter.
                            List<string> invalidFieldList = new List<string>();
                            foreach (string fieldName in integerFields)
                            {
                                try
                                {
                                    // Reading through the indexer and calling ToString is the
                                    // whole integer test. The resulting string is not parsed or
                                    // checked any further.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // SqlDataReader raises this message when a SQL decimal value
                                    // does not fit in a .NET decimal, which is why the text blames
                                    // a value too large for the field.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Cannot read value from '" + "seqnotif." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFieldValueValid);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Cannot read value from '" + "seqnotif." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Id", isFieldValueValid);
                                    // Only this InvalidOperationException branch adds the field to
                                    // invalidFieldList. The general branch below logs the read
                                    // failure and clears the flag without adding the field to the
                                    // list.
                                    invalidFieldList.Add(fieldName);
                                    isFieldValueValid = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqnotif", reader, "Cannot read value from '" + "seqnotif." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFieldValueValid);
                                    isFieldValueValid = false;
                                }

                                // The counter advances once per integer field read, whether the
                                // read succeeded or failed.
                                batchSize++;
                                // On reaching 100000 the counter resets to zero and a numbered
                                // progress message is logged: batch 1, then batch 2, and so on.
                                if (batchSize == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchSize = 0;
                                }
                            }

                            // Dates in 1899 or later pass without a message, because the test is a
                            // strict year comparison. Example: a date in 1898 is reported, while
                            // 01/01/1899 passes.
                            foreach (KeyValuePair<int, string> kvp in dateFields)
                            {
                                // The null test must come first because GetDateTime throws on a
                                // null value. The && operator stops before that read when the
                                // value is null.
                                if (!reader.IsDBNull(kvp.Key) && reader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime d = reader.GetDateTime(kvp.Key);
                                    // 1753 is the earliest year the SQL Server datetime type
                                    // accepts. Earlier years are logged as errors, and years 1753
                                    // to 1898 only as suspect warnings. Example: year 1700 gives
                                    // an error, year 1850 a warning.
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as posted when its state column reads as the string
                            // "2". The Contains test comes first, so a table without a state
                            // column never reaches reader["state"]. Posted rows get warnings
                            // instead of errors from the empty-value checks below.
                            bool isPosted = allFieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Runs in the order the fields were added to mandatoryFields, so for
                            // one row the id messages come first and the mh_lckunit messages last.
                            foreach (KeyValuePair<int, string> kvp in mandatoryFields)
                            {
                                // Skips any field whose read failed in the integer loop for this
                                // same row.
                                if (!invalidFieldList.Contains(kvp.Value))
                                {
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            // The four empty-value cases run only when the
                                            // EmptyValues rule is on. A field that is present but
                                            // has its rule off is passed over silently.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration health
                                                // check. Example: id 0 passes in a pre-migration run
                                                // and is reported in a normal run.
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Field 'seqnotif.id' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif.id' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    isFieldValueValid = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // Empty means null or exactly equal to
                                                // VariantBlankDate, a value kept elsewhere in the
                                                // class.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Field 'seqnotif.datecreated' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif.datecreated' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    isFieldValueValid = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // Uses the same empty test as datecreated, with null
                                                // checked before the date is read.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Field 'seqnotif.datemodified' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif.datemodified' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    isFieldValueValid = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A state of 0 is treated as empty, the same as
                                                // null, and the value is read as a 16-bit integer.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Field 'seqnotif.state' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif.state' value is empty but should have a value", "id", "Id", isFieldValueValid);
                                                    isFieldValueValid = false;
                                                }
                                            }
                                            break;
                                        case "mh_repeat":
                                            // Three independent rules apply to mh_repeat, and each
                                            // one rereads the value. One stored value can
                                            // therefore produce both a code warning and a range
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal repeat = reader.GetDecimalSafe(kvp.Key);
                                                    // Only codes 1 to 4 are recognized, and anything
                                                    // else gets a warning. Example: 7 gives a code
                                                    // warning but no range message, since it lies
                                                    // between 0 and 9. 12 gives a warning and an
                                                    // upper-limit error. 0 gives a code warning only,
                                                    // because zero is exempt from the range tests.
                                                    if (repeat != (decimal)1 && repeat != (decimal)2 && repeat != (decimal)3 && repeat != (decimal)4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Unrecognized code '" + repeat.ToKeyDisplayText() + "' in field '" + "seqnotif." + kvp.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal repeat = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minRepeat = (decimal)0;
                                                    // Zero is exempt from every range test in this
                                                    // method. The comparison against the minimum is done
                                                    // by FieldValueIsLess, given the column ordinal and
                                                    // the bound.
                                                    if (repeat != (decimal)0 && reader.FieldValueIsLess(kvp.Key, minRepeat))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field '" + "seqnotif." + kvp.Value + "' value '" + repeat + "' is less than the allowed minimum value '" + minRepeat + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfUpperLimitRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal repeat = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxRepeat = (decimal)9;
                                                    // The upper bound for mh_repeat is 9, and the
                                                    // comparison is done by FieldValueIsGreater.
                                                    // Example: 10 is reported, while 9 passes.
                                                    if (repeat != (decimal)0 && reader.FieldValueIsGreater(kvp.Key, maxRepeat))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field '" + "seqnotif." + kvp.Value + "' value '" + repeat + "' is greater than the allowed maximum value '" + maxRepeat + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "mh_recur":
                                            // mh_recur has no code check, only a range of -99 to
                                            // 999 with zero exempt. Example: -150 is reported as
                                            // too low, 1000 as too high, and -50 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal recur = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minRecur = (decimal)-99;
                                                    if (recur != (decimal)0 && reader.FieldValueIsLess(kvp.Key, minRecur))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field '" + "seqnotif." + kvp.Value + "' value '" + recur + "' is less than the allowed minimum value '" + minRecur + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfUpperLimitRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal recur = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxRecur = (decimal)999;
                                                    if (recur != (decimal)0 && reader.FieldValueIsGreater(kvp.Key, maxRecur))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif." + kvp.Value + "' value '" + recur + "' is greater than the allowed maximum value '" + maxRecur + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "mh_lockout":
                                            // mh_lockout allows -999 to 9999, with zero exempt.
                                            // Example: -1000 is too low, 10000 is too high, and
                                            // 500 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lockout = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minRecur = (decimal)-999;
                                                    if (lockout != (decimal)0 && reader.FieldValueIsLess(kvp.Key, minRecur))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field '" + "seqnotif." + kvp.Value + "' value '" + lockout + "' is less than the allowed minimum value '" + minRecur + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfUpperLimitRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal lockout = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxRecur = (decimal)9999;
                                                    if (lockout != (decimal)0 && reader.FieldValueIsGreater(kvp.Key, maxRecur))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif." + kvp.Value + "' value '" + lockout + "' is greater than the allowed maximum value '" + maxRecur + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "mh_shunit":
                                            // mh_shunit must be exactly D, H or M. The comparison
                                            // is case-sensitive, so a lower-case d is reported,
                                            // and so is an empty string, unlike in mh_lckunit.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    string shunit = reader.GetStringSafe(kvp.Key);
                                                    if (shunit != "D" && shunit != "H" && shunit != "M")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Unrecognized code '" + shunit.ToKeyDisplayText() + "' in field '" + "seqnotif." + kvp.Value + "'. Recognized codes are 'D, H, M'", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "mh_shtime":
                                            // mh_shtime uses the same -99 to 999 range as
                                            // mh_recur, with zero exempt.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal shtime = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minRecur = (decimal)-99;
                                                    if (shtime != (decimal)0 && reader.FieldValueIsLess(kvp.Key, minRecur))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field '" + "seqnotif." + kvp.Value + "' value '" + shtime + "' is less than the allowed minimum value '" + minRecur + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfUpperLimitRange))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal shtime = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxRecur = (decimal)999;
                                                    if (shtime != (decimal)0 && reader.FieldValueIsGreater(kvp.Key, maxRecur))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader, "Field 'seqnotif." + kvp.Value + "' value '" + shtime + "' is greater than the allowed maximum value '" + maxRecur + "' that should be stored in the database field", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "mh_lckunit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    string lckunit = reader.GetStringSafe(kvp.Key);
                                                    // Same codes as mh_shunit, but an empty string is
                                                    // also accepted, as the warning text states with
                                                    // [Empty].
                                                    if (lckunit != "" && lckunit != "D" && lckunit != "H" && lckunit != "M")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader, "Unrecognized code '" + lckunit.ToKeyDisplayText() + "' in field '" + "seqnotif." + kvp.Value + "'. Recognized codes are '[Empty], D, H, M'", "id", "Id", isFieldValueValid);
                                                        isFieldValueValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached both after the last row and after a cancellation, because the
                        // while loop exits normally in both cases.
                        reader.Close();
                        reader = null;
                    }

                    // Logged even when the reader was null, which closes the timing section opened
                    // above.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.seqnotif,Summary,Invalid values");
                }

                // The duplicate timing pair is logged whenever the Duplicates rule is on, even
                // when the conditions inside skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.seqnotif,Summary,Duplicates");
                    // Skipped when the run was cancelled during the row scan, during a
                    // pre-migration check, or when seqnotif has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
                        // The grouping returns one row per id value that occurs more than once. An
                        // id stored three times produces a single message, not two.
                        SqlDataReader reader = Database.GetDataReader(@"SELECT [id], count(*) FROM [seqnotif] GROUP BY [id] HAVING count(*) > 1", "seqnotif", "");
                        if (reader != null)
                        {
                            int batchNumber = 0;
                            // Cancellation is not tested inside this loop, so it reads every
                            // duplicated id the query returns.
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time batchNumber has wrapped back to zero.
                                HealthCheckerFeedback.LogTableError("seqnotif", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchNumber == 0); // This should be unique.
                                batchNumber++;
                                // Example: the 1st and 100001st duplicates are logged with true,
                                // and the 2nd to 100000th with false.
                                if (batchNumber == 100000) batchNumber = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.seqnotif,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start, on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
