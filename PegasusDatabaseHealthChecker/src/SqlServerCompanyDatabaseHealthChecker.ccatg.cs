/*
 * Checks the ccatg (Categories) table of a SQL Server company database and reports problems
 * through HealthCheckerFeedback. If the table exists, it first builds lists of the columns to
 * check, based on which columns are present and which rules are enabled. It then reads every row
 * once to find numeric values that cannot be read, very old dates and required fields that are
 * blank. Finally it runs grouped queries to find duplicate cg_code and id values. A single
 * isFirstErrorForTable flag is shared by all row checks, and cancellation is checked before each
 * row and before each duplicate query.
 */
#pragma warning disable 162
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        //=====================================================================================================================================

        private void ValidateTable_ccatg()
        {
            // This phase start is paired with LogPhaseEnd at the bottom, which runs even when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table ccatg", "ccatg", "Categories");

            if (Database.DoesTableExist("ccatg"))
            {
                // Every check below is gated on this list, so a column missing from the table is
                // silently skipped rather than reported.
                var ccatgFieldNames = Database.GetAllFieldNames("ccatg", String.Empty);

                var numericFields = new List<string>();
                // Only id is treated as numeric, and it is read by name rather than by ordinal.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericField) && ccatgFieldNames.Contains(@"id")) numericFields.Add("id");

                var dateFields = new List<KeyValuePair<Int32, String>>();
                // Each pair holds the ordinal and the name of the column. The ordinal from
                // GetArrayIndex is later passed to IsDBNull and GetDateTime on a SELECT * reader,
                // so the code relies on this list following the table's column order.
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && ccatgFieldNames.Contains(@"datecreated")) dateFields.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && ccatgFieldNames.Contains(@"datemodified")) dateFields.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                var notBlanks = new List<KeyValuePair<Int32, String>>();
                // The blank-field list is built without checking any rule, because each field's
                // rule is tested inside the switch below. The row scan therefore runs whenever any
                // of these columns exists, even if DefaultProofingFields is off.
                if (ccatgFieldNames.Contains(@"id")) notBlanks.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("id"), "id"));
                if (ccatgFieldNames.Contains(@"datecreated")) notBlanks.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (ccatgFieldNames.Contains(@"datemodified")) notBlanks.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (ccatgFieldNames.Contains(@"state")) notBlanks.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("state"), "state"));
                if (ccatgFieldNames.Contains(@"cg_code")) notBlanks.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("cg_code"), "cg_code"));
                if (ccatgFieldNames.Contains(@"cg_desc")) notBlanks.Add(new KeyValuePair<Int32, String>(ccatgFieldNames.GetArrayIndex("cg_desc"), "cg_desc"));

                // The full-table read is skipped entirely when no column qualified for any check.
                if (numericFields.Count > 0 || dateFields.Count > 0 || notBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string must be passed to LogEndTime so that the timing pairs
                    // up; the end time is logged even if the reader turns out to be null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccatg,Summary,Invalid values");

                    var reader = Database.GetDataReader(@"SELECT * FROM [ccatg]", "ccatg", String.Empty);
                    if (reader != null)
                    {
                        // rowCounter is advanced once per numeric field read, not once per row.
                        // With only id in the list, it counts rows: for example, after row 100000
                        // it reports batch 1 and resets. If the NumericField rule is off, no batch
                        // messages appear.
                        var rowCounter = 0;
                        // This flag stays true until the first issue of the whole scan is logged
                        // and is then cleared for good, so only the earliest error or warning is
                        // marked as first. The date checks always pass true instead.
                        var isFirstErrorForTable = true;
                        var counter = 0;
                        var strActualValue = String.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops
                        // mid-table and then falls through to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list collects columns whose value could not be read on this
                            // row, so that the blank check below does not report them a second
                            // time.
                            var columnWithInvalidValues = new List<String>();

                            // Loop through all of the numeric fields and check for invalid values
                            foreach (var fieldName in numericFields)
                            {
                                try
                                {
                                    // Calling ToString forces the provider to convert the value; a
                                    // value it cannot convert throws here instead of later.
                                    strActualValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ivoExc)
                                {
                                    // The message prefix separates a decimal value too large for
                                    // its field from other read failures, so that the user gets a
                                    // specific explanation.
                                    if (ivoExc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Cannot read value from 'ccatg." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cg_code", "Category Code", isFirstErrorForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Cannot read value from 'ccatg." + fieldName + "'. Reason: " + ivoExc.Message + ".", "cg_code", "Category Code", isFirstErrorForTable);

                                    // Only this branch records the column as unreadable. The
                                    // general-exception branch below does not, so the blank check
                                    // still runs for that field.
                                    columnWithInvalidValues.Add(fieldName);

                                    isFirstErrorForTable = false;
                                    // The continue still goes through the finally block, so a
                                    // failed read also advances the batch counter.
                                    continue;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Cannot read value from 'ccatg." + fieldName + "'. Reason: " + exc.Message + ".", "cg_code", "Category Code", isFirstErrorForTable);

                                    isFirstErrorForTable = false;
                                    continue;
                                }
                                finally
                                {
                                    rowCounter++;
                                    if (rowCounter == 100000)
                                    {
                                        counter++;
                                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", counter));
                                        rowCounter = 0;
                                    }
                                }
                            }

                            // Loop through all of the date fields and check for invalid values
                            foreach (var fieldPair in dateFields)
                            {
                                // Check for dates before 1899
                                if (reader.IsDBNull(fieldPair.Key) == false && reader.GetDateTime(fieldPair.Key).Year < 1899)
                                {
                                    // Any date before 1753 is an error, and a date from 1753 to
                                    // 1898 is only a warning. For example, year 1700 is logged as
                                    // an error, 1850 as a warning, and 1899 passes the outer test
                                    // without any message.
                                    var dateValue = reader.GetDateTime(fieldPair.Key);
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // If state is 2 then it's a template
                            var isTemplate = ccatgFieldNames.Contains(@"state") && reader["state"].ToString() == "2";

                            // These are fields which cannot be blank
                            foreach (var fieldPair in notBlanks)
                            {
                                // A column that threw while being read is skipped here, since its
                                // value cannot be tested for blankness.
                                if (columnWithInvalidValues.Contains(fieldPair.Value) == false)
                                {
                                    switch (fieldPair.Value)
{
    case "id":
        if (DoCheckRule(HealthCheckerRuleTypes.DefaultProofingFields))
        {
            // A null id is always reported. An id of 0 is reported only when this is not a
            // pre-migration check, so zero ids are tolerated before migration.
            if (reader.IsDBNull(fieldPair.Key) || (reader.IsDBNull(fieldPair.Key) == false && reader.GetInt32Safe(fieldPair.Key) == 0 && IsPreMigrationHealthCheck == false))
            {
                // Rows whose state is 2 are templates; the same problem is logged for them as a
                // warning instead of an error.
                if (isTemplate)
                    HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Field 'ccatg.id' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);
                else
                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Field 'ccatg.id' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);

                isFirstErrorForTable = false;
            }
        }
        break;
    case "datecreated":
        if (DoCheckRule(HealthCheckerRuleTypes.DefaultProofingFields))
        {
            // A date counts as empty when it is null or equals VariantBlankDate.
            if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
            {
                if (isTemplate)
                    HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Field 'ccatg.datecreated' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);
                else
                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Field 'ccatg.datecreated' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);

                isFirstErrorForTable = false;
            }
        }
        break;
    case "datemodified":
        if (DoCheckRule(HealthCheckerRuleTypes.DefaultProofingFields))
        {
            if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
            {
                if (isTemplate)
                    HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Field 'ccatg.datemodified' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);
                else
                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Field 'ccatg.datemodified' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);

                isFirstErrorForTable = false;
            }
        }
        break;
    case "state":
        if (DoCheckRule(HealthCheckerRuleTypes.DefaultProofingFields))
        {
            // A state is empty when it is null or 0. A row whose state is null or 0 is never a
            // template, so this case always logs an error.
            if (reader.IsDBNull(fieldPair.Key) || (reader.IsDBNull(fieldPair.Key) == false && reader.GetInt16Safe(fieldPair.Key) == 0))
            {
                if (isTemplate)
                    HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Field 'ccatg.state' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);
                else
                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Field 'ccatg.state' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);

                isFirstErrorForTable = false;
            }
        }
        break;
    case "cg_code":
        if (DoCheckRule(HealthCheckerRuleTypes.DefaultProofingFields))
        {
            // An empty code means null or a value equal to the empty string, as returned by
            // GetStringSafe.
            if (reader.IsDBNull(fieldPair.Key) || (reader.IsDBNull(fieldPair.Key) == false && reader.GetStringSafe(fieldPair.Key) == ""))
            {
                if (isTemplate)
                    HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Field 'ccatg.cg_code' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);
                else
                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Field 'ccatg.cg_code' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);

                isFirstErrorForTable = false;
            }
        }
        break;
    case "cg_desc":
        if (DoCheckRule(HealthCheckerRuleTypes.DefaultProofingFields))
        {
            // cg_desc uses the same emptiness test as cg_code.
            if (reader.IsDBNull(fieldPair.Key) || (reader.IsDBNull(fieldPair.Key) == false && reader.GetStringSafe(fieldPair.Key) == ""))
            {
                if (isTemplate)
                    HealthCheckerFeedback.LogTableWarning("ccatg", reader, "Field 'ccatg.cg_desc' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);
                else
                    HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)reader, "Field 'ccatg.cg_desc' value is empty but should have a value", "cg_code", "Category Code", isFirstErrorForTable);

                isFirstErrorForTable = false;
            }
        }
        break;
}
                                }
                            }
                        }

                        // The reader is closed only after the loop ends, either when the rows run
                        // out or when the run is cancelled.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ccatg,Summary,Invalid values");
                }

                // The duplicate checks are controlled by their own rule, independent of the rules
                // for the row scan above.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateField))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccatg,Summary,Duplicates");
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && ccatgFieldNames.Contains(@"cg_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated cg_code,
                        // so each duplicated value is reported once, whatever its count.
                        var duplicatesReader = Database.GetDataReader(@"SELECT [cg_code], count(*) FROM [ccatg] GROUP BY [cg_code] HAVING count(*) > 1", "ccatg", String.Empty);
                        if (duplicatesReader != null)
                        {
                            Int32 counter = 0;
                            // Cancellation is checked only before this query is issued, not while
                            // its rows are read.
                            while (duplicatesReader.Read())
                            {
                                // The first duplicate row is flagged as the first error. Because
                                // counter wraps at 100000, row 100001 is flagged again, as is
                                // every later 100000th row.
                                HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("cg_code") + "' found in 'cg_code'. This should be unique.", "cg_code", "Category Code", counter == 0);

                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            duplicatesReader.Close();
                            duplicatesReader = null;
                        }
                    }

                    // Duplicate ids are not checked in a pre-migration check, matching the
                    // tolerance for zero ids above.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && ccatgFieldNames.Contains(@"id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var duplicatesReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [ccatg] GROUP BY [id] HAVING count(*) > 1", "ccatg", String.Empty);
                        if (duplicatesReader != null)
                        {
                            Int32 counter = 0;
                            while (duplicatesReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("ccatg", (IDataReader)duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            duplicatesReader.Close();
                            duplicatesReader = null;
                        }
                    }
                    // The end time is logged even when both duplicate queries were skipped by
                    // cancellation or by a missing column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ccatg,Summary,Duplicates");
                }
            }

            // The phase is closed whether or not the table existed or any check ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
