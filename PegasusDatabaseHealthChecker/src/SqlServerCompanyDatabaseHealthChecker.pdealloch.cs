/*
 * Scans the pdealloch table for bad data and reports each finding as a table error or warning
 * through HealthCheckerFeedback. Which checks run depends on DoCheckRule and on which columns
 * exist in the table. A single full-table pass checks unreadable values, very old dates, empty
 * required fields and numeric ranges. Separate queries then find duplicate ids and rows whose
 * pf_account has no match in pname. Each stage stops reading when the shared ProcessCancelled flag
 * is set and closes its reader afterwards, and start and end timings are logged with matching keys
 * around each stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.Settings;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Properties


        #endregion

        #region Variables


        #endregion

        #region Methods

        #region Specific To Tables

        /// <summary>
        /// Runs every pdealloch check in a fixed order: invalid values, then duplicates, then
        /// referential integrity. The phase is opened and closed even when the table does not
        /// exist, so the feedback log always gets a matching start and end.
        /// </summary>
        private void ValidateTable_pdealloch()
        {
            // Opens the feedback phase that the LogPhaseEnd call at the end of the method closes,
            // whatever path the method takes.
            HealthCheckerFeedback.LogPhaseStart("Table pdealloch", "pdealloch", "Rectfd Allocations");

            // When the table is missing, no checks run and the method goes straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("pdealloch"))
            {
            // Column names are fetched once and reused for every presence test below. Their
            // positions are also used as column ordinals into the SELECT * reader, so the two
            // column orders must agree.
            string[] fieldMetaData = Database.GetAllFieldNames("pdealloch", "");

            // These columns are read by name for each row so that values too large to read are
            // caught first. A field added here is tried on every row and then skipped by the later
            // checks for any row where reading it failed.
            List<string> RequiredFields = new List<string>();
            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && fieldMetaData.Contains("id")) RequiredFields.Add("id");
            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && fieldMetaData.Contains("pf_payflag")) RequiredFields.Add("pf_payflag");
            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && fieldMetaData.Contains("pf_pnbal1")) RequiredFields.Add("pf_pnbal1");
            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && fieldMetaData.Contains("pf_pnbal2")) RequiredFields.Add("pf_pnbal2");

            // Each entry pairs a column ordinal with its name. The ordinal drives the reader calls
            // and the name is used only in messages.
            List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
            if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroDates) && fieldMetaData.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("datecreated"), "datecreated"));
            if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroDates) && fieldMetaData.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("datemodified"), "datemodified"));
            if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroDates) && fieldMetaData.Contains("pf_aldate")) DateFields.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("pf_aldate"), "pf_aldate"));
            if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroDates) && fieldMetaData.Contains("sq_crdate")) DateFields.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("sq_crdate"), "sq_crdate"));

                // Unlike the two lists above, this one is filled whether or not any rule is
                // enabled. Each per-field check in the switch below tests its own rule.
                List<KeyValuePair<int, string>> FieldsToRetrieve = new List<KeyValuePair<int, string>>();
                if (fieldMetaData.Contains("id")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("id"), "id"));
                if (fieldMetaData.Contains("datecreated")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldMetaData.Contains("datemodified")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldMetaData.Contains("state")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("state"), "state"));
                if (fieldMetaData.Contains("pf_payflag")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("pf_payflag"), "pf_payflag"));
                if (fieldMetaData.Contains("pf_pnbal1")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("pf_pnbal1"), "pf_pnbal1"));
                if (fieldMetaData.Contains("pf_pnbal2")) FieldsToRetrieve.Add(new KeyValuePair<int, string>(fieldMetaData.GetArrayIndex("pf_pnbal2"), "pf_pnbal2"));

                // Because FieldsToRetrieve does not depend on rules, this scan runs whenever any
                // of the listed columns exist, even if every related rule is off.
                if (RequiredFields.Count > 0 || DateFields.Count > 0 || FieldsToRetrieve.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloch,Summary,Invalid values");

                    // Reads the whole table in one pass. Every row-level check below shares this
                    // reader, so the table is scanned only once.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [pdealloch]", "pdealloch", "");

                    // A null reader skips the row scan, but the end time below is still logged so
                    // it pairs with the start time.
                    if (!(reader is null))
                    {
                        // i counts field reads, not rows, and batch counts completed blocks of
                        // 100,000 reads for progress messages. isFirstRow is passed to each log
                        // call and cleared after the first logged problem. value only receives the
                        // read attempt and is not used afterwards.
                        int i = 0;
                        bool isFirstRow = true;
                        int batch = 0;
                        string value = String.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops after
                        // the current row and still reaches the reader close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects the names of fields that failed with
                            // InvalidOperationException on this row, so the range checks skip them
                            // for this row only.
                            List<string> OverflowErrors = new List<string>();

                            foreach (var field in RequiredFields)
                            {
                                try
                                {
                                    // The read is done only to find out whether the value can be
                                    // read at all. Reading by name makes the reader convert the
                                    // stored value, which is where an oversized decimal fails.
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix tells a decimal-conversion failure apart
                                    // from other InvalidOperationExceptions, so only that case
                                    // gets the explanation about a value too large for the field.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Cannot read value from 'pdealloch." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", isFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Cannot read value from 'pdealloch." + field + "'. Reason: " + ex.Message + ".", "id", "ID", isFirstRow);

                                    // Only InvalidOperationException adds the field here. A field
                                    // that failed with any other exception is not added, so the
                                    // checks in the switch still run on it.
                                    OverflowErrors.Add(field);

                                    isFirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other read failures are logged with the exception text, but
                                    // the row still goes on to the date and field checks.
                                    HealthCheckerFeedback.LogTableError("pdealloch", reader, "Cannot read value from 'pdealloch." + field + "'. Reason: " + ex.Message + ".", "id", "ID", isFirstRow);

                                    isFirstRow = false;
                                }

                                // The counter increases once per required field per row. With all
                                // four required fields present, a batch message appears every
                                // 25,000 rows.
                                i++;

                                // Resetting to zero makes the batch message appear every 100,000
                                // reads instead of only once.
                                if (i == 100000)
                                {
                                    batch++;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));

                                    i = 0;
                                }
                            }

                            foreach (var field in DateFields)
                            {
                                // Null dates are skipped. Only years before 1899 are examined, so
                                // a date in 1900 passes silently.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime value2 = reader.GetDateTime(field.Key);
                                    // Example: a year of 1700 is an error because it is before
                                    // 1753, while a year of 1850 is only a warning. These calls
                                    // always pass true as the first-row flag and do not clear
                                    // isFirstRow.
                                    if (value2.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Invalid date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, "Suspect date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as archived only when a state column exists and its
                            // text is exactly "2". For archived rows, the empty-field checks below
                            // log warnings instead of errors.
                            bool isArchived = fieldMetaData.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> field in FieldsToRetrieve)
                            {
                                // Skips any field whose value could not be read on this row, so
                                // the typed reads below are not attempted on a value already known
                                // to fail.
                                if (!OverflowErrors.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyRequired))
                                            {
                                                // A null id and an id of 0 are both treated as
                                                // empty.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt32Safe(field.Key) == 0)
                                                {
                                                    if (isArchived)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, "Field 'pdealloch.id' value is empty but should have a value", "id", "ID", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Field 'pdealloch.id' value is empty but should have a value", "id", "ID", isFirstRow);

                                                    isFirstRow = false;
                                                }
                                            };
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyRequired))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // empty, just like a null.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isArchived)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, "Field 'pdealloch.datecreated' value is empty but should have a value", "id", "ID", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Field 'pdealloch.datecreated' value is empty but should have a value", "id", "ID", isFirstRow);

                                                    isFirstRow = false;
                                                }
                                            };
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyRequired))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isArchived)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, "Field 'pdealloch.datemodified' value is empty but should have a value", "id", "ID", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Field 'pdealloch.datemodified' value is empty but should have a value", "id", "ID", isFirstRow);

                                                    isFirstRow = false;
                                                }
                                            };
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyRequired))
                                            {
                                                // A state of 0 counts as empty. An archived row has
                                                // state "2", so for it this branch is reached only
                                                // on a null.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isArchived)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, "Field 'pdealloch.state' value is empty but should have a value", "id", "ID", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, "Field 'pdealloch.state' value is empty but should have a value", "id", "ID", isFirstRow);

                                                    isFirstRow = false;
                                                }
                                            };
                                            break;
                                        case "pf_payflag":
                                            // pf_payflag out-of-range values are logged as errors.
                                            // The balance fields below get warnings for the same
                                            // kind of finding.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value2 = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9999;
                                                    // A zero value is never reported. The comparison
                                                    // itself is done by FieldValueIsLess on the column,
                                                    // while value2 only feeds the zero test and the
                                                    // message text. For example, -10000 is reported
                                                    // because it is below -9999.
                                                    if (value2 != Decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, string.Format("Field 'pdealloch.pf_payflag' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", value2), "id", "ID", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value2 = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99999;
                                                    // Example: 100000 is reported because it exceeds
                                                    // 99999, while 99999 itself passes.
                                                    if (value2 != Decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloch", reader, string.Format("Field 'pdealloch.pf_payflag' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", value2), "id", "ID", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Both balance fields use the same bounds. The maximum,
                                        // 9999999999999, has one more digit than the magnitude of
                                        // the minimum, -999999999999.
                                        case "pf_pnbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value2 = reader.GetDecimalSafe(field.Key);
                                                    // Example: -1000000000000 is below this bound and is
                                                    // logged as a warning. A zero balance is never
                                                    // checked.
                                                    decimal minValue = -999999999999;
                                                    if (value2 != Decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, string.Format("Field 'pdealloch.pf_pnbal1' value '{0}' is less than the expected minimum value '-999999999999' for this field", value2), "id", "ID", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value2 = reader.GetDecimalSafe(field.Key);
                                                    // Example: 10000000000000 exceeds this bound and is
                                                    // logged as a warning.
                                                    decimal maxValue = 9999999999999;
                                                    if (value2 != Decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, string.Format("Field 'pdealloch.pf_pnbal1' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value2), "id", "ID", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pf_pnbal2 is checked with exactly the same bounds and
                                        // severities as pf_pnbal1.
                                        case "pf_pnbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value2 = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999999;
                                                    if (value2 != Decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, string.Format("Field 'pdealloch.pf_pnbal2' value '{0}' is less than the expected minimum value '-999999999999' for this field", value2), "id", "ID", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal value2 = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (value2 != Decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloch", reader, string.Format("Field 'pdealloch.pf_pnbal2' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value2), "id", "ID", isFirstRow);
                                                        isFirstRow = false;
                                                    }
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

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,Summary,Invalid values");
                }
                
                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateValues))
                {
                    // The duplicate timing is logged even when the check itself is skipped because
                    // of cancellation or a missing id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloch,Summary,Duplicates");

                    // Without an id column there is nothing to group on, so no query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldMetaData.Contains("id"))
                    {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                    // The query returns one row per id value that occurs more than once, so each
                    // duplicated id is reported once however many copies exist.
                    SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [pdealloch] GROUP BY [id] HAVING count(*) > 1", "pdealloch", "");

                    if (!(reader is null))
                    {
                        int i = 0;
                        
                        while (reader.Read())
                        {
                            // i == 0 marks the first reported duplicate as the first row for the
                            // log.
                            HealthCheckerFeedback.LogTableError("pdealloch", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", i == 0);
                            i++;

                            // Wrapping the counter at 100,000 makes the first-row flag true again
                            // on every 100,000th duplicate.
                            if (i == 100000) i = 0;
                        }

                        reader.Close();
                        reader = null;
                    }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,Summary,Duplicates");
                }

                // Referential Integrity
                if (DoCheckRule(HealthCheckerRuleTypes.CheckReferentialIntegrity))
                {
                    // Runs only when the child table has the foreign-key column pf_account and the
                    // run has not been cancelled.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldMetaData.Contains("pf_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloch,pname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's column names are fetched so the join is attempted
                        // only when pname has pn_account.
                        string[] fields_pname = Database.GetAllFieldNames("pname", "pdealloch");

                        // pname.pn_account
                        if (fields_pname.Contains("pn_account"))
                        {
                            // The LEFT OUTER JOIN leaves the parent key null when no pname row
                            // matches. Rows with an empty pf_account are excluded, so a blank
                            // account is not reported as an orphan.
                            var reader = Database.GetDataReader("SELECT child.* FROM [pdealloch] child LEFT OUTER JOIN [pname] parent on child.[pf_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[pf_account] <> '') ", "pdealloch", "");

                            if (!(reader is null))
                            {
                                int i = 0;

                                while (reader.Read())
                                {
                                    // One error is logged for each orphaned child row, not for
                                    // each distinct missing key, so several rows sharing a missing
                                    // account are each reported.
                                    HealthCheckerFeedback.LogTableError("pdealloch", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["pf_account"].ToKeyDisplayText() + "'", "id", "ID", (i == 0));

                                    i++;
                                    // Same 100,000 wrap as the duplicate check, which resets the
                                    // first-row flag passed to the log.
                                    if (i == 100000) i = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        // Closes the pname orphan timing opened above. It is reached even when
                        // pname lacks pn_account and no query runs.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,pname,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,Orphans");
                }
            }

            // Closes the phase opened at the start of the method, on every path including a
            // missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
