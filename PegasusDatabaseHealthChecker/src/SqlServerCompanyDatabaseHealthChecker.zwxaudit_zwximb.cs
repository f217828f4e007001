/*
 * Scans two company tables, zwxaudit and zwximb, for unreadable, implausibly old, empty and
 * duplicated values, and reports each finding through HealthCheckerFeedback. Each method opens a
 * logging phase. If the table exists, it reads the column names and builds lists of columns to
 * test, some gated by DoCheckRule. It then streams every row once through a SqlDataReader over
 * SELECT *, and finally runs a GROUP BY query to find repeated id values. Empty-value findings on
 * rows whose state reads as 2 are downgraded from errors to warnings, and the zwxaudit checks
 * relax when IsPreMigrationHealthCheck is set. Both methods stop early on ProcessCancelled and
 * bracket each timed section with LogStartTime and LogEndTime using the same key.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region private Methods

        /// <summary>
        /// Checks zwxaudit in up to two passes: a full-row scan for unreadable ids, old dates,
        /// empty required values and unknown au_action codes, then a grouped query for repeated
        /// ids.
        /// </summary>
        private void ValidateTable_zwxaudit()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zwxaudit", "zwxaudit", "PWX Audit Table");

            // When the table is missing, nothing else runs and the phase is opened and closed with
            // no findings.
            if (Database.DoesTableExist("zwxaudit"))
            {
                // Columns are tested by name here, but the position returned by GetArrayIndex is
                // later used as a reader ordinal, so this list must follow the same column order
                // that SELECT * returns.
                var tableFields = Database.GetAllFieldNames("zwxaudit");

                var requiredFields = new List<string>();
                // Only id is tested for readability; with the rule off this list stays empty and
                // the try block in the row loop never runs.
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldMustExist))
                {
                    if (tableFields.Contains("id")) requiredFields.Add("id");
                }

                var validDateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position with its name, so the row loop reads by
                // position and reports by name.
                if (DoCheckRule(HealthCheckerRuleTypes.TableDateFieldContainVariantBlankDate))
                {
                    if (tableFields.Contains("datecreated")) validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                    if (tableFields.Contains("datemodified")) validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Unlike the two lists above, this one isn't gated by a rule. Each switch case
                // checks its own rule per row, so the scan still runs when these columns exist
                // even if those rules are off.
                var requiredValueFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("au_action")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_action"), "au_action"));

                // The full-table read is skipped only when none of the tested columns exist, e.g.
                // a zwxaudit with no id, date, state or au_action column.
                if (requiredFields.Count > 0 || validDateFields.Count > 0 || requiredValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwxaudit,Summary,Invalid values");
                    // When the reader comes back null the scan is skipped, but LogEndTime for this
                    // section still runs.
                    SqlDataReader theDataReader = Database.GetDataReader("SELECT * FROM [zwxaudit]", "zwxaudit");
                    if (theDataReader != null)
                    {
                        // currentRowIndex and batchCount only drive the progress message.
                        // addHeaderRow starts true and is cleared by the first finding that passes
                        // it, so later findings in this scan pass false.
                        int currentRowIndex = 0;
                        bool addHeaderRow = true;
                        int batchCount = 0;
                        string feedbackFieldData = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan
                        // after the current row's checks finish, and the reader is then closed as
                        // on a normal finish.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && theDataReader.Read())
                        {
                            // Rebuilt for every row, so a field that couldn't be read on this row
                            // is skipped by the value checks below but is tried again on the next
                            // row.
                            var tableFieldsToIgnore = new List<string>();

                            foreach (var tableField in requiredFields)
                            {
                                try
                                {
                                    // Reading through the indexer makes the provider convert the
                                    // stored value, which is where a value it can't represent
                                    // surfaces as an exception.
                                    feedbackFieldData = theDataReader[tableField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message is matched by its prefix, so a
                                    // decimal too large to read gets a plainer explanation; any
                                    // other InvalidOperationException is reported with its own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Cannot read value from 'zwxaudit." + tableField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", addHeaderRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Cannot read value from 'zwxaudit." + tableField + "'. Reason: " + ex.Message + ".", "id", "Id", addHeaderRow);

                                    // Listing the field here stops the switch below from reading
                                    // the same value again on this row.
                                    tableFieldsToIgnore.Add(tableField);
                                    addHeaderRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are reported, but the field isn't added to
                                    // the ignore list, so the value checks below still read it on
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Cannot read value from 'zwxaudit." + tableField + "'. Reason: " + ex.Message + ".", "id", "Id", addHeaderRow);
                                    addHeaderRow = false;
                                }

                                // The counter advances once per required field, not once per row.
                                // With only id in the list that is one step per row, so batch 1 is
                                // announced after row 100,000. With the list empty it never
                                // advances and no batch message appears.
                                currentRowIndex++;
                                if (currentRowIndex == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    currentRowIndex = 0;
                                }
                            }

                            foreach (var tableField in validDateFields)
                            {
                                // Dates before 1899 fall into two bands. Before 1753, the lower
                                // bound of SQL Server's datetime type, is an error; 1753 to 1898
                                // is a warning. E.g. 1752-12-31 gives an error, 1800-06-01 a
                                // warning and 1899-01-01 nothing. Null values are skipped.
                                if (!theDataReader.IsDBNull(tableField.Key) && theDataReader.GetDateTime(tableField.Key).Year < 1899)
                                {
                                    DateTime feedbackDate = theDataReader.GetDateTime(tableField.Key);
                                    // These date findings pass true as the header flag and leave
                                    // addHeaderRow unchanged, unlike the other findings in this
                                    // loop.
                                    if (feedbackDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Invalid date '" + feedbackDate.ToString("dd/MM/yyyy") + "' in field '" + tableField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwxaudit", theDataReader, "Suspect date '" + feedbackDate.ToString("dd/MM/yyyy") + "' in field '" + tableField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Worked out per row from the state column read as text: state 2 gives
                            // true, while 1 or 0 gives false. Only the empty-value cases below use
                            // it, to choose a warning over an error.
                            bool isOfflineTable = tableFields.Contains("state") && (theDataReader["state"].ToString() == "2");

                            foreach (var tableField in requiredValueFields)
                            {
                                // Fields whose read failed with an InvalidOperationException above
                                // are skipped for this row only.
                                if (!tableFieldsToIgnore.Contains(tableField.Value))
                                {
                                    // Each case re-tests its rule on every row, so a rule that is
                                    // off turns its case into a no-op while the scan itself still
                                    // runs.
                                    switch (tableField.Value)
                                    {
                                        case ("id"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // A null id is always flagged. A value of 0 is
                                                // flagged only outside a pre-migration check, so
                                                // during pre-migration id 0 passes while a null id
                                                // still reports.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetInt32Safe(tableField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwxaudit", theDataReader, "Field 'zwxaudit.id' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Field 'zwxaudit.id' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("datecreated"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a null.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetDateTime(tableField.Key) == VariantBlankDate))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwxaudit", theDataReader, "Field 'zwxaudit.datecreated' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Field 'zwxaudit.datecreated' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("datemodified"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // Same test as datecreated: null or VariantBlankDate
                                                // is treated as empty.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetDateTime(tableField.Key) == VariantBlankDate))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwxaudit", theDataReader, "Field 'zwxaudit.datemodified' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Field 'zwxaudit.datemodified' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("state"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // A state of 0 is flagged and always as an error,
                                                // because isOfflineTable is true only when state is
                                                // 2.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetInt16Safe(tableField.Key) == 0))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwxaudit", theDataReader, "Field 'zwxaudit.state' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Field 'zwxaudit.state' value is empty but should have a value", "id", "Id", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("au_action"):
                                            // Governed by its own rule rather than
                                            // TableValueAlreadyChecked, and always a warning
                                            // whatever the row's state.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableCodeValueChecksPwx))
                                            {
                                                // Inside the switch, continue moves on to the next
                                                // entry of the field loop, so a null au_action is
                                                // accepted without a finding.
                                                if (theDataReader.IsDBNull(tableField.Key)) continue;
                                                var feedbackAction = theDataReader.GetStringSafe(tableField.Key);
                                                // The comparison is exact and case-sensitive: C, D
                                                // and U pass, while 'c' or 'X' is reported.
                                                if ((feedbackAction != "C") && (feedbackAction != "D") && (feedbackAction != "U"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zwxaudit", theDataReader, "Unrecognized code '" + feedbackAction.ToKeyDisplayText() + "' in field 'zwxaudit." + tableField.Value + "'. Recognized codes are 'C, D, U'", "id", "Id", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached whether the scan ran out of rows or was cancelled, and before
                        // the duplicates query below opens its own reader.
                        theDataReader.Close();
                        theDataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwxaudit,Summary,Invalid values");
                }

                // Guarded only by its own rule, so it runs even when the invalid-values scan was
                // skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicationCheck))
                { 
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwxaudit,Summary,Duplicates");
                    // Skipped once cancelled or during a pre-migration check, though its start and
                    // end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id that occurs more than once. E.g. an id stored
                            // three times gives one row with a count of 3, while ids stored once
                            // don't come back.
                            SqlDataReader theDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zwxaudit] GROUP BY [id] HAVING count(*) > 1", "zwxaudit");

                            if (theDataReader != null)
                            {
                                var currentRowIndex = 0;
                                // There is no cancellation test inside this loop, so once started
                                // it reports every duplicate id.
                                while (theDataReader.Read())
                                {
                                    // The header flag is true for the first row and again after
                                    // each reset to 0, i.e. for rows 1, 100,001, 200,001 and so
                                    // on.
                                    HealthCheckerFeedback.LogTableError("zwxaudit", theDataReader, "Duplicate values '" + theDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (currentRowIndex == 0));
                                    currentRowIndex++;
                                    if (currentRowIndex == 100000) currentRowIndex = 0;
                                }

                                theDataReader.Close();
                                theDataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwxaudit,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top on every path, including when the table doesn't
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Follows the zwxaudit sequence with three differences. sq_crdate is tested for old dates
        /// but not for emptiness, there is no au_action code check, and neither the id empty check
        /// nor the duplicates check relaxes for a pre-migration run. Most findings label the key
        /// column Batch ID, but date findings use Unique ID.
        /// </summary>
        private void ValidateTable_zwximb()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zwximb", "zwximb", "PWX Batch Header");

            if (Database.DoesTableExist("zwximb"))
            {
                // As for zwxaudit, positions in this list serve as reader ordinals over SELECT *,
                // so its order must match the table's column order.
                var tableFields = Database.GetAllFieldNames("zwximb");

                var requiredFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldMustExist))
                {
                    // Only id is tested for readability, and only while TableFieldMustExist is on.
                    if (tableFields.Contains("id")) requiredFields.Add("id");
                }

                var validDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.TableDateFieldContainVariantBlankDate))
                {
                    if (tableFields.Contains("datecreated")) validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                    if (tableFields.Contains("datemodified")) validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                    // sq_crdate joins the old-date test only; it has no entry in the empty-value
                    // list below, so a null or blank sq_crdate isn't reported.
                    if (tableFields.Contains("sq_crdate")) validDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                // Not gated by a rule; each case below tests TableValueAlreadyChecked per row, so
                // these columns alone are enough to start the scan.
                var requiredValueFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) requiredValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));

                // The scan is skipped only when none of id, datecreated, datemodified, sq_crdate
                // or state exists.
                if (requiredFields.Count > 0 || validDateFields.Count > 0 || requiredValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximb,Summary,Invalid values");
                    // A null reader skips the row pass, but the end time is still logged.
                    SqlDataReader theDataReader = Database.GetDataReader("SELECT * FROM [zwximb]", "zwximb");
                    if (theDataReader != null)
                    {
                        int currentRowIndex = 0;
                        bool addHeaderRow = true;
                        int batchCount = 0;
                        string feedbackFieldData = string.Empty;

                        // The pass stops before the next Read once ProcessCancelled is set.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && theDataReader.Read())
                        {
                            // A fresh ignore list per row keeps a read failure from hiding the
                            // same field on later rows.
                            var tableFieldsToIgnore = new List<string>();

                            foreach (var tableField in requiredFields)
                            {
                                try
                                {
                                    feedbackFieldData = theDataReader[tableField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Prefix match on the provider's message picks the clearer
                                    // explanation for a decimal that is too large to read.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Cannot read value from 'zwximb." + tableField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Batch ID", addHeaderRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Cannot read value from 'zwximb." + tableField + "'. Reason: " + ex.Message + ".", "id", "Batch ID", addHeaderRow);

                                    // Keeps the switch below from reading this id again on the
                                    // same row.
                                    tableFieldsToIgnore.Add(tableField);
                                    addHeaderRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // This branch doesn't add to the ignore list, so the id value
                                    // check below still reads the field on this row.
                                    HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Cannot read value from 'zwximb." + tableField + "'. Reason: " + ex.Message + ".", "id", "Batch ID", addHeaderRow);
                                    addHeaderRow = false;
                                }

                                // Advances once per required field; with id as the only entry,
                                // that is one step per row, and a batch message appears every
                                // 100,000 rows.
                                currentRowIndex++;
                                if (currentRowIndex == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    currentRowIndex = 0;
                                }
                            }

                            foreach (var tableField in validDateFields)
                            {
                                // Same two bands as for zwxaudit, now also covering sq_crdate:
                                // before 1753 is an error, 1753 to 1898 a warning, e.g. 1700-01-01
                                // gives an error and 1850-01-01 a warning.
                                if (!theDataReader.IsDBNull(tableField.Key) && theDataReader.GetDateTime(tableField.Key).Year < 1899)
                                {
                                    DateTime feedbackDate = theDataReader.GetDateTime(tableField.Key);
                                    if (feedbackDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Invalid date '" + feedbackDate.ToString("dd/MM/yyyy") + "' in field '" + tableField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximb", theDataReader, "Suspect date '" + feedbackDate.ToString("dd/MM/yyyy") + "' in field '" + tableField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Rows whose state reads as 2 have their empty-value findings
                            // downgraded to warnings.
                            bool isOfflineTable = tableFields.Contains("state") && (theDataReader["state"].ToString() == "2");

                            foreach (var tableField in requiredValueFields)
                            {
                                if (!tableFieldsToIgnore.Contains(tableField.Value))
                                {
                                    switch (tableField.Value)
                                    {
                                        case ("id"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // Here a 0 id is flagged even during a pre-migration
                                                // check, unlike zwxaudit. Null and 0 both report,
                                                // e.g. id 0 on a row with state 2 gives a warning.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetInt32Safe(tableField.Key) == 0))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwximb", theDataReader, "Field 'zwximb.id' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Field 'zwximb.id' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("datecreated"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // Null or a value equal to VariantBlankDate counts
                                                // as empty.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetDateTime(tableField.Key) == VariantBlankDate))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwximb", theDataReader, "Field 'zwximb.datecreated' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Field 'zwximb.datecreated' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("datemodified"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetDateTime(tableField.Key) == VariantBlankDate))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwximb", theDataReader, "Field 'zwximb.datemodified' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Field 'zwximb.datemodified' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        case ("state"):
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableValueAlreadyChecked))
                                            {
                                                // A state of 0 always reports as an error, since
                                                // only state 2 marks the row as offline.
                                                if (theDataReader.IsDBNull(tableField.Key) || (theDataReader.GetInt16Safe(tableField.Key) == 0))
                                                {
                                                    if (isOfflineTable) HealthCheckerFeedback.LogTableWarning("zwximb", theDataReader, "Field 'zwximb.state' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    else HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Field 'zwximb.state' value is empty but should have a value", "id", "Batch ID", addHeaderRow);
                                                    addHeaderRow = false;
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed once the row pass ends or is cancelled, before the duplicates
                        // query opens its own reader.
                        theDataReader.Close();
                        theDataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximb,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicationCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximb,Summary,Duplicates");
                    // Only cancellation skips this query; a pre-migration run still looks for
                    // duplicate ids.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each row returned is an id stored more than once, e.g. two rows
                            // sharing id 5 give one row for 5 with a count of 2.
                            SqlDataReader theDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximb] GROUP BY [id] HAVING count(*) > 1", "zwximb");

                            if (theDataReader != null)
                            {
                                var currentRowIndex = 0;
                                while (theDataReader.Read())
                                {
                                    // The header flag is true for the first duplicate and after
                                    // every 100,000 reported, when the counter wraps back to 0.
                                    HealthCheckerFeedback.LogTableError("zwximb", theDataReader, "Duplicate values '" + theDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Batch ID", (currentRowIndex == 0));
                                    currentRowIndex++;
                                    if (currentRowIndex == 100000) currentRowIndex = 0;
                                }

                                theDataReader.Close();
                                theDataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximb,Summary,Duplicates");
                }
            }
            // Closes the phase on every path, whether or not zwximb exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
