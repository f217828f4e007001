using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Checks the seqforms table for unreadable string columns, dates before 1899, empty
        /// required values, per_* values outside -9999 to 99999, and duplicate ids. Each check
        /// depends on its rule, and a column missing from the table is skipped.
        /// </summary>
        private void ValidateTable_seqforms()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqforms", "seqforms", "Persistence info");
            if (Database.DoesTableExist("seqforms"))
            {
                // Get all the fieldnames once in one go to optimise the speed of the checks
                var fieldNames = Database.GetAllFieldNames("seqforms");
                // Check fields exist else add to the list of string columns
                List<string> stringColumns = new List<string>();
                // The field-name list is used both for the presence tests and for mapping names to
                // reader ordinals, so its order must match the column order of SELECT *. A string
                // column is listed only when the StringData rule applies and the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.StringData) && fieldNames.Contains("id")) stringColumns.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.StringData) && fieldNames.Contains("per_top")) stringColumns.Add("per_top");
                if (DoCheckRule(HealthCheckerRuleTypes.StringData) && fieldNames.Contains("per_left")) stringColumns.Add("per_left");
                if (DoCheckRule(HealthCheckerRuleTypes.StringData) && fieldNames.Contains("per_height")) stringColumns.Add("per_height");
                if (DoCheckRule(HealthCheckerRuleTypes.StringData) && fieldNames.Contains("per_width")) stringColumns.Add("per_width");
                if (DoCheckRule(HealthCheckerRuleTypes.StringData) && fieldNames.Contains("per_dockpos")) stringColumns.Add("per_dockpos");
                // Get a list of datetime columns that exist in the database so that they can be checked
                List<KeyValuePair<int, string>> dateTimeColumns = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.LegacyData) && fieldNames.Contains("datecreated")) dateTimeColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("datecreated") + 1), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.LegacyData) && fieldNames.Contains("datemodified")) dateTimeColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("datemodified") + 1), "datemodified"));
                // Get a list of columns that cannot be empty and that exist in the database so that they can be checked
                List<KeyValuePair<int, string>> blankColumns = new List<KeyValuePair<int, string>>();
                // blankColumns is filled without any rule test, so the scan below runs whenever
                // one of these columns exists, and each case in the switch applies its own rule.
                // It also carries the per_* columns, whose cases do range checks rather than empty
                // checks.
                if (fieldNames.Contains("id")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("id") + 1), "id"));
                if (fieldNames.Contains("datecreated")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("datecreated") + 1), "datecreated"));
                if (fieldNames.Contains("datemodified")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("datemodified") + 1), "datemodified"));
                if (fieldNames.Contains("state")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("state") + 1), "state"));
                if (fieldNames.Contains("per_top")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("per_top") + 1), "per_top"));
                if (fieldNames.Contains("per_left")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("per_left") + 1), "per_left"));
                if (fieldNames.Contains("per_height")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("per_height") + 1), "per_height"));
                if (fieldNames.Contains("per_width")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("per_width") + 1), "per_width"));
                if (fieldNames.Contains("per_dockpos")) blankColumns.Add(new KeyValuePair<int, string>((fieldNames.GetArrayIndex("per_dockpos") + 1), "per_dockpos"));

                if (stringColumns.Count > 0 || dateTimeColumns.Count > 0 || blankColumns.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqforms,Summary,Invalid values");
                    // RecNo() is selected ahead of "*", so every reader ordinal is one past its
                    // position in fieldNames. That is why each KeyValuePair key above is
                    // GetArrayIndex(...) + 1. Adding or removing a leading column here would
                    // misalign every IsDBNull, GetDateTime, GetDecimalSafe and GetInt16Safe call
                    // below. The reads by column name would still line up.
                    OleDbDataReader rdrSeqforms = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqforms", "seqforms");
                    if (rdrSeqforms != null)
                    {
                        int nBatch = 0;
                        // Shared across all columns and rows, so only the very first finding in
                        // the table is logged with the first-error flag. The date checks pass true
                        // instead and leave this flag unchanged.
                        bool firstErrorRow = true;
                        int nBatchStart = 0;
                        string errorValue = String.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdrSeqforms.Read())
                        {
                            // Rebuilt for every row, so a column that was unreadable in one row is
                            // still checked in the next.
                            List<string> columnIssues = new List<string>();
                            // Check that the string columns can be read else log issue
                            foreach (string column in stringColumns)
                            {
                                try
                                {
                                    // The read itself is the check. The value is fetched only so
                                    // that a provider failure surfaces here, and it is not
                                    // examined afterwards.
                                    errorValue = rdrSeqforms[column].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix is matched as text to tell the decimal
                                    // overflow case from other read failures, so it depends on the
                                    // provider's exact wording. Any other
                                    // InvalidOperationException gets the generic message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Cannot read value from 'seqforms.{column}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstErrorRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Cannot read value from 'seqforms.{column}'. Reason: {ex.Message}.", "id", "Unique ID", firstErrorRow);
                                    }
                                    // Only an InvalidOperationException puts the column into
                                    // columnIssues, which makes the empty and range checks skip it
                                    // for this row. The general catch below logs the failure, but
                                    // the column is still checked further on.
                                    columnIssues.Add(column);
                                    firstErrorRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Cannot read value from 'seqforms.{column}'. Reason: {ex.Message}.", "id", "Unique ID", firstErrorRow);
                                    firstErrorRow = false;
                                }
                                nBatch++;
                                // nBatch advances once per string column read, not once per row.
                                // With all six string columns listed, 100,000 reads is about
                                // 16,667 rows, so a batch message appears roughly that often. With
                                // no string columns listed, no batch message appears.
                                if (nBatch == 100000)
                                {
                                    nBatchStart++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {nBatchStart}");
                                    nBatch = 0;
                                }
                            }
                            // Check for values that may be valid but are not good examples of legacy data, i.e. evaluates to dates before 1899
                            foreach (KeyValuePair<int, string> column in dateTimeColumns)
                            {
                                // IsDBNull is tested first because GetDateTime on a null value
                                // throws.
                                if (rdrSeqforms.IsDBNull(column.Key)) continue;
                                // Only years before 1899 are examined. Years 1753 to 1898 give a
                                // warning, and anything earlier gives an error. For example 1800
                                // gives a warning, 1700 gives an error and 1899 gives nothing.
                                if (rdrSeqforms.GetDateTime(column.Key).Year < 1899)
                                {
                                    DateTime value = rdrSeqforms.GetDateTime(column.Key);
                                    if (value.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Invalid date '{value.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("seqforms", rdrSeqforms, $"Suspect date '{value.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // Check for empty data in certain fields that should be populated
                            bool recordIsNew = fieldNames.Contains("state") && rdrSeqforms["state"].ToString() == "2";
                            // recordIsNew holds only when the text of state is "2". The cases
                            // below then log empty values as warnings instead of errors. The
                            // Contains test keeps the indexer from being used on a table without a
                            // state column, which leaves the flag false.
                            foreach (KeyValuePair<int, string> column in blankColumns)
                            {
                                if (columnIssues.Contains(column.Value)) continue;
                                switch (column.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankData))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // reported, while a zero id is reported only outside a
                                            // pre-migration check.
                                            if (rdrSeqforms.IsDBNull(column.Key) || rdrSeqforms.GetDecimalSafe(column.Key) == 0_000.00M && !IsPreMigrationHealthCheck)
                                            {
                                                if (recordIsNew)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqforms", rdrSeqforms, "Field 'seqforms.id' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, "Field 'seqforms.id' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                firstErrorRow = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankData))
                                        {
                                            // A blank date counts as empty when it is either
                                            // DBNull or equal to VariantBlankDate.
                                            if (rdrSeqforms.IsDBNull(column.Key) || rdrSeqforms.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (recordIsNew)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqforms", rdrSeqforms, "Field 'seqforms.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, "Field 'seqforms.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                firstErrorRow = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankData))
                                        {
                                            if (rdrSeqforms.IsDBNull(column.Key) || rdrSeqforms.GetDateTime(column.Key) == VariantBlankDate)
                                            {
                                                if (recordIsNew)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqforms", rdrSeqforms, "Field 'seqforms.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, "Field 'seqforms.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                firstErrorRow = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankData))
                                        {
                                            // state counts as empty when it is null or reads as
                                            // zero.
                                            if (rdrSeqforms.IsDBNull(column.Key) || rdrSeqforms.GetInt16Safe(column.Key) == 0)
                                            {
                                                if (recordIsNew)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqforms", rdrSeqforms, "Field 'seqforms.state' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, "Field 'seqforms.state' value is empty but should have a value", "id", "Unique ID", firstErrorRow);
                                                }
                                                firstErrorRow = false;
                                            }
                                        }
                                        break;
                                    case "per_top":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                // Both bounds are five characters wide, -9999 and
                                                // 99999, with the minus sign taking one character.
                                                // The same pair is used for every per_* column.
                                                var minimumValue = -9999M;
                                                // A zero value is never range-checked. The
                                                // comparison against the limit is done by
                                                // FieldValueIsLess on the column itself; the decimal
                                                // read just above is used only in the message.
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_top' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        // The lower and upper range checks are gated by separate
                                        // rules, so either can run alone, and each one reads the
                                        // column again.
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var maximumValue = 99999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_top' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "per_left":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var minimumValue = -9999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_left' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var maximumValue = 99999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_left' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "per_height":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var minimumValue = -9999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_height' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var maximumValue = 99999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_height' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "per_width":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var minimumValue = -9999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_width' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var maximumValue = 99999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_width' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "per_dockpos":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var minimumValue = -9999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsLess(column.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_dockpos' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanRequestedValues))
                                        {
                                            if (!rdrSeqforms.IsDBNull(column.Key))
                                            {
                                                var value = rdrSeqforms.GetDecimalSafe(column.Key);
                                                var maximumValue = 99999M;
                                                if (value != 0_000.00M && rdrSeqforms.FieldValueIsGreater(column.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqforms", rdrSeqforms, $"Field 'seqforms.per_dockpos' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", firstErrorRow);
                                                    firstErrorRow = false;
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens another reader on
                        // the same database.
                        rdrSeqforms.Close();
                        rdrSeqforms = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqforms,Summary,Invalid values");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Duplication))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqforms,Summary,Duplicates");
                    // Duplicates are not checked after a cancellation or during a pre-migration
                    // check, but the start and end times are logged in either case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that occurs more than once, so one
                        // error is logged per duplicated value, not per duplicate record.
                        OleDbDataReader rdr = Database.GetDataReader("SELECT id, count(*) FROM seqforms GROUP BY id HAVING count(*) > 1", "seqforms");
                        if (rdr != null)
                        {
                            int nBatch = 0;
                            while (rdr.Read())
                            {
                                // nBatch == 0 flags the first duplicate, and flags it again after
                                // every 100,000 entries because the counter wraps.
                                HealthCheckerFeedback.LogTableError("seqforms", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", nBatch == 0);
                                nBatch++;
                                if (nBatch == 100000) nBatch = 0;
                            }
                            rdr.Close();
                            rdr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqforms,Summary,Duplicates");
                }
            }
            // Called whether or not the table exists, so every LogPhaseStart has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
