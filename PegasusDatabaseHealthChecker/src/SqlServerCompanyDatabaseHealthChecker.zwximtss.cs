/*
 * Checks the zwximtss table of a SQL Server company database and reports each problem it finds
 * through HealthCheckerFeedback. When the table exists, it reads the table's actual column names
 * and builds lists of columns to test, gated by the rule types that DoCheckRule enables. It then
 * reads every row once to look for values that cannot be read, very old dates, blank key fields
 * and zo_sectid values out of range. After that it runs a GROUP BY query for repeated id values
 * and a LEFT OUTER JOIN against zwximtse for rows whose zo_imtseid has no parent. Each stage is
 * wrapped in LogStartTime/LogEndTime calls, and Result.ProcessCancelled stops the row loop and
 * skips the later stages.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Runs every enabled check for zwximtss in a fixed order: invalid values, then duplicates,
        /// then orphans. It returns nothing; all findings go to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_zwximtss()
        {
            // Pairs with LogPhaseEnd at the end of the method, which runs on every path, including
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table zwximtss", "zwximtss", "Tsheet Sect. Details");

            // If the table is missing, only the phase start and end are logged and no check runs.
            if (Database.DoesTableExist("zwximtss"))
            {
                // Every later list adds a column only if it appears here, so a column missing from
                // this table is skipped instead of causing a read error.
                var ActualFields = Database.GetAllFieldNames("zwximtss");

                // Non-null fields
                var NotNullFields = new List<string>();

                // These columns are read by name in the row loop only to see whether reading them
                // throws. zo_imtseid appears only in this list, so the scan reads it but tests
                // nothing else about it.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && ActualFields.Contains("id")) { NotNullFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && ActualFields.Contains("zo_sectid")) { NotNullFields.Add("zo_sectid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && ActualFields.Contains("zo_imtseid")) { NotNullFields.Add("zo_imtseid"); }


                // Date fields
                var DateFields = new List<KeyValuePair<int, string>>();

                // Each entry pairs a column ordinal from GetArrayIndex with its name. The ordinal
                // is later passed to IsDBNull and GetDateTime on a SELECT * reader, so it only
                // points at the right column if GetAllFieldNames returns the columns in table
                // order.
                if (DoCheckRule(HealthCheckerRuleTypes.DateValues) && ActualFields.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValues) && ActualFields.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValues) && ActualFields.Contains("zo_appdte")) DateFields.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("zo_appdte"), "zo_appdte"));

                // All Fields to include in the Invalid values check
                var FieldsToReport = new List<KeyValuePair<int, string>>();

                // This list is not gated by a rule type. Each case in the switch below checks its
                // own rule with DoCheckRule, so an entry here can still end up producing no test.
                if (ActualFields.Contains("id")) FieldsToReport.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("id"), "id"));
                if (ActualFields.Contains("datecreated")) FieldsToReport.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("datecreated"), "datecreated"));
                if (ActualFields.Contains("datemodified")) FieldsToReport.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("datemodified"), "datemodified"));
                if (ActualFields.Contains("state")) FieldsToReport.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("state"), "state"));
                if (ActualFields.Contains("zo_sectid")) FieldsToReport.Add(new KeyValuePair<int, string>(ActualFields.GetArrayIndex("zo_sectid"), "zo_sectid"));

                // If the table has an id column, FieldsToReport is never empty, so in that case
                // the full scan always runs.
                if (NotNullFields.Count > 0 || DateFields.Count > 0 || FieldsToReport.Count > 0)
                {
                    //Invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key string is passed to LogEndTime after the scan, which brackets
                    // the timing for this stage.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtss,Summary,Invalid values");
                    // read through the main table

                    var theDataReader = Database.GetDataReader("SELECT * FROM [zwximtss]", "zwximtss", "");

                    // If no reader comes back, the scan is skipped, but the end time is still
                    // logged.
                    if (theDataReader != null)
                    {
                        // This counter goes up once for each not-null column read, not once per
                        // row. The batch progress message therefore depends on how many columns
                        // are in NotNullFields.
                        var RecordsProcessedCount = 0;
                        // Passed to the logging calls so that only the first problem in the scan
                        // is flagged as first. Each branch that logs a problem sets it to false
                        // afterwards.
                        var IsFirstProblem = true;
                        var CheckingBatch = 0;
                        // This variable only receives the result of the probe read, which forces
                        // the provider to convert the value so that any conversion error is raised
                        // here.
                        var ExpampleValueOfFieldType = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel takes
                        // effect between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            // Read returns false once the rows run out, which ends the scan
                            // normally.
                            if (theDataReader.Read() == false) break;

                            {
                                //Check for data issues like incorrect datatype, value out of range etc. If we cannot read the record then, well...
                                var FieldWithInvalidValues = new List<string>();

                                foreach (var HasAccessIssueField in NotNullFields)
                                {
                                    try
                                    {
                                        // Using the indexer by name and calling ToString makes the
                                        // provider materialise the value, so an overflow or a type
                                        // mismatch shows up as an exception.
                                        ExpampleValueOfFieldType = theDataReader[HasAccessIssueField].ToString();
                                    }
                                    catch (System.InvalidOperationException ex)
                                    {
                                        // This exception is told apart by its message prefix, so
                                        // the decimal overflow case gets a plainer explanation
                                        // than the raw message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        {
                                            HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Cannot read value from 'zwximtss.{HasAccessIssueField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", IsFirstProblem);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Cannot read value from 'zwximtss.{HasAccessIssueField}'. Reason: {ex.Message}.", "id", "Unique ID", IsFirstProblem);
                                        }

                                        // Listing the column here makes the switch below skip it
                                        // for this row, so a column that could not be read is not
                                        // tested again. Only failures caught as
                                        // InvalidOperationException are added.
                                        FieldWithInvalidValues.Add(HasAccessIssueField);
                                        IsFirstProblem = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Cannot read value from 'zwximtss.{HasAccessIssueField}'. Reason: {ex.Message}.", "id", "Unique ID", IsFirstProblem);
                                        IsFirstProblem = false;
                                    }
                                    // For example, with three columns in NotNullFields the count
                                    // reaches 100000 on the 33,334th row. At that point the batch
                                    // number is reported and the count starts again from zero.
                                    RecordsProcessedCount += 1;
                                    if (RecordsProcessedCount == 100000)
                                    {
                                        CheckingBatch += 1;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {CheckingBatch}");
                                        RecordsProcessedCount = 0;
                                    }
                                }


                                foreach (var DateField in DateFields)
                                {
                                    // Null dates are left alone here; blank dates are handled in
                                    // the switch below.
                                    if (theDataReader.IsDBNull(DateField.Key) == false)
                                    {
                                        // A year of 1899 or later passes without comment. Year
                                        // 1850 gives a warning, and year 1700 gives an error,
                                        // because 1753 is the earliest year the SQL Server
                                        // datetime type accepts.
                                        if (theDataReader.GetDateTime(DateField.Key).Year < 1899)
                                        {
                                            var TheDate = theDataReader.GetDateTime(DateField.Key);
                                            if (TheDate.Year < 1753)
                                            {
                                                // Date findings always pass true as the
                                                // first-problem flag and do not clear
                                                // IsFirstProblem.
                                                HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Invalid date '{TheDate.ToString("dd/MM/yyyy")}' in field '{DateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            }
                                            else
                                            {
                                                HealthCheckerFeedback.LogTableWarning("zwximtss", theDataReader, $"Suspect date '{TheDate.ToString("dd/MM/yyyy")}' in field '{DateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                            }
                                        }
                                    }
                                }

                                // A row whose state reads as "2" is treated as deleted.
                                // Blank-value findings on such a row are logged as warnings
                                // instead of errors. If there is no state column, no row counts as
                                // deleted.
                                var RecordIsDeleted = ActualFields.Contains("state") && theDataReader["state"].ToString() == "2";

                                foreach (var ReportField in FieldsToReport)
                                {
                                    // Skips columns that already failed to read on this row, so
                                    // the typed getters below are not called on a value known to
                                    // be unreadable.
                                    if (!FieldWithInvalidValues.Contains(ReportField.Value))
                                    {
                                        switch (ReportField.Value)
                                        {
                                            case "id":
                                                // A null id is always blank. An id of zero counts as
                                                // blank only when this is not a pre-migration check.
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (theDataReader.IsDBNull(ReportField.Key) || (theDataReader.GetInt32Safe(ReportField.Key) == 0 && (IsPreMigrationHealthCheck == false))))
                                                {
                                                    if (RecordIsDeleted) HealthCheckerFeedback.LogTableWarning("zwximtss", theDataReader, $"Field 'zwximtss.id' value is empty but should have a value", "id", "Unique ID", IsFirstProblem); else HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Field 'zwximtss.id' value is empty but should have a value", "id", "Unique ID", IsFirstProblem);
                                                    IsFirstProblem = false;
                                                }

                                                break;
                                            case "datecreated":
                                                // Besides null, a value equal to VariantBlankDate
                                                // also counts as an empty date.
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (theDataReader.IsDBNull(ReportField.Key) || theDataReader.GetDateTime(ReportField.Key) == VariantBlankDate))
                                                {
                                                    if (RecordIsDeleted) HealthCheckerFeedback.LogTableWarning("zwximtss", theDataReader, $"Field 'zwximtss.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstProblem); else HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Field 'zwximtss.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstProblem);
                                                    IsFirstProblem = false;
                                                }

                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (theDataReader.IsDBNull(ReportField.Key) || theDataReader.GetDateTime(ReportField.Key) == VariantBlankDate))
                                                {
                                                    if (RecordIsDeleted) HealthCheckerFeedback.LogTableWarning("zwximtss", theDataReader, $"Field 'zwximtss.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstProblem); else HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Field 'zwximtss.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstProblem);
                                                    IsFirstProblem = false;
                                                }

                                                break;
                                            case "state":
                                                // A state of null or zero is reported as blank. A
                                                // row whose state is zero is never treated as
                                                // deleted, so that finding is always logged as an
                                                // error.
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && (theDataReader.IsDBNull(ReportField.Key) || theDataReader.GetInt16Safe(ReportField.Key) == 0))
                                                {
                                                    if (RecordIsDeleted) HealthCheckerFeedback.LogTableWarning("zwximtss", theDataReader, $"Field 'zwximtss.state' value is empty but should have a value", "id", "Unique ID", IsFirstProblem); else HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Field 'zwximtss.state' value is empty but should have a value", "id", "Unique ID", IsFirstProblem);
                                                    IsFirstProblem = false;
                                                }

                                                break;

                                            case "zo_sectid":
                                                // Null values and values of exactly zero skip the
                                                // range tests. The comparison is made by
                                                // FieldValueIsLess against the raw field, while the
                                                // message shows the value from GetDecimalSafe. For
                                                // example, -1000000000 is below -999999999 and is
                                                // reported.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!theDataReader.IsDBNull(ReportField.Key))
                                                    {
                                                        var Value = theDataReader.GetDecimalSafe(ReportField.Key);
                                                        var MinimumValue = -999999999m;
                                                        if (Value != 0m)
                                                        {
                                                            if (theDataReader.FieldValueIsLess(ReportField.Key, MinimumValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Field 'zwximtss.zo_sectid' value '{Value}' is less than the allowed minimum value '{MinimumValue}' that should be stored in the database field", "id", "Unique ID", IsFirstProblem);
                                                                IsFirstProblem = false;
                                                            }
                                                        }
                                                    }
                                                }
                                                // The upper limit has ten digits while the lower
                                                // limit has nine. So 9999999999 passes, and
                                                // 10000000000 is reported as greater than the
                                                // maximum.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!theDataReader.IsDBNull(ReportField.Key))
                                                    {
                                                        var Value = theDataReader.GetDecimalSafe(ReportField.Key);
                                                        var MaximumValue = 9999999999m;
                                                        if (Value != 0m)
                                                        {
                                                            if (theDataReader.FieldValueIsGreater(ReportField.Key, MaximumValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Field 'zwximtss.zo_sectid' value '{Value}' is greater than the allowed maximum value '{MaximumValue}' that should be stored in the database field", "id", "Unique ID", IsFirstProblem);
                                                                IsFirstProblem = false;
                                                            }
                                                        }
                                                    }
                                                }

                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // The reader is closed here after the loop ends, whether it stopped at the
                        // last row or because of a cancel, before the duplicate query opens a new
                        // reader.
                        theDataReader.Close();
                        theDataReader = null;
                    }
                    // Logged even if the scan was cancelled or the reader was null, so the timing
                    // opened above is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,Summary,Invalid values");
                }

                // Duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {

                    //Duplicates
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtss,Summary,Duplicates");

                    // Duplicates are not checked on a pre-migration check, after a cancel, or when
                    // the table has no id column. The start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && (this.IsPreMigrationHealthCheck == false) && ActualFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row for each id value that appears more than once, together
                        // with its count.
                        var theDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximtss] GROUP BY [id] HAVING count(*) > 1", "zwximtss", "");

                        if (theDataReader != null)
                        {
                            var Counter = 0;

                            while (theDataReader.Read())
                            {
                                // Counter is zero on the 1st, the 100,001st, the 200,001st row and
                                // so on, so one finding in each block of 100,000 is flagged as
                                // first.
                                HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Duplicate values '{theDataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", Counter == 0);
                                Counter += 1;
                                if (Counter == 100000) Counter = 0;
                            }
                            theDataReader.Close();
                            theDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,Summary,Duplicates");

                }

                // Orphans
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (ActualFields.Contains("zo_imtseid"))
                        {

                            //zwximtss > zwximtse
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtss,zwximtse,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The id column of the parent table is looked up separately, because
                            // the join below needs it.
                            var ChildTableSqlServerActualFields = Database.GetAllFieldNames("zwximtse", "zwximtss");
                            // If zwximtse has no id column, the orphan query is skipped, but its
                            // end time is still logged.
                            if (ChildTableSqlServerActualFields.Contains("id"))
                            {
                                // Rows whose zo_imtseid is zero are exempt. A null zo_imtseid
                                // makes the <> (0) test unknown, so those rows are excluded as
                                // well. Only a non-zero key with no matching parent id is
                                // returned.
                                var theDataReader = Database.GetDataReader("SELECT child.* FROM [zwximtss] child LEFT OUTER JOIN [zwximtse] parent on child.[zo_imtseid] = parent.[id] where parent.[id] is null and (child.[zo_imtseid] <> (0)) ", "zwximtss", "");

                                if (theDataReader != null)
                                {
                                    int Counter = 0;

                                    while (theDataReader.Read())
                                    {
                                        // Uses the same 100,000-row reset as the duplicate loop,
                                        // so the first orphan in each block is flagged as first.
                                        HealthCheckerFeedback.LogTableError("zwximtss", theDataReader, $"Referential integrity issue. No matching record can be found in 'zwximtse' for foreign key '{theDataReader["zo_imtseid"].ToKeyDisplayText()}'", "id", "Unique ID", Counter == 0);
                                        Counter += 1;
                                        if (Counter == 100000) Counter = 0;
                                    }
                                    theDataReader.Close();
                                    theDataReader = null;

                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,zwximtse,Orphans");
                        }

                    }
                    // Logged whenever the orphan rule is enabled, including when the run was
                    // cancelled or zo_imtseid is absent.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,Orphans");
                }
            }
            // Closes the phase opened by LogPhaseStart, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
