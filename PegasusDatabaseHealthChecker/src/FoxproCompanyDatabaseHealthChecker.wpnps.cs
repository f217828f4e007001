/*
 * Checks the wpnps table, labelled "Pension Pay. Sources", as one phase of a database health
 * check, and reports each problem through HealthCheckerFeedback. It first reads the table's field
 * names and uses them to build three rule lists: required identifiers, date sanity and empty
 * values. It then scans every row through one OleDb reader and applies those rules, logging errors
 * or warnings. After the scan it runs GROUP BY queries to report duplicate wpo_code and id values.
 * Each check depends on DoCheckRule and on the column existing, the loops stop when
 * Result.ProcessCancelled is set, and phase start and end logging always surround the work.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Security;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whole wpnps phase in a fixed order: existence check, per-row value checks, then
        /// duplicate queries. It returns nothing, and every finding goes to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_wpnps()
        {
            {
                // The phase start is logged before the existence test so that LogPhaseEnd at the
                // bottom always pairs with it, even when the table is absent and no other step
                // runs.
                HealthCheckerFeedback.LogPhaseStart("Table wpnps", "wpnps", "Pension Pay. Sources");
                if (Database.DoesTableExist("wpnps"))
                {
                    // These field names drive every rule below. A rule is added only when its
                    // column exists, so a table without a column skips that check instead of
                    // failing on an unknown column name.
                    string[] FieldNames = Database.GetAllFieldNames("wpnps", "");

                    // Create the lists that describe the rules we are looking for in the table
                    List<string> RequiredRules = new List<string>();
                    // Required rules are stored by name only, because they are read through the
                    // reader's string indexer; the point of reading them is to find values the
                    // provider cannot convert.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredIdentifiers) && FieldNames.Contains("id"))
                        RequiredRules.Add("id");

                    // Date and invalid-value rules pair a reader ordinal with the column name. The
                    // query at 54 selects recno before *, which shifts every table field one
                    // ordinal to the right, hence the +1. For example, a field at position 2 in
                    // FieldNames is read at ordinal 3.
                    List<KeyValuePair<int, string>> ValidDateRules = new List<KeyValuePair<int, string>>();
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && FieldNames.Contains("datecreated"))
                        ValidDateRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && FieldNames.Contains("datemodified"))
                        ValidDateRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                    // This list is built whether or not CheckInvalidValues is enabled; that rule
                    // is tested again per row inside each switch case, so the list only decides
                    // which columns are examined.
                    List<KeyValuePair<int, string>> InvalidRules = new List<KeyValuePair<int, string>>();
                    if (FieldNames.Contains("id"))
                        InvalidRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                    if (FieldNames.Contains("datecreated"))
                        InvalidRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (FieldNames.Contains("datemodified"))
                        InvalidRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (FieldNames.Contains("state"))
                        InvalidRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                    if (FieldNames.Contains("wpo_code"))
                        InvalidRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wpo_code") + 1, "wpo_code"));
                    if (FieldNames.Contains("wpo_desc"))
                        InvalidRules.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wpo_desc") + 1, "wpo_desc"));


                    // The scan is skipped only when no rule applies at all, for example when the
                    // table has none of the listed columns.
                    if (RequiredRules.Count > 0 || ValidDateRules.Count > 0 || InvalidRules.Count > 0)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                        // The timing key must match the LogEndTime key at 194 exactly so the start
                        // and end are recorded as one interval.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wpnps,Summary,Invalid values");
                        // recno must stay the first selected column, because the ordinals in
                        // ValidDateRules and InvalidRules are computed on that basis. A null
                        // reader skips the scan, but the end time is still logged.
                        OleDbDataReader TableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpnps", "wpnps", "");
                        if (TableReader != null)
                        {
                            // RecordIndex is advanced inside the required-rules loop, so it counts
                            // required-field reads, not rows. With only "id" required, 100000
                            // reads equal 100000 rows, and then a batch progress message is logged
                            // and the counter resets. firstError is true until the first error or
                            // warning in the value checks is logged.
                            int RecordIndex = 0;
                            bool firstError = true;
                            int batchCount = 0;
                            string fieldValue = string.Empty;
                            // Cancellation is tested before each Read, so a cancel takes effect
                            // between rows, and the reader is still closed afterwards.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && TableReader.Read())
                            {
                                // Get a list of any fields that cause errors when we try to retreive the value
                                List<string> fieldsWithError = new List<string>();

                                // Do check on required values
                                foreach (string rule in RequiredRules)
                                {
                                    try
                                    {
                                        // The value itself is discarded; the read is done only to
                                        // see whether the provider can return it.
                                        fieldValue = TableReader[rule].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // The message prefix is matched to give a clearer
                                        // explanation of a decimal overflow. Any other
                                        // InvalidOperationException is reported with the
                                        // provider's own message. Both cases identify the row by
                                        // wpo_code.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Cannot read value from 'wpnps." + rule + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wpo_code", "Pen. Pay Source Code", firstError);
                                        else
                                            HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Cannot read value from 'wpnps." + rule + "'. Reason: " + ex.Message + ".", "wpo_code", "Pen. Pay Source Code", firstError);

                                        // The column is remembered for this row so that the
                                        // invalid-value switch below does not read the same
                                        // unreadable value again.
                                        fieldsWithError.Add(rule);
                                        firstError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Cannot read value from 'wpnps." + rule + "'. Reason: " + ex.Message + ".", "wpo_code", "Pen. Pay Source Code", firstError);
                                        firstError = false;
                                    }

                                    RecordIndex++;
                                    if (RecordIndex == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                        RecordIndex = 0;
                                    }
                                }

                                // Do check for probable dates with incorrect year
                                foreach (KeyValuePair<int, string> rule in ValidDateRules)
                                {
                                    // Only non-null dates with a year before 1899 are examined.
                                    // For example, 15/03/1700 falls before 1753 and is logged as
                                    // an error, while 01/01/1850 is logged as a warning; 1899 and
                                    // later pass. These findings always pass true as the flag and
                                    // identify the row by id rather than wpo_code.
                                    if (!TableReader.IsDBNull(rule.Key) && TableReader.GetDateTime(rule.Key).Year < 1899)
                                    {
                                        DateTime s = TableReader.GetDateTime(rule.Key);
                                        if (s.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Invalid date '" + s.ToString("dd/MM/yyyy") + "' in field '" + rule.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Suspect date '" + s.ToString("dd/MM/yyyy") + "' in field '" + rule.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                // Do check on other invalid values
                                bool conditionalErrors = (FieldNames.Contains("state") && TableReader["state"].ToString() == "2");
                                // When the row's state column reads as "2" (the flag computed just
                                // above), each empty-value finding in this row is logged as a
                                // warning instead of an error.
                                foreach (KeyValuePair<int, string> rule in InvalidRules)
                                {
                                    // Columns that already failed to read in the required-value
                                    // check are skipped here, so the error is not reported twice
                                    // for this row.
                                    if (!fieldsWithError.Contains(rule.Value))
                                    {
                                        switch (rule.Value)
                                        {
                                            case "id":
                                                // An id counts as empty when it is null, or when it
                                                // is zero outside a pre-migration check. During
                                                // pre-migration a zero id is accepted, but a null id
                                                // is still reported.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues)
                                                    && (TableReader.IsDBNull(rule.Key) || (TableReader.GetDecimalSafe(rule.Key) == 0 && !IsPreMigrationHealthCheck)))
                                                {
                                                    if (conditionalErrors)
                                                        HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Field 'wpnps.id' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Field 'wpnps.id' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    firstError = false;
                                                }
                                                break;
                                            case "datecreated":
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. The datemodified case below
                                                // applies the same test.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues)
                                                    && (TableReader.IsDBNull(rule.Key) || TableReader.GetDateTime(rule.Key) == VariantBlankDate))
                                                {
                                                    if (conditionalErrors)
                                                        HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Field 'wpnps.datecreated' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Field 'wpnps.datecreated' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    firstError = false;
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues)
                                                    && (TableReader.IsDBNull(rule.Key) || TableReader.GetDateTime(rule.Key) == VariantBlankDate))
                                                {
                                                    if (conditionalErrors)
                                                        HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Field 'wpnps.datemodified' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Field 'wpnps.datemodified' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    firstError = false;
                                                }
                                                break;
                                            case "state":
                                                // A state counts as empty when it is null or 0. A
                                                // state of 2 is not empty, but it downgrades the
                                                // other findings for the row to warnings.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues)
                                                    && (TableReader.IsDBNull(rule.Key) || TableReader.GetInt16Safe(rule.Key) == 0))
                                                {
                                                    if (conditionalErrors)
                                                        HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Field 'wpnps.state' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Field 'wpnps.state' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    firstError = false;
                                                }
                                                break;
                                            case "wpo_code":
                                                // Code and description count as empty when they are
                                                // null or GetStringSafe returns an empty string.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues)
                                                    && (TableReader.IsDBNull(rule.Key) || TableReader.GetStringSafe(rule.Key) == ""))
                                                {
                                                    if (conditionalErrors)
                                                        HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Field 'wpnps.wpo_code' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Field 'wpnps.wpo_code' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    firstError = false;
                                                }
                                                break;
                                            case "wpo_desc":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues)
                                                    && (TableReader.IsDBNull(rule.Key) || TableReader.GetStringSafe(rule.Key) == ""))
                                                {
                                                    if (conditionalErrors)
                                                        HealthCheckerFeedback.LogTableWarning("wpnps", TableReader, "Field 'wpnps.wpo_desc' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Field 'wpnps.wpo_desc' value is empty but should have a value", "wpo_code", "Pen. Pay Source Code", firstError);
                                                    firstError = false;
                                                }
                                                break;
                                        }

                                    }
                                }

                            }
                            // The reader is closed before the duplicate queries open their own
                            // readers.
                            TableReader.Close();
                            TableReader = null;
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wpnps,Summary,Invalid values");
                    }

                    // The duplicate checks have their own rule switch and run even when the value
                    // scan was skipped. Each query returns one row per repeated value, so one
                    // error is logged per duplicated value, not per duplicate record.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wpnps,Summary,Duplicates");

                        // Code Check
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("wpo_code"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only values that occur more than once come back, together with their
                            // count.
                            OleDbDataReader TableReader = Database.GetDataReader("SELECT wpo_code, count(*) FROM wpnps GROUP BY wpo_code HAVING count(*) > 1", "wpnps", "");
                            if (TableReader != null)
                            {
                                int count = 0;
                                while (TableReader.Read())
                                {
                                    // count == 0 is passed as the flag. It is true for the first
                                    // reported value and again each time count wraps at 100000, so
                                    // results 1, 100001, 200001 and so on pass true.
                                    HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Duplicate values '" + TableReader.GetExpression("wpo_code") + "' found in 'wpo_code'. This should be unique.", "wpo_code", "Pen. Pay Source Code", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                TableReader.Close();
                                TableReader = null;
                            }
                        }

                        // ID Check
                        if (!HealthCheckerFeedback.Result.ProcessCancelled
                            && !IsPreMigrationHealthCheck
                            && FieldNames.Contains("id"))
                        {
                            // The id duplicate check is reached only outside a pre-migration
                            // check, which matches the zero-id tolerance above. It logs the same
                            // phase message as the code check.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader TableReader = Database.GetDataReader("SELECT id, count(*) FROM wpnps GROUP BY id HAVING count(*) > 1", "wpnps", "");
                            if (TableReader != null)
                            {
                                int count = 0;
                                while (TableReader.Read())
                                {
                                    // Duplicate ids are reported against the id column, labelled
                                    // "Unique ID", not against wpo_code.
                                    HealthCheckerFeedback.LogTableError("wpnps", TableReader, "Duplicate values '" + TableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                TableReader.Close();
                                TableReader = null;
                            }
                        }
                        // The end time is logged even when cancellation stopped one of the
                        // duplicate queries, so the timing interval is always closed.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wpnps,Summary,Duplicates");

                    }

                }
                // Closes the phase opened at 19. It runs whether or not the table existed.
                HealthCheckerFeedback.LogPhaseEnd();
            }
        }

    }
}
