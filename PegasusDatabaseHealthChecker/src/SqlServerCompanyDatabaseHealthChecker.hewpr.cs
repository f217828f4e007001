using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_hewpr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hewpr", "hewpr", "Employee Patterns");

            // When the table is absent, no checks run, but the phase is still ended below so the
            // log stays balanced.
            if (Database.DoesTableExist("hewpr"))
            {
                string[] sFields = Database.GetAllFieldNames("hewpr");
                // "id" is added only when the blank-field rule is enabled. If it is added, every
                // row is read through the provider, which is where unreadable values get caught.
                List<string> sNoBlankCheck = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck))
                {
                    if (sFields.Contains("id")) sNoBlankCheck.Add("id");
                }

                // Dates that are not allowed to be earlier than 1899
                List<KeyValuePair<int, string>> sDateNoBlankCheck = new List<KeyValuePair<int, string>>();

                // Each date column is added only if the date rule is on and the column exists in
                // this database. The key holds the column's position so the reader can fetch it by
                // ordinal.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck))
                {
                    if (sFields.Contains("datecreated")) sDateNoBlankCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck))
                {
                    if (sFields.Contains("datemodified")) sDateNoBlankCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck))
                {
                    if (sFields.Contains("hw_date")) sDateNoBlankCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("hw_date"), "hw_date"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck))
                {
                    if (sFields.Contains("sq_crdate")) sDateNoBlankCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck))
                {
                    if (sFields.Contains("sq_amdate")) sDateNoBlankCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                // Fields to be consideed for default values check
                List<KeyValuePair<int, string>> sDefaultValuesCheck = new List<KeyValuePair<int, string>>();

                // This list is filled whatever rules are enabled; each case below checks
                // DefaultValueCheck itself before reporting.
                if (sFields.Contains("id")) sDefaultValuesCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("id"), "id"));

                if (sFields.Contains("datecreated")) sDefaultValuesCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datecreated"), "datecreated"));

                if (sFields.Contains("datemodified")) sDefaultValuesCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("datemodified"), "datemodified"));

                if (sFields.Contains("state")) sDefaultValuesCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("state"), "state"));

                if (sFields.Contains("hw_ref")) sDefaultValuesCheck.Add(new KeyValuePair<int, string>(sFields.GetArrayIndex("hw_ref"), "hw_ref"));

                // Check for invalid values
                if ((sNoBlankCheck.Count > 0) || (sDateNoBlankCheck.Count > 0) || (sDefaultValuesCheck.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,Summary,Invalid values");

                    // The whole table is read in one pass, so every per-row check shares a single
                    // read of each record.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [hewpr]", "hewpr");

                    // A null reader means the query could not be run, and the scan is skipped
                    // while the timing is still closed off.
                    if (dataReader != null)
                    {
                        int sCount = 0;
                        // This stays true until the first issue is logged from this scan and is
                        // passed to each log call, so only the first logged issue is flagged as
                        // opening the summary. Date findings always pass true.
                        bool sFirstSummaryPass = true;
                        int sFirstCounter = 0;
                        string sData = String.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops part
                        // way through the table and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            List<string> sFieldsHasProblem = new List<string>();

                            // Check for fields that has blank where blanks are not allowed
                            foreach (string sFieldName in sNoBlankCheck)
                            {
                                // A value that cannot be converted, such as a decimal too large
                                // for the provider, throws while being read. It is caught here so
                                // the scan goes on to the next field and row.
                                try
                                {
                                    sData = dataReader[sFieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This message prefix marks the decimal overflow case and gets
                                    // a clearer explanation than the raw provider message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Cannot read value from 'hewpr." + sFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", sFirstSummaryPass);
                                    else
                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Cannot read value from 'hewpr." + sFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", sFirstSummaryPass);

                                    sFieldsHasProblem.Add(sFieldName);
                                    sFirstSummaryPass = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Cannot read value from 'hewpr." + sFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", sFirstSummaryPass);
                                    sFirstSummaryPass = false;
                                }

                                sCount++;

                                // Log a progress message every 100000 values read
                                if (sCount == 100000)
                                {
                                    sFirstCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {sFirstCounter}");

                                    sCount = 0;
                                }
                            }

                            // Check for dates earlier than 1899
                            foreach (KeyValuePair<int, string> sFieldName in sDateNoBlankCheck)
                            {
                                if (!dataReader.IsDBNull(sFieldName.Key))
                                {
                                    // Any year before 1899 is reported. Years 1753 to 1898 are
                                    // only suspect and give a warning, while earlier years give an
                                    // error because SQL Server's datetime type cannot hold a date
                                    // before 01/01/1753. For example, 1820 gives a warning and
                                    // 1700 gives an error.
                                    if (dataReader.GetDateTime(sFieldName.Key).Year < 1899)
                                    {
                                        DateTime sDateTime = dataReader.GetDateTime(sFieldName.Key);

                                        if (sDateTime.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Invalid date '" + sDateTime.ToString("dd/MM/yyyy") + "' in field '" + sFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);

                                        else
                                            HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Suspect date '" + sDateTime.ToString("dd/MM/yyyy") + "' in field '" + sFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A record whose state reads as "2" counts as saved, and for it the
                            // empty-field findings below are logged as warnings instead of errors.
                            // If the table has no "state" column, every record is treated as
                            // unsaved.
                            bool sIsSavedRecord = ((sFields.Contains("state")) && (dataReader["state"].ToString() == "2"));

                            // Check for fields that has problems
                            foreach (KeyValuePair<int, string> sFieldName in sDefaultValuesCheck)
                            {
                                // A field recorded as unreadable in the blank check is skipped
                                // here, so the same bad value is not read again and reported
                                // twice.
                                if (!sFieldsHasProblem.Contains(sFieldName.Value))
                                {
                                    switch (sFieldName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                bool sIsEmpty = dataReader.IsDBNull(sFieldName.Key);

                                                if (!sIsEmpty)
                                                    sIsEmpty = (dataReader.GetInt32Safe(sFieldName.Key) == 0) && (!IsPreMigrationHealthCheck);

                                                if (sIsEmpty)
                                                {
                                                    if (sIsSavedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr." + "id" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr." + "id" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);

                                                    sFirstSummaryPass = false;
                                                }
                                            }

                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                bool sIsEmpty = dataReader.IsDBNull(sFieldName.Key);

                                                if (!sIsEmpty)
                                                    sIsEmpty = dataReader.GetDateTime(sFieldName.Key) == VariantBlankDate;

                                                if (sIsEmpty)
                                                {
                                                    if (sIsSavedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr." + "datecreated" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr." + "datecreated" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);

                                                    sFirstSummaryPass = false;
                                                }
                                            }

                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                bool sIsEmpty = dataReader.IsDBNull(sFieldName.Key);

                                                if (!sIsEmpty)
                                                    sIsEmpty = dataReader.GetDateTime(sFieldName.Key) == VariantBlankDate;

                                                if (sIsEmpty)
                                                {
                                                    if (sIsSavedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr." + "datemodified" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr." + "datemodified" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);

                                                    sFirstSummaryPass = false;
                                                }
                                            }

                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                bool sIsEmpty = dataReader.IsDBNull(sFieldName.Key);

                                                if (!sIsEmpty)
                                                    sIsEmpty = dataReader.GetInt16Safe(sFieldName.Key) == 0;

                                                if (sIsEmpty)
                                                {
                                                    if (sIsSavedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr." + "state" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr." + "state" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);

                                                    sFirstSummaryPass = false;
                                                }
                                            }

                                            break;
                                        case "hw_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                bool sIsEmpty = dataReader.IsDBNull(sFieldName.Key);

                                                if (!sIsEmpty)
                                                    sIsEmpty = dataReader.GetStringSafe(sFieldName.Key) == "";

                                                if (sIsEmpty)
                                                {
                                                    if (sIsSavedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr." + "hw_ref" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr." + "hw_ref" + "' value is empty but should have a value", "id", "Unique ID", sFirstSummaryPass);

                                                    sFirstSummaryPass = false;
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the next query opens its own reader.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Check for duplicates
                        if ((!IsPreMigrationHealthCheck) && (sFields.Contains("id")))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each returned row is one id value that occurs more than once, so a
                            // value stored three times gives one error, not two.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [hewpr] GROUP BY [id] HAVING count(*) > 1", "hewpr");

                            if (dataReader != null)
                            {
                                int sCount = 0;

                                while (dataReader.Read())
                                {
                                    // Only the first duplicate is flagged as starting its summary
                                    // group; sCount is wrapped at 100000 so the counter never
                                    // overflows.
                                    HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (sCount == 0));
                                    sCount++;

                                    if (sCount == 100000)
                                        sCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // Each orphan check needs the child column here and the parent key column in
                    // the parent table. If either is missing, that check is skipped rather than
                    // failing the query.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && sFields.Contains("hw_code"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,hwkpat,Orphans");

                        // Check for orphans
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] sFields1 = Database.GetAllFieldNames("hwkpat", "hewpr");

                        if (sFields1.Contains("hc_code"))
                        {
                            // Rows with a blank hw_code are left out. A NULL hw_code is also
                            // excluded, because comparing NULL with '' is never true in SQL.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [hewpr] child LEFT OUTER JOIN [hwkpat] parent on child.[hw_code] = parent.[hc_code] where parent.[hc_code] is null and (child.[hw_code] <> '') ", "hewpr");

                            if (dataReader != null)
                            {
                                int sCount = 0;

                                while (dataReader.Read())
                                {
                                    // The foreign key value is shown in the message so the missing
                                    // pattern code can be found in the parent table.
                                    HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Referential integrity issue. No matching record can be found in 'hwkpat' for foreign key '" + dataReader["hw_code"].ToKeyDisplayText() + "'", "id", "Unique ID", sCount == 0);
                                    sCount++;

                                    if (sCount == 100000)
                                        sCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,hwkpat,Orphans");
                    }

                    // This runs even when the pattern-code check was skipped, as long as the run
                    // has not been cancelled and hw_ref exists.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && sFields.Contains("hw_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,wname,Orphans");

                        // Check for orphans
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] sFields1 = Database.GetAllFieldNames("wname", "hewpr");

                        if (sFields1.Contains("wn_ref"))
                        {
                            // Employee references are matched against wname by wn_ref. Blank and
                            // NULL references are excluded for the same reason as above.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [hewpr] child LEFT OUTER JOIN [wname] parent on child.[hw_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hw_ref] <> '') ", "hewpr");

                            if (dataReader != null)
                            {
                                int sCount = 0;

                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dataReader["hw_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", sCount == 0);
                                    sCount++;

                                    if (sCount == 100000)
                                        sCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,wname,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,Orphans");
                }
            }

            // This ends the phase opened at the start on every path, including a missing table and
            // a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
