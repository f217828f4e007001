/*
 * Checks the cashbook-type table atype, one table of a partial health-checker class, and reports
 * problems through HealthCheckerFeedback. It first reads the table's field names and the enabled
 * rule types to decide which columns to check. It then reads every row once with an OleDb reader
 * to find unreadable id values, very old dates, blank mandatory fields and unrecognised type
 * codes. Last, it runs grouped count queries to find duplicate keys. Each phase, start time and
 * end time is logged as a matching pair, and the ProcessCancelled flag stops the work between rows
 * or queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs all atype checks in one pass, then the duplicate queries; every finding goes to
        /// HealthCheckerFeedback, and nothing is returned.
        /// </summary>
        private void ValidateTable_atype()
        {
            // The matching LogPhaseEnd is at the end of the method, outside the table-exists test,
            // so the phase is opened and closed even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table atype", "atype", "Cashbook Types");

            if (Database.DoesTableExist("atype"))
            {
                // Every later check depends on fieldNames: a column the table lacks is never added
                // to a list, so it is skipped rather than reported.
                string[] fieldNames = Database.GetAllFieldNames("atype");
                List<string> integerColumns = new List<string>();
                // Only "id" is ever put in this list, and only when the InvalidValues rule is on;
                // the row scan uses it to test whether the provider can read the value at all.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id")) integerColumns.Add("id");
                List<KeyValuePair<int, string>> dateColumns = new List<KeyValuePair<int, string>>();
                // Each key is the column's ordinal in the reader, which is its position in
                // fieldNames plus one, because the scan query puts recno first. For example, if
                // datecreated is at index 2 in fieldNames, the reader reads it at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && fieldNames.Contains("datecreated")) dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && fieldNames.Contains("datemodified")) dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // Columns are added here whatever the rules say; the BlankValues and
                // IncorrectCodes rules are checked per row inside the switch below.
                List<KeyValuePair<int, string>> mandatoryColumns = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("ay_cbtype")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ay_cbtype") + 1, "ay_cbtype"));
                if (fieldNames.Contains("ay_desc")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ay_desc") + 1, "ay_desc"));
                if (fieldNames.Contains("ay_type")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ay_type") + 1, "ay_type"));
                if (fieldNames.Contains("ay_entry")) mandatoryColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ay_entry") + 1, "ay_entry"));

                // mandatoryColumns is not limited by any rule, so the scan runs whenever any
                // listed column exists, even with every relevant rule turned off.
                if (integerColumns.Count > 0 || dateColumns.Count > 0 || mandatoryColumns.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key text is passed to LogEndTime after the scan, and the two calls
                    // pair up as one timing entry.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.atype,Summary,Invalid values");

                    // RecNo() adds the Foxpro record number as the first column, which is why
                    // every stored ordinal carries the +1 offset. If no reader comes back, the
                    // scan is skipped, but the end time is still logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM atype", "atype");
                    if (reader != null)
                    {
                        int recordCount = 0;
                        // This flag stays true until the first problem in the integer, blank or
                        // code checks is logged, then stays false for every later row and column.
                        // Only the first such message in the whole table is logged with true; the
                        // date checks always pass true and never clear it.
                        bool firstOccurrence = true;
                        int batchCount = 0;
                        string tmpFieldValue = string.Empty;

                        // Cancellation is checked before each row, so a row that has been read is
                        // always checked in full.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Keep track of columns that have failed because there is no point checking them again
                            List<string> failedIntegerColumns = new List<string>();

                            // At most one column ("id") is in this list, so this loop runs at most
                            // once per row.
                            foreach (string columnName in integerColumns)
                            {
                                try
                                {
                                    // The value is read only to see whether the provider can
                                    // convert it; the check depends only on whether this line
                                    // throws.
                                    tmpFieldValue = reader[columnName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // A message beginning with this provider text is reported as a
                                    // value too large for its field; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("atype", reader, "Cannot read value from 'atype." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."
                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Cannot read value from 'atype." + columnName + "'. Reason: " + ex.Message + "."
                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);

                                    // failedIntegerColumns is built again for each row, so a
                                    // failure here skips the blank check for this column on this
                                    // row only.
                                    failedIntegerColumns.Add(columnName);
                                    firstOccurrence = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("atype", reader, "Cannot read value from 'atype." + columnName + "'. Reason: " + ex.Message + "."
                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                    firstOccurrence = false;
                                }

                                // The counter advances once for each integer column read, which is
                                // once per row while "id" is checked. Every 100000 rows it logs
                                // the next batch number and resets, so row 100000 logs "batch 1"
                                // and row 200000 logs "batch 2". When integerColumns is empty, no
                                // batch messages appear.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateColumn in dateColumns)
                            {
                                // Only non-null dates before 1899 are examined further; a date in
                                // 1899 or later passes without a message.
                                if (!(reader.IsDBNull(dateColumn.Key)) && reader.GetDateTime(dateColumn.Key).Year < 1899)
                                {
                                    DateTime dateValue = reader.GetDateTime(dateColumn.Key);
                                    // Dates before 1753 are logged as errors, and dates from 1753
                                    // to 1898 as warnings. For example, 1700 gives an error, 1850
                                    // gives a warning and 1900 gives nothing. These calls name
                                    // "id" as the key field.
                                    if (dateValue.Year < 1753) HealthCheckerFeedback.LogTableError("atype", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateColumn.Value + "'. Cannot have a date prior to 01/01/1753."
                                        , "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("atype", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateColumn.Value + "'. Very old date encountered."
                                        , "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" turns blank-value errors into warnings for this row.
                            // A null state gives an empty string here and 0 gives "0", so a row
                            // whose own state is blank is never relaxed.
                            bool constraintsRelaxed = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> mandatoryColumn in mandatoryColumns)
                            {
                                // Columns whose read already failed this row are skipped, so the
                                // same bad value does not produce a second message.
                                if (!failedIntegerColumns.Contains(mandatoryColumn.Value))
                                {
                                    switch (mandatoryColumn.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // && binds before ||, so a null id is always
                                                // reported, but an id of zero is reported only when
                                                // this is not a pre-migration check.
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetDecimalSafe(mandatoryColumn.Key) == (decimal)0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.id' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.id' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // A date equal to VariantBlankDate counts as blank,
                                                // just like a null date.
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetDateTime(mandatoryColumn.Key) == VariantBlankDate)
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.datecreated' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.datecreated' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetDateTime(mandatoryColumn.Key) == VariantBlankDate)
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.datemodified' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.datemodified' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // A state of zero counts as blank. Because relaxing
                                                // needs state "2", a blank state is always reported
                                                // as an error.
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetInt16Safe(mandatoryColumn.Key) == 0)
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.state' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.state' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "ay_cbtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // A null value or a value that GetStringSafe returns
                                                // as "" counts as blank; this same test is used for
                                                // ay_desc, ay_type and ay_entry.
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetStringSafe(mandatoryColumn.Key) == "")
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.ay_cbtype' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.ay_cbtype' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "ay_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetStringSafe(mandatoryColumn.Key) == "")
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.ay_desc' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.ay_desc' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "ay_type":
                                            // The code test is only a warning, and it ignores
                                            // constraintsRelaxed.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectCodes))
                                            {
                                                if (!reader.IsDBNull(mandatoryColumn.Key))
                                                {
                                                    string typeCode = reader.GetStringSafe(mandatoryColumn.Key);
                                                    // Any non-null value other than P, R or T fails,
                                                    // including one that GetStringSafe returns as "".
                                                    // That value is also caught by the blank check
                                                    // below, so with both rules on, one field can give
                                                    // two messages.
                                                    if (typeCode != "P" && typeCode != "R" && typeCode != "T")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atype", reader, "Unrecognized code '" + typeCode.ToKeyDisplayText() + "' in field 'atype." + mandatoryColumn.Value + "'. Recognized codes are 'P, R, T'"
                                                                , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                        firstOccurrence = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetStringSafe(mandatoryColumn.Key) == "")
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.ay_type' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.ay_type' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                        case "ay_entry":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                if (reader.IsDBNull(mandatoryColumn.Key) || reader.GetStringSafe(mandatoryColumn.Key) == "")
                                                {
                                                    if (constraintsRelaxed) HealthCheckerFeedback.LogTableWarning("atype", reader, "Field 'atype.ay_entry' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    else HealthCheckerFeedback.LogTableError("atype", reader, "Field 'atype.ay_entry' value is empty but should have a value"
                                                        , "ay_cbtype", "Cashbook Code", firstOccurrence);
                                                    firstOccurrence = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate queries open their own
                        // readers on the same table.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.atype,Summary,Invalid values");
                }

                // Duplicate checks run only under the Duplicates rule, and each query starts only
                // if the process has not been cancelled. Once a query is running, it reads all of
                // its rows.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.atype,Summary,Duplicates");

                    #region key
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ay_cbtype"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one ay_cbtype value that appears more than once,
                        // together with its count; a table with no duplicates returns no rows and
                        // logs nothing.
                        OleDbDataReader reader = Database.GetDataReader("SELECT ay_cbtype, count(*) FROM atype GROUP BY ay_cbtype HAVING count(*) > 1", "atype");

                        if (reader != null)
                        {
                            int recordCount = 0;
                            while (reader.Read())
                            {
                                // recordCount == 0 is true for the first duplicate and again after
                                // each reset at 100000. For example, the 1st and the 100001st
                                // duplicate are both logged with true.
                                HealthCheckerFeedback.LogTableError("atype", reader, "Duplicate values '" + reader.GetExpression("ay_cbtype") + "' found in 'ay_cbtype'. This should be unique."
                            , "ay_cbtype", "Cashbook Code", recordCount == 0);
                                recordCount++;
                                if (recordCount == 100000) recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    #endregion
                    // The id duplicate check is skipped for a pre-migration check, in line with
                    // the zero-id blank test skipped above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // This works the same way as the ay_cbtype query, but groups by id and
                        // names "Id" as the key label in each message.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM atype GROUP BY id HAVING count(*) > 1", "atype");

                        if (reader != null)
                        {
                            int recordCount = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("atype", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique."
                            , "id", "Id", recordCount == 0);
                                recordCount++;
                                if (recordCount == 100000) recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // This closes the Duplicates timing entry opened above; it is logged even when
                    // cancellation or missing fields stopped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.atype,Summary,Duplicates");
                }
            }

            // This closes the phase opened at the start of the method; it runs whether or not the
            // table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
