using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /******************************************************
         * dmothcat                                           *
         ******************************************************/

        private void ValidateTable_dmothcat()
        {
            List<string> NumericFields_False;
            List<KeyValuePair<int, string>> DateFields, AllDateFields;

            // Opens the phase for this table; the matching LogPhaseEnd at the end runs whether or
            // not the table exists, so both calls must stay outside the existence check.
            HealthCheckerFeedback.LogPhaseStart("Table dmothcat", "dmothcat", "Company Categories");

            // Does the table exist
            if (Database.DoesTableExist("dmothcat"))
            {
                string[] FieldList;

                // Get the list of fields
                FieldList = Database.GetAllFieldNames("dmothcat");

                // Find the fields we are interested in
                {
                    // Find all numeric fields
                    NumericFields_False = new List<string>();
                    // Only id is checked as a numeric field, and only when the rule is enabled and
                    // the column exists.
                    if (DoCheckRule(HealthCheckerRuleTypes.NonNumericFieldsInNumericColumns))
                    {
                        if (FieldList.Contains("id")) NumericFields_False.Add("id");
                    }

                    // Find all DateFields
                    DateFields = new List<KeyValuePair<int, string>>();
                    if (DoCheckRule(HealthCheckerRuleTypes.InvalidYearsInDateTimeFields))
                    {
                        // Each date entry pairs a column ordinal with its name, so the loop can
                        // read by index. The index comes from the same FieldList that SELECT *
                        // returns, so the positions must match.
                        if (FieldList.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datecreated"), "datecreated"));
                        if (FieldList.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datemodified"), "datemodified"));
                    }

                    // Find all Key Fields
                    AllDateFields = new List<KeyValuePair<int, string>>();
                    // These columns are collected even when the empty-values rule is off, because
                    // the rule is checked again for each field inside the loop.
                    if (FieldList.Contains("id")) AllDateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("id"), "id"));
                    if (FieldList.Contains("datecreated")) AllDateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datecreated"), "datecreated"));
                    if (FieldList.Contains("datemodified")) AllDateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datemodified"), "datemodified"));
                    if (FieldList.Contains("state")) AllDateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("state"), "state"));
                    if (FieldList.Contains("code")) AllDateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("code"), "code"));
                    if (FieldList.Contains("descript")) AllDateFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("descript"), "descript"));
                }

                // Check for invalid values
                if (NumericFields_False.Count > 0 || DateFields.Count > 0 || AllDateFields.Count > 0)
                {
                    SqlDataReader TableData;
                    bool IsFirstError, AllStateIsZero;
                    int RecordCount, BatchCount;
                    string BadData;

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This tag must match the LogEndTime tag exactly so the two timings pair up.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.dmothcat,Summary,Invalid values");

                    // This reads every row and every column in one forward-only pass.
                    // GetDataReader may return null, which the check below guards against.
                    TableData = Database.GetDataReader("SELECT * FROM [dmothcat]", "dmothcat");

                    if (TableData != null)
                    {
                        RecordCount = 0;
                        IsFirstError = true;
                        BatchCount = 0;
                        BadData = String.Empty;

                        // Cancellation is tested before each row, so the loop stops at a row
                        // boundary. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && TableData.Read())
                        {
                            List<string> ErrorField;

                            // Track fields not to check
                            ErrorField = new List<string>();

                            // Numeric Fields
                            foreach (var FieldName in NumericFields_False)
                            {
                                try
                                {
                                    // The value is only read to see whether the provider can
                                    // convert it. The stored text is not used further.
                                    BadData = TableData[FieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // An overflowing decimal is recognised by the start of the
                                    // provider's message. It gets a clearer explanation than the
                                    // generic reason.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Cannot read value from 'dmothcat.{FieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Company Category Code", IsFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Cannot read value from 'dmothcat.{FieldName}'. Reason: {e.Message}.", "code", "Company Category Code", IsFirstError);
                                    // Only an InvalidOperationException marks the field to be
                                    // skipped by the empty-value checks. Other exceptions are
                                    // logged but the field is still checked.
                                    ErrorField.Add(FieldName); IsFirstError = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Cannot read value from 'dmothcat.{FieldName}'. Reason: {e.Message}.", "code", "Company Category Code", IsFirstError);
                                    IsFirstError = false;
                                }

                                // The counter advances once for each numeric field read, and it
                                // resets at 100000 after logging a batch message to show progress.
                                RecordCount++;
                                if (RecordCount == 100000)
                                {
                                    BatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {BatchCount}");
                                    RecordCount = 0;
                                }
                            }

                            // Date Fields
                            foreach (KeyValuePair<int, string> ColumnName in DateFields)
                            {
                                // The null test must come first, because GetDateTime on a DBNull
                                // column throws. Only years before 1899 are reported; later dates
                                // pass silently.
                                if (TableData.IsDBNull(ColumnName.Key) == false && TableData.GetDateTime(ColumnName.Key).Year < 1899)  // Only dates prior to 1899
                                {
                                    DateTime d;

                                    d = TableData.GetDateTime(ColumnName.Key);
                                    // Years before 1753 are reported as errors and years from 1753
                                    // to 1898 only as warnings. For example, 15/06/1700 is an
                                    // error, while 15/06/1850 is a warning.
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Invalid date '{d.ToString("dd/MM/yyyy")}' in field '{ColumnName.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Suspect date '{d.ToString("dd/MM/yyyy")}' in field '{ColumnName.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Is the record deleted
                            AllStateIsZero = FieldList.Contains("state") && (TableData["state"].ToString() == "2");  // Deleted

                            // All key fields should be set in the record
                            foreach(KeyValuePair<int, string> ColumnName in AllDateFields)
                            {
                                // A field that already failed to read as a number is skipped here,
                                // so the same bad value is not reported twice in one record.
                                if (ErrorField.Contains(ColumnName.Value) == false)
                                {
                                    switch (ColumnName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesInFields))
                                            {
                                                // A null id is always reported. A zero id is treated
                                                // as empty only outside a pre-migration check.
                                                if (TableData.IsDBNull(ColumnName.Key) || (TableData.GetInt32Safe(ColumnName.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    if (AllStateIsZero)
                                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    // After the first report, later reports pass false
                                                    // so the feedback can treat only the first one
                                                    // differently.
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesInFields))
                                            {
                                                // An empty date is either a null or a value equal to
                                                // VariantBlankDate.
                                                if (TableData.IsDBNull(ColumnName.Key) || TableData.GetDateTime(ColumnName.Key) == VariantBlankDate)
                                                {
                                                    if (AllStateIsZero)
                                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesInFields))
                                            {
                                                if (TableData.IsDBNull(ColumnName.Key) || TableData.GetDateTime(ColumnName.Key) == VariantBlankDate)
                                                {
                                                    if (AllStateIsZero)
                                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesInFields))
                                            {
                                                // A state of zero counts as empty. A deleted record
                                                // has state 2, so this never fires for a deleted
                                                // record, and this check never produces a warning.
                                                if (TableData.IsDBNull(ColumnName.Key) || TableData.GetInt16Safe(ColumnName.Key) == 0)
                                                {
                                                    if (AllStateIsZero)
                                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesInFields))
                                            {
                                                // Null and the empty string both count as empty.
                                                // What GetStringSafe returns for padded values
                                                // decides whether a blank-padded code is caught.
                                                if (TableData.IsDBNull(ColumnName.Key) || TableData.GetStringSafe(ColumnName.Key) == "")
                                                {
                                                    if (AllStateIsZero)
                                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "descript":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesInFields))
                                            {
                                                if (TableData.IsDBNull(ColumnName.Key) || TableData.GetStringSafe(ColumnName.Key) == "")
                                                {
                                                    if (AllStateIsZero)
                                                        HealthCheckerFeedback.LogTableWarning("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Field 'dmothcat.{ColumnName.Value}' value is empty but should have a value", "code", "Company Category Code", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate queries run, because those
                        // open readers of their own.
                        TableData.Close();
                        TableData = null;
                    }
                    // The end time is logged even if the reader was null or the scan was
                    // cancelled.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.dmothcat,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // This timing covers both duplicate queries. Each query first checks for
                    // cancellation separately.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.dmothcat,Summary,Duplicates");

                    // Check for duplicate codes
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (FieldList.Contains("code"))
                        {
                            SqlDataReader TableData;

                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns only codes found on more than one row, so an empty
                            // result means every code is unique. All null codes fall into one
                            // group, so more than one null code is reported as a duplicate.
                            TableData = Database.GetDataReader("SELECT [code], count(*) FROM [dmothcat] GROUP BY [code] HAVING count(*) > 1", "dmothcat");

                            if (TableData != null)
                            {
                                int RecordCount = 0;

                                // This loop does not check for cancellation, so a long list of
                                // duplicates is read to the end.
                                while (TableData.Read())
                                {
                                    // RecordCount == 0 is true only for the first duplicate, and
                                    // again after the counter wraps at 100000.
                                    HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Duplicate values '{TableData.GetExpression("code")}' found in 'code'. This should be unique.", "code", "Company Category Code", RecordCount == 0);

                                    RecordCount++;
                                    if (RecordCount == 100000) RecordCount = 0;
                                }

                                TableData.Close();
                                TableData = null;
                            }
                        }
                    }

                    // Check for duplicate id - not for premigration
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        // Duplicate ids are not checked before migration, which matches the way
                        // zero ids are allowed there.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (FieldList.Contains("id"))
                            {
                                SqlDataReader TableData;

                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                TableData = Database.GetDataReader("SELECT [id], count(*) FROM [dmothcat] GROUP BY [id] HAVING count(*) > 1", "dmothcat");

                                if (TableData != null)
                                {
                                    int RecordCount = 0;

                                    while (TableData.Read())
                                    {
                                        // Duplicate ids are reported against the id column, while
                                        // duplicate codes are reported against code.
                                        HealthCheckerFeedback.LogTableError("dmothcat", TableData, $"Duplicate values '{TableData.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);

                                        RecordCount++;
                                        if (RecordCount == 100000) RecordCount = 0;
                                    }

                                    TableData.Close();
                                    TableData = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime($"DHC.Table.dmothcat,Summary,Duplicates");
                }
            }
            // This closes the phase opened at the start, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
