/*
 * Checks the dmdept table of a SQL Server company database for bad data and reports each problem
 * through HealthCheckerFeedback. It first reads the table's column names and builds three lists of
 * columns: integer columns to test for readability, date columns to test for very old values, and
 * columns that must not be empty. One forward-only reader then passes every row through all three
 * sets of checks. After that, separate GROUP BY queries look for repeated code and id values. The
 * work is bracketed by LogPhaseStart and LogPhaseEnd, and the cancellation flag is tested between
 * rows and before each duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
        /// <summary>
        /// The phase is opened before the table is looked up and closed at the end whatever happens
        /// in between, so every start has a matching end, even for a missing table.
        /// </summary>
        private void ValidateTable_dmdept()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmdept", "dmdept", "Departments");
            // When the table does not exist, no check runs and only the empty phase is logged.
            if (Database.DoesTableExist("dmdept"))
            {
                // These names serve two purposes: testing whether a column is present, and giving
                // ordinals through GetArrayIndex. The ordinals are only right if SELECT * returns
                // the columns in this same order.
                string[] _fieldNames = Database.GetAllFieldNames("dmdept");

                // Integer fields are kept by name only, because they are read through the reader's
                // name indexer rather than by ordinal.
                List<string> intCheckFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Integer) && _fieldNames.Contains("id")) intCheckFields.Add("id");
                // Date fields pair the column ordinal with its name, and are added only when the
                // Date rule is enabled.
                List<KeyValuePair<int, string>> dateCheckFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && _fieldNames.Contains("datecreated")) dateCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && _fieldNames.Contains("datemodified")) dateCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // This list is filled whenever the columns exist, whatever the rule settings. The
                // PreMigrationHealthCheck rule is tested for each value inside the switch instead.
                List<KeyValuePair<int, string>> phmtCheckFields = new List<KeyValuePair<int, string>>();
                if (_fieldNames.Contains("id")) phmtCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("id"), "id"));
                if (_fieldNames.Contains("datecreated")) phmtCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (_fieldNames.Contains("datemodified")) phmtCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (_fieldNames.Contains("state")) phmtCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("state"), "state"));
                if (_fieldNames.Contains("code")) phmtCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("code"), "code"));
                if (_fieldNames.Contains("descript")) phmtCheckFields.Add(new KeyValuePair<int, string>(_fieldNames.GetArrayIndex("descript"), "descript"));

                // The row scan runs if any list has entries. Because the empty-value list depends
                // only on which columns exist, a table with any of those columns is always
                // scanned.
                if (intCheckFields.Count > 0 || dateCheckFields.Count > 0 || phmtCheckFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmdept,Summary,Invalid values");
                    // A null reader skips the scan, but the end time below is still logged.
                    SqlDataReader _reader = Database.GetDataReader("SELECT * FROM [dmdept]", "dmdept");

                    if (_reader != null)
                    {
                        int iRowCount = 0;
                        // This flag is true only for the first error or warning logged by the
                        // integer and empty-value checks, and is cleared once one is written. The
                        // date checks always pass true instead.
                        bool bIsFirstLog = true;
                        int iBatchCount = 0;
                        // The value is read only to make the reader convert it; the text itself is
                        // not used afterwards.
                        string val = String.Empty;
                        // Cancellation is tested before each row is fetched, so an interrupted
                        // scan stops after the current row and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && _reader.Read())
                        {
                            List<string> invalidFields = new List<string>();
                            foreach (var item in intCheckFields)
                            {
                                try
                                {
                                    // Reading through the indexer forces SqlClient to materialise
                                    // the value, which throws for values it cannot convert.
                                    val = _reader[item].ToString();
                                }
                                catch (InvalidOperationException _exc1)
                                {
                                    // A Decimal overflow message gets a plainer explanation, and
                                    // any other InvalidOperationException reports its own message.
                                    // In both cases the field is added to invalidFields so the
                                    // empty-value checks skip it for this row.
                                    if (_exc1.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmdept", _reader, "Cannot read value from '" + "dmdept" + "." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Department Code", bIsFirstLog);
                                    else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Cannot read value from '" + "dmdept" + "." + item + "'. Reason: " + _exc1.Message + ".", "code", "Department Code", bIsFirstLog);
                                    invalidFields.Add(item);
                                    bIsFirstLog = false;
                                }
                                catch (Exception _exc2)
                                {
                                    // Other exceptions are logged the same way but do not add the
                                    // field to invalidFields, so the empty-value checks still run
                                    // on it.
                                    HealthCheckerFeedback.LogTableError("dmdept", _reader, "Cannot read value from '" + "dmdept" + "." + item + "'. Reason: " + _exc2.Message + ".", "code", "Department Code", bIsFirstLog);
                                    bIsFirstLog = false;
                                }
                                // The counter is advanced once per integer field read, not once
                                // per row. With only "id" in the list the two are the same. After
                                // 200000 reads the message "batch 2" is logged and the count
                                // restarts.
                                iRowCount++;
                                if (iRowCount == 100000)
                                {
                                    iBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iBatchCount));
                                    iRowCount = 0;
                                }
                            }

                            foreach (var item in dateCheckFields)
                            {
                                // The null test comes first because GetDateTime cannot read a
                                // DBNull value. Only years before 1899 go on to be classified.
                                if (!_reader.IsDBNull(item.Key) && _reader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime _val = _reader.GetDateTime(item.Key);
                                    // Years before 1753, which is the lower limit of SQL Server's
                                    // datetime type, are errors. Years from 1753 to 1898 are only
                                    // warnings, so 1700 gives an error and 1800 gives a warning.
                                    if (_val.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmdept", _reader, "Invalid date '" + _val.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Suspect date '" + _val.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state column reads as the text "2" has its empty-value
                            // problems logged as warnings instead of errors. A table without a
                            // state column never counts as preloaded.
                            bool bIsPreloadedState = (_fieldNames.Contains("state") && _reader["state"].ToString() == "2" ? true : false);

                            foreach (var item in phmtCheckFields)
                            {
                                // Fields that already failed to read in this row are skipped, so
                                // the same bad value is not reported twice.
                                if (!invalidFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // A null id is always flagged. A zero id is flagged
                                            // only outside a pre-migration check, so zero is
                                            // accepted while IsPreMigrationHealthCheck is set.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreMigrationHealthCheck) && (_reader.IsDBNull(item.Key) || (_reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                if (bIsPreloadedState) HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Field 'dmdept.id' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Field 'dmdept.id' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                bIsFirstLog = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreMigrationHealthCheck) && (_reader.IsDBNull(item.Key) || _reader.GetDateTime(item.Key) == VariantBlankDate))
                                            {
                                                if (bIsPreloadedState) HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Field 'dmdept.datecreated' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Field 'dmdept.datecreated' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                bIsFirstLog = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreMigrationHealthCheck) && (_reader.IsDBNull(item.Key) || _reader.GetDateTime(item.Key) == VariantBlankDate))
                                            {
                                                if (bIsPreloadedState) HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Field 'dmdept.datemodified' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Field 'dmdept.datemodified' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                bIsFirstLog = false;
                                            }
                                            break;
                                        case "state":
                                            // The state field counts as empty when it is null or
                                            // reads as zero through GetInt16Safe.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreMigrationHealthCheck) && (_reader.IsDBNull(item.Key) || _reader.GetInt16Safe(item.Key) == 0))
                                            {
                                                if (bIsPreloadedState) HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Field 'dmdept.state' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Field 'dmdept.state' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                bIsFirstLog = false;
                                            }
                                            break;
                                        case "code":
                                            // The code field counts as empty when it is null or
                                            // reads as the empty string; a value made only of
                                            // spaces is not treated as empty here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreMigrationHealthCheck) && (_reader.IsDBNull(item.Key) || _reader.GetStringSafe(item.Key) == ""))
                                            {
                                                if (bIsPreloadedState) HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Field 'dmdept.code' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Field 'dmdept.code' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                bIsFirstLog = false;
                                            }
                                            break;
                                        case "descript":
                                            // The descript field uses the same
                                            // null-or-empty-string test as code.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreMigrationHealthCheck) && (_reader.IsDBNull(item.Key) || _reader.GetStringSafe(item.Key) == ""))
                                            {
                                                if (bIsPreloadedState) HealthCheckerFeedback.LogTableWarning("dmdept", _reader, "Field 'dmdept.descript' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                else HealthCheckerFeedback.LogTableError("dmdept", _reader, "Field 'dmdept.descript' value is empty but should have a value", "code", "Department Code", bIsFirstLog);
                                                bIsFirstLog = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate queries open their own
                        // readers on the same database.
                        _reader.Close();
                        _reader = null;
                    }
                    // This key matches the LogStartTime call above, so the timing pairs up whether
                    // or not the reader was obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmdept,Summary,Invalid values");
                }

                // Both duplicate queries depend on the Duplicates rule, while each one also has
                // its own cancellation and column tests.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmdept,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        _fieldNames.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database returns one row for each code that occurs more than once,
                        // so three rows sharing code "A" produce a single error.
                        SqlDataReader _reader = Database.GetDataReader("SELECT [code], count(*) FROM [dmdept] GROUP BY [code] HAVING count(*) > 1", "dmdept");

                        if (_reader != null)
                        {
                            int iRowCount = 0;
                            while (_reader.Read())
                            {
                                // The first duplicate row passes true. Because the counter resets
                                // at 100000, the 100001st row passes true again.
                                HealthCheckerFeedback.LogTableError("dmdept", _reader, "Duplicate values '" + _reader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Department Code", (iRowCount == 0 ? true : false));
                                iRowCount++;
                                if (iRowCount == 100000) iRowCount = 0;
                            }
                            _reader.Close();
                            _reader = null;
                        }
                    }
                    // The id duplicate check is skipped during a pre-migration check, which also
                    // matches the id rule above, where zero ids are accepted in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !this.IsPreMigrationHealthCheck &&
                        _fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // This query has the same shape as the code query, grouping on id instead.
                        SqlDataReader _reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmdept] GROUP BY [id] HAVING count(*) > 1", "dmdept");

                        if (_reader != null)
                        {
                            int iRowCount = 0;
                            while (_reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmdept", _reader, "Duplicate values '" + _reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iRowCount == 0 ? true : false));
                                iRowCount++;
                                if (iRowCount == 100000) iRowCount = 0;
                            }
                            _reader.Close();
                            _reader = null;
                        }
                    }
                    // The end time is logged even when cancellation skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmdept,Summary,Duplicates");
                }
            }
            // This closes the phase opened at the top of the method, on every path, including a
            // missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
