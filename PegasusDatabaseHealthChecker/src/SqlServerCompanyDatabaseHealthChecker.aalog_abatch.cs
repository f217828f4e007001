/*
 * Checks two SQL Server tables, aalog and abatch, for bad values and reports each finding as an
 * error or warning through HealthCheckerFeedback. Both methods follow the same flow. First they
 * open a feedback phase. If the table exists, they read its column names and use the enabled rules
 * (DoCheckRule) to decide which columns to test. They then stream every row once through a
 * SqlDataReader, testing for unreadable numbers, very old dates and empty required values. Next, a
 * GROUP BY query reports duplicate ids. The phase closes last. Both rely on the class members
 * Database, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table record pre-processors

        /// <summary>
        /// Validate the Opera 3 'aalog' table.
        /// </summary>
        private void ValidateTable_aalog()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method, which runs
            // even when the table does not exist, so each call yields one matched start and end.
            HealthCheckerFeedback.LogPhaseStart("Table aalog", "aalog", "ECB Activity Log");

            if (Database.DoesTableExist("aalog"))
            {
                #region Optimisation preparation

                // These names serve two purposes: testing whether a column exists and, through
                // GetArrayIndex, giving the ordinal later passed to IsDBNull and GetDateTime. That
                // only works while the order of this array matches the column order returned by
                // SELECT *.
                string[] fields = Database.GetAllFieldNames("aalog");

                var nonZeroNumerics = new List<string>();
                // The numeric read check covers only 'id', and only when the ZeroNonDecimalNumeric
                // rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroNonDecimalNumeric))
                {
                    if (fields.Contains("id")) nonZeroNumerics.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                // Date columns are kept as (ordinal, name) pairs so each row can be read by
                // position and reported by name.
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("aa_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("aa_date"), "aa_date"));
                }
                // This list is built whatever the rules say; RequiredEmptyField is tested per row
                // inside the switch below, so the row scan still runs when that rule is off.
                var emptyFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));

                #endregion

                // The table is scanned only if at least one check has a column to work on; with no
                // matching columns, the start and end times for invalid values are not logged.
                if (nonZeroNumerics.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aalog,Summary,Invalid values");

                    // A single pass over all columns of all rows serves the numeric, date and
                    // empty-value checks together.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [aalog]", "aalog");

                    // If no reader is returned, the scan is skipped, but the end time below is
                    // still logged, keeping the timing pair balanced.
                    if (dr != null)
                    {
                        int rowNo = 0;
                        // This flag is passed to LogTableError and LogTableWarning as true only
                        // for the first failure of this scan, then set to false for every later
                        // one. The date checks pass true directly and leave it unchanged.
                        bool firstPassFail = true;
                        int batch = 0;
                        string value = string.Empty;

                        // Cancellation is checked before each Read, so a cancel takes effect after
                        // the current row, and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read())
                        {
                            // Rebuilt for every row, so a column that failed to read is skipped
                            // only for that row's empty-value checks.
                            var skipEmptyCheckColumns = new List<string>();

                            #region Decimal checks (pre HealthChecker 1.1.0.0)

                            foreach (string field in nonZeroNumerics)
                            {
                                try
                                {
                                    // Only whether this read succeeds matters here; an
                                    // out-of-range stored value makes the indexer throw rather
                                    // than return.
                                    value = dr[field].ToString();
                                }
                                catch (System.InvalidOperationException exc)
                                {
                                    // Handle specific error where table value is too large/small for SQL Server Integer or Long Integer types
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Cannot read value from 'aalog." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Cannot read value from 'aalog." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);

                                    // Only the InvalidOperationException path marks the column to
                                    // be skipped, so the empty-value check below does not test a
                                    // value that could not be read. The general Exception path
                                    // logs but does not skip.
                                    skipEmptyCheckColumns.Add(field);

                                    firstPassFail = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("aalog", dr, "Cannot read value from 'aalog." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }

                                // Counts numeric field reads rather than rows; with only 'id'
                                // listed, that is one per row. At 100,000 it logs the next batch
                                // number and resets, so batch 1 appears after 100,000 reads and
                                // batch 2 after 200,000.
                                rowNo++;
                                if (rowNo == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    rowNo = 0;
                                }
                            }

                            #endregion

                            #region Date checks

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Only non-null dates before 1899 are reported. For example, 1700
                                // is an error, 1850 is a warning, and 1900 passes silently.
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime zeroDate = dr.GetDateTime(dateField.Key);

                                    // 1753 is the earliest year SQL Server's datetime type can
                                    // hold, so older years are errors rather than warnings.
                                    if (zeroDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Invalid date '" + zeroDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("aalog", dr, "Suspect date '" + zeroDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            #region Empty field checks (>= HealthChecker 1.1.0.0)

                            // A state that reads as "2" turns the empty-value findings for this
                            // row into warnings instead of errors. A null state converts to an
                            // empty string, so it never counts as deleted.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                // Columns whose numeric read already failed for this row are not
                                // tested again.
                                if (!skipEmptyCheckColumns.Contains(emptyField.Value))
                                {
                                    switch (emptyField.Value)
                                    {
                                        case "id":
                                            // && binds tighter than ||, so a null id is always
                                            // reported, while an id of 0 is reported only outside
                                            // a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetInt32Safe(emptyField.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("aalog", dr, "Field 'aalog.id' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aalog", dr, "Field 'aalog.id' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equals
                                            // VariantBlankDate; any other date passes, however
                                            // old, because age is handled by the date checks
                                            // above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {


                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("aalog", dr, "Field 'aalog.datecreated' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aalog", dr, "Field 'aalog.datecreated' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;

                                        case "datemodified":
                                            // Same rule as datecreated: null or VariantBlankDate
                                            // counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("aalog", dr, "Field 'aalog.datemodified' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aalog", dr, "Field 'aalog.datemodified' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;
                                        case "state":
                                            // A null state always makes isDeleted false, so a null
                                            // state is always logged as an error here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetInt16Safe(emptyField.Key) == 0))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("aalog", dr, "Field 'aalog.state' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("aalog", dr, "Field 'aalog.state' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }
                        // The reader is closed once the scan ends or is cancelled, before the
                        // duplicate query opens its own reader.
                        dr.Close();

                        dr = null;
                    }

                    // Pairs with the LogStartTime above and is logged even when no reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.aalog,Summary,Invalid values");
                }

                #region Duplicate checks

                // The start and end times for duplicates are logged whenever the rule is enabled,
                // even if the query itself is skipped below.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aalog,Summary,Duplicates");

                    // No duplicate query runs after a cancel or during a pre-migration check.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && !this.IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Returns one row per id value that appears more than once; ids that
                            // occur once produce no rows.
                            SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [aalog] GROUP BY [id] HAVING count(*) > 1", "aalog");

                            if (dr != null)
                            {
                                int rowNo = 0;

                                while (dr.Read())
                                {
                                    // The last argument is true for the first duplicate reported.
                                    // Because rowNo resets at 100,000, the 100,001st duplicate is
                                    // also passed true.
                                    HealthCheckerFeedback.LogTableError("aalog", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                                    rowNo++;
                                    // Keeps the counter in the range 0 to 99,999.
                                    if (rowNo == 100000) rowNo = 0; // Prevent overflow
                                }

                                dr.Close();

                                dr = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.aalog,Summary,Duplicates");
                }

                #endregion

            }

            // Runs whether or not the table was found, matching the LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'abatch' table.
        /// </summary>
        private void ValidateTable_abatch()
        {
            // Follows the same phase, scan and duplicate flow as ValidateTable_aalog, with its own
            // table name, description and timing keys.
            HealthCheckerFeedback.LogPhaseStart("Table abatch", "abatch", "Cashbook Batch Nos");

            if (Database.DoesTableExist("abatch"))
            {
                #region Optimisation preparation

                // As with aalog, these positions become reader ordinals, so they must follow the
                // column order of SELECT * on abatch.
                string[] fields = Database.GetAllFieldNames("abatch");

                var nonZeroNumerics = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroNonDecimalNumeric))
                {
                    if (fields.Contains("id")) nonZeroNumerics.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                // Only datecreated and datemodified are date-checked on abatch; there is no
                // aa_date here.
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }
                // The four required columns are the same as in aalog, but they are looked up
                // against abatch's own field list.
                var emptyFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));

                #endregion
                
                // With none of id, datecreated, datemodified or state present, the row scan and
                // its timing entries are skipped entirely.
                if (nonZeroNumerics.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abatch,Summary,Invalid values");

                    // Every column is fetched even though only a few are tested, because the
                    // stored ordinals index into this full column set.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [abatch]", "abatch");

                    if (dr != null)
                    {
                        int rowNo = 0;
                        bool firstPassFail = true;
                        int batch = 0;
                        string value = string.Empty;

                        // Both the cancel flag and the end of data stop the loop; in either case
                        // the reader is closed afterwards.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read())
                        {
                            var skipEmptyCheckColumns = new List<string>();

                            #region Decimal checks (pre HealthChecker 1.1.0.0)

                            foreach (string field in nonZeroNumerics)
                            {
                                try
                                {
                                    // A value too large for the column's integer type surfaces as
                                    // an InvalidOperationException from this read.
                                    value = dr[field].ToString();
                                }
                                catch (System.InvalidOperationException exc)
                                {
                                    // Handle specific error where table value is too large/small for SQL Server Integer or Long Integer types
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Cannot read value from 'abatch." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Cannot read value from 'abatch." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);

                                    // Marks 'id' as unreadable for this row only, so the id
                                    // empty-value case below is bypassed.
                                    skipEmptyCheckColumns.Add(field);

                                    firstPassFail = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("abatch", dr, "Cannot read value from 'abatch." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }

                                // Progress is reported every 100,000 id reads, numbering batches
                                // from 1.
                                rowNo++;
                                if (rowNo == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    rowNo = 0;
                                }
                            }

                            #endregion

                            #region Date checks

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // The null test comes first because GetDateTime cannot read a null
                                // column.
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime zeroDate = dr.GetDateTime(dateField.Key);

                                    if (zeroDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Invalid date '" + zeroDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("abatch", dr, "Suspect date '" + zeroDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            #region Empty field checks (>= HealthChecker 1.1.0.0)

                            // Decided once per row before the switch, so all four empty-value
                            // findings for a row share the same severity.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                if (!skipEmptyCheckColumns.Contains(emptyField.Value))
                                {
                                    switch (emptyField.Value)
                                    {
                                        case "id":
                                            // For example, a null id is an error (or a warning
                                            // when state is 2), and an id of 0 during a
                                            // pre-migration check is not reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetInt32Safe(emptyField.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("abatch", dr, "Field 'abatch.id' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("abatch", dr, "Field 'abatch.id' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // Both date columns use the same rule: null or
                                            // VariantBlankDate means empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {


                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("abatch", dr, "Field 'abatch.datecreated' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("abatch", dr, "Field 'abatch.datecreated' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("abatch", dr, "Field 'abatch.datemodified' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("abatch", dr, "Field 'abatch.datemodified' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;
                                        case "state":
                                            // An empty state is read as a 16-bit value, unlike id,
                                            // which is read as 32-bit.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredEmptyField) && (dr.IsDBNull(emptyField.Key) || dr.GetInt16Safe(emptyField.Key) == 0))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("abatch", dr, "Field 'abatch.state' value is empty but should have a value", "id", "Id", firstPassFail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("abatch", dr, "Field 'abatch.state' value is empty but should have a value", "id", "Id", firstPassFail);

                                                firstPassFail = false;
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }
                        // Closed here, after the loop, whether it ended at the last row or on
                        // cancel.
                        dr.Close();

                        dr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abatch,Summary,Invalid values");
                }

                #region Duplicate checks

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abatch,Summary,Duplicates");

                    // Duplicates are neither searched nor reported after a cancel or in a
                    // pre-migration check.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && !this.IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id lets the database find the duplicates, so the scan
                            // above does not need to track ids.
                            SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [abatch] GROUP BY [id] HAVING count(*) > 1", "abatch");

                            if (dr != null)
                            {
                                int rowNo = 0;

                                while (dr.Read())
                                {
                                    // Only the first reported duplicate, and every 100,000th after
                                    // it, passes true as the last argument.
                                    HealthCheckerFeedback.LogTableError("abatch", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                                    rowNo++;
                                    if (rowNo == 100000) rowNo = 0; // Prevent overflow
                                }

                                dr.Close();

                                dr = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abatch,Summary,Duplicates");
                }

                #endregion

            }

            // Closes the phase opened at the top, including when abatch is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion


    }
}
