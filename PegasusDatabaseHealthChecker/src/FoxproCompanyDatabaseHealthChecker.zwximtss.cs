/*
 * Validates the zwximtss table of a company database over OLE DB in three stages, each gated by
 * DoCheckRule and by whether the needed columns exist. A single pass reads every row, flagging
 * columns whose values the provider cannot read, dates before 1899, empty mandatory fields and
 * zo_sectid values outside a fixed range; a column that failed to read in a row is skipped by that
 * row's later checks. A grouped query then reports repeated id values, and a left outer join
 * against zwximtse reports rows whose non-zero zo_imtseid has no matching parent id. Each finding
 * goes to HealthCheckerFeedback as a table error or warning, framed by phase and timing entries.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation Methods

        #region Table zwximtss
        /// <summary>
        /// zwximtss - Tsheet Sect. Details
        /// </summary>
        private void ValidateTable_zwximtss()
        {
            // Opens the phase for this table; the LogPhaseEnd call at the bottom runs whether or
            // not the table exists, so the two stay paired.
            HealthCheckerFeedback.LogPhaseStart(
                "Table zwximtss", 
                "zwximtss",
                "Tsheet Sect. Details");

            // When the table is absent no checks run and nothing is logged beyond the phase start
            // and end.
            if (Database.DoesTableExist("zwximtss"))
            {
                #region Table and Field Validation

                // The ordinals built below rely on positions in this array matching the column
                // positions returned by SELECT *, after the leading recno column.
                string[] fields = Database.GetAllFieldNames("zwximtss");
                // Holds the columns whose raw values are read only to test that the provider can
                // convert them.
                List<string> columnFilters = new List<string>();
                // Each legacy column is added only when the legacy structure rule is enabled and
                // the column exists, so a missing column is never read by name.
                if (DoCheckRule(HealthCheckerRuleTypes.Opera3LegacyTableStructure) && fields.Contains("id"))
                    columnFilters.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Opera3LegacyTableStructure) && fields.Contains("zo_sectid"))
                    columnFilters.Add("zo_sectid");
                if (DoCheckRule(HealthCheckerRuleTypes.Opera3LegacyTableStructure) && fields.Contains("zo_imtseid"))
                    columnFilters.Add("zo_imtseid");
                // Each entry pairs a reader ordinal with a column name. The ordinal is the field's
                // position plus one because the row query puts recno ahead of all table columns;
                // for example, if datecreated is fields[2], the reader holds it at ordinal 3.
                List<KeyValuePair<int, string>> datetimeValueColumns = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fields.Contains("datecreated"))
                    datetimeValueColumns.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fields.Contains("datemodified"))
                    datetimeValueColumns.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fields.Contains("zo_appdte"))
                    datetimeValueColumns.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zo_appdte") + 1, "zo_appdte"));
                // Unlike the two lists above, this one is filled without any rule check, so the
                // row scan runs whenever any of these five columns exists; the individual rules
                // are tested per column inside the loop.
                List<KeyValuePair<int, string>> columnsToRetrieve = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))
                    columnsToRetrieve.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated"))
                    columnsToRetrieve.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified"))
                    columnsToRetrieve.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state"))
                    columnsToRetrieve.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("zo_sectid"))
                    columnsToRetrieve.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zo_sectid") + 1, "zo_sectid"));

                // Skips the whole row scan, including its timing entries, when none of the three
                // lists has anything to check.
                if (columnFilters.Count > 0 || datetimeValueColumns.Count > 0 || columnsToRetrieve.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtss,Summary,Invalid values");

                    #region Check for Invalid Values
                    // RecNo() adds the record number as the first column, which shifts every table
                    // field one place to the right of its index in fields.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximtss", "zwximtss");
                    {
                        // When GetDataReader returns null the scan is skipped without any message,
                        // though the timing end entry below is still logged.
                        if (reader != null)
                        {
                            // batchCounter drives progress messages; isFirstError starts true and
                            // is set false once any problem is logged, so only the first problem
                            // in this scan passes true; value only receives reads made to test
                            // conversion.
                            int batchCounter = 0;
                            bool isFirstError = true;
                            int batchNo = 0;
                            string value = string.Empty;

                            // Cancellation is checked before each row, so a cancelled run stops
                            // between rows and still reaches the code that closes the reader.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                //List to hold columns that cannot be invalidated
                                List<string> columnExceptionsDate = new List<string>();
                                #region Check Invalid Dates
                                // Reading each legacy column as a string forces the provider to
                                // convert it, so unreadable data surfaces here as an exception.
                                // Only an InvalidOperationException records the column in
                                // columnExceptionsDate, which is recreated for every row and makes
                                // the empty-value and range checks below skip that column for this
                                // row.
                                foreach (string column in columnFilters)
                                {
                                    try
                                    {
                                        // The converted string is discarded; only whether the read
                                        // throws matters.
                                        value = reader[column].ToString();

                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // The provider's decimal conversion failure gets a
                                        // dedicated message about a value too large for the field;
                                        // any other InvalidOperationException reports the
                                        // provider's own message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Cannot read value from 'zwximtss.{column}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstError);
                                        else
                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Cannot read value from 'zwximtss.{column}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstError);

                                        columnExceptionsDate.Add(column);
                                        isFirstError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Other exceptions are logged but do not add the column to
                                        // columnExceptionsDate, so later checks in this row still
                                        // read it.
                                        HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Cannot read value from 'zwximtss.{column}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstError);

                                        isFirstError = false;
                                    }
                                    // The counter rises once per legacy column read, not once per
                                    // row, so with all three legacy columns present a progress
                                    // message appears roughly every 33,334 rows.
                                    batchCounter++;
                                    if (batchCounter == 100000)
                                    {
                                        batchNo++;
                                        HealthCheckerFeedback.LogPhaseMessage($@"Checking for invalid values batch {batchNo}");
                                        batchCounter = 0;
                                    }
                                }
                                #endregion Check Invalid Dates

                                #region Check Old Dates
                                // A date is examined only when it is not null and its year is
                                // below 1899. Years below 1753 are logged as errors and years 1753
                                // to 1898 as warnings; for example 1700 gives an error and 1850 a
                                // warning. These calls always pass true in place of isFirstError.
                                foreach (KeyValuePair<int, string> column in datetimeValueColumns)
                                {
                                    if (!reader.IsDBNull(column.Key) && reader.GetDateTime(column.Key).Year < 1899)
                                    {
                                        DateTime value2 = reader.GetDateTime(column.Key);

                                        //So ancient that it is invalid
                                        if (value2.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Invalid date '{value2.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("zwximtss", reader, $@"Suspect date '{value2.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                                #endregion Check Old Dates

                                #region Check Empty Values
                                // isNew is true only when the state column exists and its value
                                // reads as "2"; for such rows the empty-field checks below log
                                // warnings instead of errors. It is worked out once per row,
                                // before the column loop.
                                bool isNew = fields.Contains("state") && reader["state"].ToString() == "2";
                                foreach (KeyValuePair<int, string> column in columnsToRetrieve)
                                {
                                    // Columns that failed to read in the first loop are left out
                                    // here so that the same unreadable value is not read again.
                                    if (!columnExceptionsDate.Contains(column.Value))
                                    {
                                        switch (column.Value)
                                        {
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldEmpty))
                                                {
                                                    // A null id is always reported, but a zero id is
                                                    // reported only outside a pre-migration check, so
                                                    // before migration zero counts as a value.
                                                    if (reader.IsDBNull(column.Key) || (reader.GetDecimalSafe(column.Key) == 0 && !IsPreMigrationHealthCheck))
                                                    {
                                                        if (isNew)
                                                            HealthCheckerFeedback.LogTableWarning("zwximtss", reader, "Field 'zwximtss.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, "Field 'zwximtss.id' value is empty but should have a value", "id", "Unique ID", isFirstError);

                                                        isFirstError = false;
                                                    }
                                                }
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldEmpty))
                                                {
                                                    // A date counts as empty when it is null or equal to
                                                    // VariantBlankDate, so a blank date stored as a
                                                    // value is treated the same as a missing one.
                                                    bool empty = reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate;
                                                    if (empty)
                                                    {
                                                        if (isNew)
                                                            HealthCheckerFeedback.LogTableWarning("zwximtss", reader, "Field 'zwximtss.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, "Field 'zwximtss.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);

                                                        isFirstError = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldEmpty))
                                                {
                                                    bool empty = reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate;
                                                    if (empty)
                                                    {
                                                        if (isNew)
                                                            HealthCheckerFeedback.LogTableWarning("zwximtss", reader, "Field 'zwximtss.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, "Field 'zwximtss.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);

                                                        isFirstError = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldEmpty))
                                                {
                                                    // A state of zero counts as empty, the same as null;
                                                    // the value is read as a short through GetInt16Safe.
                                                    if (reader.IsDBNull(column.Key) || reader.GetInt16Safe(column.Key) == 0)
                                                    {
                                                        if (isNew)
                                                            HealthCheckerFeedback.LogTableWarning("zwximtss", reader, "Field 'zwximtss.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, "Field 'zwximtss.state' value is empty but should have a value", "id", "Unique ID", isFirstError);

                                                        isFirstError = false;
                                                    }
                                                }
                                                break;
                                            case "zo_sectid":
                                                // Null and zero zo_sectid values are never
                                                // range-checked. Otherwise FieldValueIsLess compares
                                                // the field with -999999999, so -1000000000 is
                                                // reported while -999999999 passes.
                                                if (DoCheckRule(HealthCheckerRuleTypes.NumberValueLessThanMinimumIntegerSize))
                                                {
                                                    if (!reader.IsDBNull(column.Key))
                                                    {
                                                        #region Check for minimum integer value
                                                        decimal value3 = reader.GetDecimalSafe(column.Key);
                                                        decimal minValue = -999999999;
                                                        if (value3 != 0 && reader.FieldValueIsLess<decimal>(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Field 'zwximtss.zo_sectid' value '{value3}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                            isFirstError = false;
                                                        }
                                                        #endregion
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                #endregion Check Empty Values

                                #region Check for maximum integer value
                                // A second pass over the same columns for the upper bound, under
                                // its own rule; only zo_sectid has a case, and columns that failed
                                // to read are again skipped.
                                if (DoCheckRule(HealthCheckerRuleTypes.NumberValueGreaterThanMaximumIntegerSize))
                                {
                                    foreach (KeyValuePair<int, string> column in columnsToRetrieve)
                                    {
                                        if (!columnExceptionsDate.Contains(column.Value))
                                        {
                                            switch (column.Value)
                                            {
                                                case "zo_sectid":
                                                    if (!reader.IsDBNull(column.Key))
                                                    {
                                                        decimal value4 = reader.GetDecimalSafe(column.Key);
                                                        // Zero is skipped as in the lower-bound check; a
                                                        // value of 10000000000 is reported while 9999999999
                                                        // passes.
                                                        decimal maxValue = 9999999999;
                                                        if (value4 != 0 && reader.FieldValueIsGreater<decimal>(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Field 'zwximtss.zo_sectid' value '{value4}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                            isFirstError = false;
                                                        }
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                }
                                #endregion Check for maximum integer value
                            }
                            // Closes the reader after the last row or a cancellation, before the
                            // next stage opens its own reader.
                            reader.Close();
                            reader = null;
                        }
                    }
                    #endregion Check for Invalid Values
                    
                    // Pairs with the start entry logged before the scan, and is written even when
                    // no reader was obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,Summary,Invalid values");
                }
                #endregion Table and Field Validation

                #region Check for duplicate value rule
                // Duplicate timing entries are logged whenever this rule is on, even when the
                // check itself is then skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    #region duplicate checking
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtss,Summary,Duplicates");
                    // The duplicate query does not run during a pre-migration check, after
                    // cancellation, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        #region Check for duplicate value
                        // Grouping by id with HAVING count(*) > 1 returns one row per repeated id,
                        // so three records sharing an id yield a single report, not three.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM zwximtss GROUP BY id HAVING count(*) > 1", "zwximtss");
                        if (reader != null)
                        {
                            int batchNo = 0;
                            // This loop does not check for cancellation; once the query has run,
                            // every duplicate group is reported.
                            while (reader.Read())
                            {
                                // batchNo == 0 takes the place of isFirstError: it is true for the
                                // first group and again after each reset at 100000, so groups 1
                                // and 100001 pass true and the rest pass false.
                                HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", batchNo == 0);
                                batchNo++;
                                if (batchNo == 100000)
                                    batchNo = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                        #endregion Check for duplicate value

                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,Summary,Duplicates");
                    #endregion duplicate checking
                }
                #endregion Check for duplicate value rule

                #region Check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // Orphans are looked for only when the child key column zo_imtseid exists and
                    // the run has not been cancelled.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("zo_imtseid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtss,zwximtse,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        #region Checking for orphaned records
                        // The parent table must have an id column to join on; without it the query
                        // is skipped but its timing entries are still logged.
                        string[] parentFields = Database.GetAllFieldNames("zwximtse", "zwximtss");
                        if (parentFields.Contains("id"))
                        {
                            // The left outer join keeps every child row, IsNull(parent.id) keeps
                            // those with no parent match, and a zero zo_imtseid is excluded. For
                            // example, a child with zo_imtseid 5 and no zwximtse row with id 5 is
                            // reported, while a child with 0 is not.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zwximtss child LEFT OUTER JOIN zwximtse parent on child.zo_imtseid == parent.id where IsNull(parent.id) and (child.zo_imtseid != 0) ", "zwximtss");
                            if (reader != null)
                            {
                                int batchNo = 0;
                                while (reader.Read())
                                {
                                    // ToKeyDisplayText formats the foreign key value for the
                                    // message; batchNo resets at 100000 exactly as in the
                                    // duplicate check.
                                    HealthCheckerFeedback.LogTableError("zwximtss", reader, $@"Referential integrity issue. No matching record can be found in 'zwximtse' for foreign key '{reader["zo_imtseid"].ToKeyDisplayText()}'", "id", "Unique ID", batchNo == 0);
                                    batchNo++;
                                    if (batchNo == 100000)
                                        batchNo = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        #endregion Checking for orphaned records

                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,zwximtse,Orphans");
                    }

                    // This end entry is written whenever the orphan rule is enabled, regardless of
                    // cancellation or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtss,Orphans");
                }
                #endregion Check for orphaned records
            }
            // Closes the phase opened at the start of the method for every outcome, including a
            // missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion Table zwximtss

        #endregion Validation Methods
    }
}
