/*
 * Scans the dmeqtype table in SQL Server and reports invalid, suspect, blank and duplicate values
 * through HealthCheckerFeedback, in one logged phase. First it builds lists of the columns that
 * actually exist, each paired with its reader ordinal where one is needed. It then reads every row
 * once to check readable ids, old dates and blank required fields. Finally it runs a grouped query
 * for repeated ids. Which checks run depends on DoCheckRule and IsPreMigrationHealthCheck. Every
 * start time logged is matched by an end time, and LogPhaseStart is closed by the LogPhaseEnd at
 * the bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Private member of the partial class. It relies on this.Database and on the inherited
        /// flags and rule checks, and returns nothing; all results go to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_dmeqtype()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmeqtype", "dmeqtype", "Equipment Types");
            // When the table is missing, nothing inside runs, but the phase is still opened and
            // closed.
            if (this.Database.DoesTableExist("dmeqtype"))
            {
                // Every column list below is filtered against these names, so a column absent from
                // this table is skipped and never read.
                var ExistingFields = this.Database.GetAllFieldNames("dmeqtype");

                // The id column is only test-read here, under the InvalidValues rule, to catch
                // values the provider cannot convert; no ordinal is kept because it is read by
                // name.
                var UniqueIDFieldNames = new List<string>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                    if (ExistingFields.Contains("id")) UniqueIDFieldNames.Add("id");


                // The int in each pair is the column ordinal from GetArrayIndex, which is passed
                // straight to IsDBNull and GetDateTime.
                var DateFieldNames = new List<KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValidDates))
                    if (ExistingFields.Contains("datecreated")) DateFieldNames.Add(new KeyValuePair<int, string>(ExistingFields.GetArrayIndex("datecreated"), "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValidDates))
                    if (ExistingFields.Contains("datemodified")) DateFieldNames.Add(new KeyValuePair<int, string>(ExistingFields.GetArrayIndex("datemodified"), "datemodified"));


                // These columns are added whatever the rules say; the NotBlankFields rule is
                // checked per row inside the switch instead.
                var NotBlankFieldNames = new List<KeyValuePair<int, string>>();
                if (ExistingFields.Contains("id")) NotBlankFieldNames.Add(new KeyValuePair<int, string>(ExistingFields.GetArrayIndex("id"), "id"));
                if (ExistingFields.Contains("datecreated")) NotBlankFieldNames.Add(new KeyValuePair<int, string>(ExistingFields.GetArrayIndex("datecreated"), "datecreated"));
                if (ExistingFields.Contains("datemodified")) NotBlankFieldNames.Add(new KeyValuePair<int, string>(ExistingFields.GetArrayIndex("datemodified"), "datemodified"));
                if (ExistingFields.Contains("state")) NotBlankFieldNames.Add(new KeyValuePair<int, string>(ExistingFields.GetArrayIndex("state"), "state"));


                // The full table scan is skipped only when all three lists are empty.
                if (UniqueIDFieldNames.Count > 0 || DateFieldNames.Count > 0 || NotBlankFieldNames.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqtype,Summary,Invalid values");
                    // A null reader is treated as nothing to scan, and the end time is still
                    // logged.
                    var dr = this.Database.GetDataReader("SELECT * FROM [dmeqtype]", "dmeqtype");
                    if (dr != null)
                    {
                        int RecordCount = 0;
                        bool ShowHeader = true;
                        int BatchId = 0;

                        string fieldvalue = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read())
                        {
                            // Collects columns whose read failed with InvalidOperationException on
                            // this row, so the blank-field checks below skip them and do not
                            // report the same column twice.
                            var InvalidFieldList = new List<string>();


                            // RecordCount goes up once per id column read, and with one id column
                            // that is once per row. Every 100000 reads a batch message is logged
                            // and the counter resets.
                            foreach (string FieldName in UniqueIDFieldNames)
                            {
                                try
                                {
                                    #pragma warning disable 219
                                    // The value is only read to see whether reading throws; it is
                                    // not used afterwards.
                                    fieldvalue = dr[FieldName].ToString();
                                    #pragma warning restore 219
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A value too large for the provider to convert gets a fixed
                                    // explanation; any other InvalidOperationException reports the
                                    // provider's own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Cannot read value from 'dmeqtype." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ShowHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Cannot read value from 'dmeqtype." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", ShowHeader);

                                    // Only this catch marks the field invalid. A failure caught by
                                    // the general handler below is logged, but the blank check
                                    // still runs on it.
                                    InvalidFieldList.Add(FieldName);
                                    // ShowHeader starts true and becomes false after the first
                                    // entry logged through it, so the table header is shown only
                                    // with the first such entry.
                                    ShowHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Cannot read value from 'dmeqtype." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", ShowHeader);
                                    ShowHeader = false;
                                }

                                RecordCount++;
                                if (RecordCount == 100000)
                                {
                                    BatchId++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchId));
                                    RecordCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> FieldDetails in DateFieldNames)
                            {
                                // Null dates are skipped. For example, 1800 is before 1899 and at
                                // or after 1753, so it gives a warning, while 1700 gives an error.
                                // A date in 1899 or later passes.
                                if (dr.IsDBNull(FieldDetails.Key) == false && dr.GetDateTime(FieldDetails.Key).Year < 1899)
                                {
                                    DateTime datevalue = dr.GetDateTime(FieldDetails.Key);

                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // store. These entries always pass true for the header flag.
                                    if (datevalue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Invalid date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + FieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Suspect date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + FieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the row has state "2", blank-field problems on it are logged as
                            // warnings instead of errors. If there is no state column, they are
                            // always errors.
                            bool stbc = (ExistingFields.Contains("state") && dr["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> FieldDetails in NotBlankFieldNames)
                            {
                                // Skips a field whose read already failed on this row.
                                if (InvalidFieldList.Contains(FieldDetails.Value)) continue;

                                switch (FieldDetails.Value)
                                {
                                    case "id":
                                        // The && binds before the ||, so a null id is always
                                        // reported, while an id of 0 is reported only when this is
                                        // not a pre-migration check.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlankFields))
                                        if (dr.IsDBNull(FieldDetails.Key) || dr.GetInt32Safe(FieldDetails.Key) == 0 && IsPreMigrationHealthCheck == false)
                                        {
                                            if (stbc)HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Field 'dmeqtype.id' value is empty but should have a value", "id", "Id", ShowHeader);
                                            else HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Field 'dmeqtype.id' value is empty but should have a value", "id", "Id", ShowHeader);
                                            ShowHeader = false;
                                        }
                                        break;
                                    case "datecreated":
                                        // VariantBlankDate is the value that counts as an empty
                                        // date, alongside a database null.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlankFields))
                                        if (dr.IsDBNull(FieldDetails.Key) || dr.GetDateTime(FieldDetails.Key) == VariantBlankDate)
                                        {
                                            if (stbc)HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Field 'dmeqtype.datecreated' value is empty but should have a value", "id", "Id", ShowHeader);
                                            else HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Field 'dmeqtype.datecreated' value is empty but should have a value", "id", "Id", ShowHeader);
                                            ShowHeader = false;
                                        }
                                        break;
                                    case "datemodified":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlankFields))
                                        if (dr.IsDBNull(FieldDetails.Key) || dr.GetDateTime(FieldDetails.Key) == VariantBlankDate)
                                        {
                                            if (stbc)HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Field 'dmeqtype.datemodified' value is empty but should have a value", "id", "Id", ShowHeader);
                                            else HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Field 'dmeqtype.datemodified' value is empty but should have a value", "id", "Id", ShowHeader);
                                            ShowHeader = false;
                                        }
                                        break;
                                    case "state":
                                        // A state that is null or 0 counts as blank.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlankFields))
                                        if (dr.IsDBNull(FieldDetails.Key) || dr.GetInt16Safe(FieldDetails.Key) == 0)
                                        {
                                            if (stbc)HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Field 'dmeqtype.state' value is empty but should have a value", "id", "Id", ShowHeader);
                                            else HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Field 'dmeqtype.state' value is empty but should have a value", "id", "Id", ShowHeader);
                                            ShowHeader = false;
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed after the loop, whether the loop ended at the last
                        // row or by cancellation.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqtype,Summary,Invalid values");

                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqtype,Summary,Duplicates");
                    // Skipped when the run was cancelled during the scan, when this is a
                    // pre-migration check, or when the table has no id column. The start and end
                    // times are still logged.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && ExistingFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id that occurs more than once, so each repeated
                        // id is reported once, however many copies it has.
                        var dr = this.Database.GetDataReader("SELECT [id], count(*) FROM [dmeqtype] GROUP BY [id] HAVING count(*) > 1", "dmeqtype");
                        if (dr != null)
                        {
                            int RecordCount = 0;
                            while (dr.Read())
                            {
                                // The header flag is true only when RecordCount is 0, meaning the
                                // first row and every row after a reset.
                                HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);
                                RecordCount++;

                                // The reset at 100000 means the header is shown again on row
                                // 100001, 200001 and so on.
                                if (RecordCount == 100000) RecordCount = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqtype,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start, on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
