using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
#pragma warning disable 1591
        private void ValidateTable_dmphasetpl()
        {
            // This phase start is always paired with the LogPhaseEnd at the end of the method,
            // even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table dmphasetpl", "dmphasetpl", "Project Phase Templa");

            if (Database.DoesTableExist("dmphasetpl"))
            {
                string[] fieldNames = Database.GetAllFieldNames("dmphasetpl", "");
                List<string> expressionsToCheckForNull = new List<string>();
                // Field names are matched exactly and are case sensitive. A column whose name
                // differs only in case is not checked.
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyNotAllowed) && Array.Exists(fieldNames, item => item == "id")) expressionsToCheckForNull.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyNotAllowed) && Array.Exists(fieldNames, item => item == "phasetplid")) expressionsToCheckForNull.Add("phasetplid");
                List<KeyValuePair<int, string>> expressionsToCheckForInvalidDates = new List<KeyValuePair<int, string>>();
                // The stored index is the column's position in GetAllFieldNames. The ordinal reads
                // below assume that "SELECT *" returns the columns in the same order.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Array.Exists(fieldNames, item => item == "datecreated")) expressionsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Array.Exists(fieldNames, item => item == "datemodified")) expressionsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                List<KeyValuePair<int, string>> rulesToMatch = new List<KeyValuePair<int, string>>();
                if (Array.Exists(fieldNames, item => item == "id")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (Array.Exists(fieldNames, item => item == "datecreated")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (Array.Exists(fieldNames, item => item == "datemodified")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (Array.Exists(fieldNames, item => item == "state")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

                // The rule list is filled without any rule-type check. So the scan runs whenever
                // any of id, datecreated, datemodified or state exists, even if every rule type is
                // turned off.
                if (expressionsToCheckForNull.Count > 0 || expressionsToCheckForInvalidDates.Count > 0 || rulesToMatch.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasetpl,Summary,Invalid values");

                    // A null reader means the table could not be read. In that case the scan is
                    // skipped, but the timing is still ended below.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmphasetpl]", "dmphasetpl", "");
                    if (reader != null)
                    {
                        int lineNumber = 0;
                        // Only the first problem reported in the scan carries the header. Each
                        // report below clears the flag, so the header is not repeated.
                        bool headerWriteRequired = true;
                        int batch = 0;

                        string exprValueStr = string.Empty;
                        // Cancellation is checked before each row. A cancelled run stops after the
                        // current row and keeps the problems already logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            List<string> fieldsProcessed = new List<string>();

                            foreach (string exprToCheck in expressionsToCheckForNull)
                            {
                                // Read the value out of the field exception handler
                                try
                                {
                                    // This will cause an exception when the decimal value contains a value too big for the decimal field
                                    exprValueStr = reader[exprToCheck].ToString();
                                }
                                catch (InvalidOperationException reqe)
                                {
                                    // re https://stackoverflow.com/questions/1461940/invalidoperationexception-weird-exception-kind-of-vague/1462034
                                    // re https://connect.microsoft.com/VisualStudio/feedback/details/362140/system-invalidoperationexception-provider-could-not-determine-the-decimal-value
                                    if (reqe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Cannot read value from 'dmphasetpl." + exprToCheck +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", headerWriteRequired);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Cannot read value from 'dmphasetpl." + exprToCheck +
                                            "'. Reason: " + reqe.Message + ".", "id", "Id", headerWriteRequired);
                                    // Marking the field as processed makes the rule checks below
                                    // skip it for this row. A value that could not be read once is
                                    // then not read again through the ordinal getters, and it is
                                    // not reported a second time as empty.
                                    fieldsProcessed.Add(exprToCheck);
                                    headerWriteRequired = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Cannot read value from 'dmphasetpl." + exprToCheck +
                                        "'. Reason: " + e.Message + ".", "id", "Id", headerWriteRequired);
                                    headerWriteRequired = false;
                                }

                                lineNumber++;

                                // The counter goes up once per null-checked field per row, not
                                // once per row. With the two fields here, the batch message
                                // appears every 50,000 rows.
                                if (lineNumber == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    lineNumber = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> exprToCheck in expressionsToCheckForInvalidDates)
                            {
                                if (!reader.IsDBNull(exprToCheck.Key))
                                {
                                    // Only dates before 1899 are reported. For example, 1752 is
                                    // below 1753, the lowest year SQL Server's datetime type
                                    // accepts, so it is an error. 1800 is a warning as a suspect
                                    // old date. 1899 or later is not reported at all.
                                    if (reader.GetDateTime(exprToCheck.Key).Year < 1899)
                                    {
                                        DateTime badDate = reader.GetDateTime(exprToCheck.Key);

                                        // This year test must stay inside the "< 1899" test.
                                        // Otherwise, ordinary dates from 1753 onward would be
                                        // reported as suspect.
                                        if (badDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + exprToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmphasetpl", reader, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + exprToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A record counts as locked only when the table has a "state" column
                            // and its text is exactly "2". Problems in locked records are logged
                            // as warnings instead of errors. If the table has no "state" column,
                            // no record is ever treated as locked.
                            bool recordLocked = Array.Exists(fieldNames, item => item == "state") && reader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> rule in rulesToMatch)
                            {
                                // Only fields that failed to read with an
                                // InvalidOperationException are skipped here. Every other field
                                // gets its rule check.
                                if (!fieldsProcessed.Contains(rule.Value))
                                {
                                    switch (rule.Value)
                                    {
                                        case "id":
                                            // Each empty-value rule depends on the SystemExpected
                                            // rule type and is checked separately for every row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                // A NULL id is always reported. A zero id counts as
                                                // empty only outside a pre-migration check, where
                                                // zero is accepted.
                                                if (reader.IsDBNull(rule.Key) || (reader.GetInt32Safe(rule.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasetpl", reader, "Field 'dmphasetpl.id' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Field 'dmphasetpl.id' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as NULL, meaning no value was entered.
                                                if (reader.IsDBNull(rule.Key) || reader.GetDateTime(rule.Key) == VariantBlankDate)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasetpl", reader, "Field 'dmphasetpl.datecreated' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Field 'dmphasetpl.datecreated' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                if (reader.IsDBNull(rule.Key) || reader.GetDateTime(rule.Key) == VariantBlankDate)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasetpl", reader, "Field 'dmphasetpl.datemodified' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Field 'dmphasetpl.datemodified' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                // A NULL or zero state is reported as empty. Because
                                                // of this, a valid state must be non-zero.
                                                if (reader.IsDBNull(rule.Key) || reader.GetInt16Safe(rule.Key) == 0)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasetpl", reader, "Field 'dmphasetpl.state' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Field 'dmphasetpl.state' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing the reader frees the connection before the duplicate query opens
                        // its own reader.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasetpl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheckRequired))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasetpl,Summary,Duplicates");

                    // Duplicates are not checked in a pre-migration check, after a cancel, or when
                    // the table has no id column. The start and end times are still logged in
                    // those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && Array.Exists(fieldNames, item => item == "id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id that occurs more than once, together with
                        // how many times it occurs. NULL ids form one group, so several NULL ids
                        // are reported together as a single duplicate.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmphasetpl] GROUP BY [id] HAVING count(*) > 1", "dmphasetpl", "");
                        if (reader != null)
                        {
                            int lineNumber = 0;

                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmphasetpl", reader, "Duplicate values '" + reader.GetExpression("id")
                                    + "' found in 'id'. This should be unique.",
                                    "id", "Id", lineNumber == 0);
                                lineNumber++;

                                if (lineNumber == 100000) lineNumber = 0; // batching
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasetpl,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        private void ValidateTable_dmpriorty()
        {
            // This phase start is always matched by LogPhaseEnd, including when the table is
            // missing.
            HealthCheckerFeedback.LogPhaseStart("Table dmpriorty", "dmpriorty", "SOP Billing Priority");

            if (Database.DoesTableExist("dmpriorty"))
            {
                string[] fieldNames = Database.GetAllFieldNames("dmpriorty", "");
                List<string> expressionsToCheckForNull = new List<string>();
                // Only id is null-checked in this table. So the batch counter below advances once
                // per row, and the message appears every 100,000 rows.
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyNotAllowed) && Array.Exists(fieldNames, item => item == "id")) expressionsToCheckForNull.Add("id");
                List<KeyValuePair<int, string>> expressionsToCheckForInvalidDates = new List<KeyValuePair<int, string>>();
                // The ordinal from GetArrayIndex assumes "SELECT *" returns the columns in
                // GetAllFieldNames order.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Array.Exists(fieldNames, item => item == "datecreated")) expressionsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Array.Exists(fieldNames, item => item == "datemodified")) expressionsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                List<KeyValuePair<int, string>> rulesToMatch = new List<KeyValuePair<int, string>>();
                if (Array.Exists(fieldNames, item => item == "id")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (Array.Exists(fieldNames, item => item == "datecreated")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (Array.Exists(fieldNames, item => item == "datemodified")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (Array.Exists(fieldNames, item => item == "state")) rulesToMatch.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

                // The scan runs whenever any of the four rule columns exists, because the rule
                // list is not filtered by rule type.
                if (expressionsToCheckForNull.Count > 0 || expressionsToCheckForInvalidDates.Count > 0 || rulesToMatch.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmpriorty,Summary,Invalid values");

                    // A null reader skips the scan, but LogEndTime still closes the timing.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmpriorty]", "dmpriorty", "");
                    if (reader != null)
                    {
                        int lineNumber = 0;
                        bool headerWriteRequired = true;
                        int batch = 0;

                        string exprValueStr = string.Empty;
                        // Cancelling stops the scan before the next row is read. Problems already
                        // logged are kept.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            List<string> fieldsProcessed = new List<string>();

                            foreach (string exprToCheck in expressionsToCheckForNull)
                            {
                                // Read the value out of the field exception handler
                                try
                                {
                                    // This will cause an exception when the decimal value contains a value too big for the decimal field
                                    exprValueStr = reader[exprToCheck].ToString();
                                }
                                catch (InvalidOperationException reqe)
                                {
                                    // re https://stackoverflow.com/questions/1461940/invalidoperationexception-weird-exception-kind-of-vague/1462034
                                    // re https://connect.microsoft.com/VisualStudio/feedback/details/362140/system-invalidoperationexception-provider-could-not-determine-the-decimal-value
                                    if (reqe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Cannot read value from 'dmpriorty." + exprToCheck +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", headerWriteRequired);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Cannot read value from 'dmpriorty." + exprToCheck +
                                            "'. Reason: " + reqe.Message + ".", "id", "Id", headerWriteRequired);
                                    // As for dmphasetpl, a field that could not be read is skipped
                                    // by the rule checks below. This avoids a second read and a
                                    // duplicate empty-value report.
                                    fieldsProcessed.Add(exprToCheck);
                                    headerWriteRequired = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Cannot read value from 'dmpriorty." + exprToCheck +
                                        "'. Reason: " + e.Message + ".", "id", "Id", headerWriteRequired);
                                    headerWriteRequired = false;
                                }

                                lineNumber++;

                                if (lineNumber == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    lineNumber = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> exprToCheck in expressionsToCheckForInvalidDates)
                            {
                                if (!reader.IsDBNull(exprToCheck.Key))
                                {
                                    // Dates before 1753 are errors because SQL Server's datetime
                                    // type cannot hold them. Dates from 1753 up to 1898 are
                                    // warnings. 1899 and later pass.
                                    if (reader.GetDateTime(exprToCheck.Key).Year < 1899)
                                    {
                                        DateTime badDate = reader.GetDateTime(exprToCheck.Key);

                                        if (badDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + exprToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmpriorty", reader, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + exprToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The record is locked only when a "state" column exists and its text
                            // is "2". Problems in locked records are downgraded to warnings.
                            bool recordLocked = Array.Exists(fieldNames, item => item == "state") && reader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> rule in rulesToMatch)
                            {
                                if (!fieldsProcessed.Contains(rule.Value))
                                {
                                    switch (rule.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                // A NULL id is always reported. A zero id is
                                                // reported only outside a pre-migration check.
                                                if (reader.IsDBNull(rule.Key) || (reader.GetInt32Safe(rule.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmpriorty", reader, "Field 'dmpriorty.id' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Field 'dmpriorty.id' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                // VariantBlankDate counts as an empty date, just
                                                // like NULL.
                                                if (reader.IsDBNull(rule.Key) || reader.GetDateTime(rule.Key) == VariantBlankDate)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmpriorty", reader, "Field 'dmpriorty.datecreated' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Field 'dmpriorty.datecreated' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                if (reader.IsDBNull(rule.Key) || reader.GetDateTime(rule.Key) == VariantBlankDate)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmpriorty", reader, "Field 'dmpriorty.datemodified' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Field 'dmpriorty.datemodified' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SystemExpected))
                                            {
                                                // A zero state is treated as no value.
                                                if (reader.IsDBNull(rule.Key) || reader.GetInt16Safe(rule.Key) == 0)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("dmpriorty", reader, "Field 'dmpriorty.state' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Field 'dmpriorty.state' value is empty but should have a value", "id", "Id", headerWriteRequired);
                                                    headerWriteRequired = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens another one.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmpriorty,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheckRequired))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmpriorty,Summary,Duplicates");

                    // Pre-migration checks, cancelled runs and tables without an id column skip
                    // the duplicate query, but the timing entries are still written.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && Array.Exists(fieldNames, item => item == "id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // One row is returned per repeated id value. All NULL ids fall into a
                        // single group.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmpriorty] GROUP BY [id] HAVING count(*) > 1", "dmpriorty", "");
                        if (reader != null)
                        {
                            int lineNumber = 0;

                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmpriorty", reader, "Duplicate values '" + reader.GetExpression("id")
                                    + "' found in 'id'. This should be unique.",
                                    "id", "Id", lineNumber == 0);
                                lineNumber++;

                                if (lineNumber == 100000) lineNumber = 0; // batching
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmpriorty,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
#pragma warning restore 1591
    }
}
