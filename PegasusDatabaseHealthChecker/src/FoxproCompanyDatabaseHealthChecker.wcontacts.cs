/*
 * Checks the wcontacts table of a FoxPro company database and reports each problem it finds
 * through HealthCheckerFeedback as a table error or warning. ValidateTable_wcontacts first works
 * out which known columns exist, then reads the table once, row by row, to test field readability,
 * very old dates, empty key fields and email formats. It then runs grouped queries for repeated
 * wcn_ref and id values, and a left outer join against wname for references with no parent. Each
 * stage runs only when its rule type is enabled through DoCheckRule, and the cancellation flag is
 * checked before each query stage and before each row of the main scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wcontacts check in a fixed order: the row scan, then duplicates, then
        /// orphans. All of them sit between LogPhaseStart and LogPhaseEnd, so the phase is opened
        /// and closed even when the table is absent.
        /// </summary>
        void ValidateTable_wcontacts()
        {      
            // This is paired with the LogPhaseEnd call at the end of the method, which sits
            // outside the table-exists test, so a missing table still gives an empty but closed
            // phase.
            HealthCheckerFeedback.LogPhaseStart("Table wcontacts", "wcontacts", "Employee Contacts");

            // When the table is absent, every check is skipped without any message from this
            // method.
            if (Database.DoesTableExist("wcontacts"))
            {
                //Create List<String>
                var aTableFieldNames = Database.GetAllFieldNames("wcontacts", "");
                // Fields listed here are only read, to make an unreadable value throw. Only id can
                // be added, and only when the FieldOverflow rule is enabled.
                var aEmptyValueFieldName = new List<string>();
                // Because the overflow check needs an id column, a table without id skips it even
                // when the rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldOverflow) && aTableFieldNames.Contains("id")) aEmptyValueFieldName.Add("id");
                // Each entry pairs a reader ordinal with a field name. The +1 allows for the recno
                // column that the scan query puts before all table columns. If GetArrayIndex gives
                // a zero-based position in table order, datecreated at position 2 is read at
                // ordinal 3.
                var aInvalidDateFieldName = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && aTableFieldNames.Contains("datecreated")) aInvalidDateFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && aTableFieldNames.Contains("datemodified")) aInvalidDateFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && aTableFieldNames.Contains("wcn_cnfdte")) aInvalidDateFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("wcn_cnfdte") + 1, "wcn_cnfdte"));
                // System fields are collected whether or not any rule is enabled, because each
                // switch case below tests its own rule type. So the scan can read every row and
                // still report nothing.
                var aSystemFieldName = new List<KeyValuePair<int, string>>();
                if (aTableFieldNames.Contains("id")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (aTableFieldNames.Contains("datecreated")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (aTableFieldNames.Contains("datemodified")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (aTableFieldNames.Contains("state")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("state") + 1, "state"));
                if (aTableFieldNames.Contains("wcn_ref")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("wcn_ref") + 1, "wcn_ref"));
                if (aTableFieldNames.Contains("wcn_ework")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("wcn_ework") + 1, "wcn_ework"));
                if (aTableFieldNames.Contains("wcn_ehome")) aSystemFieldName.Add(new KeyValuePair<int, string>(aTableFieldNames.GetArrayIndex("wcn_ehome") + 1, "wcn_ehome"));

                //If any of the List<String> contain values
                if ((aEmptyValueFieldName.Count > 0) || (aInvalidDateFieldName.Count > 0) || (aSystemFieldName.Count > 0))
                {
                    //Write out some feedback
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key given here must match the one passed to LogEndTime after the
                    // scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcontacts,Summary,Invalid values");

                    // RecNo() is selected first so that every table column moves up one ordinal;
                    // the +1 offsets in the lists above rely on this. LogTableError and
                    // LogTableWarning receive the reader itself, so they can read the current row.
                    var aDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wcontacts", "wcontacts", "");
                    // A null reader skips the scan without a message, but the end time is still
                    // logged below.
                    if (aDataReader != null)
                    {
                        // aRowCount and aBatch only drive the progress messages. aFieldValue holds
                        // the value that was read, which is not used afterwards.
                        var aRowCount = 0;
                        // This stays true until the first issue of the scan is logged, and is then
                        // cleared by every branch that passes it to the logger. The date checks
                        // pass true of their own accord.
                        bool aFirstRow = true;
                        var aBatch = 0;
                        var aFieldValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still reaches Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && aDataReader.Read())
                        {
                            // This is rebuilt for each row. It names fields whose value could not
                            // be read in this row, so the system-field checks below don't report
                            // the same field again.
                            var aFieldsWithConversionErrors = new List<string>();

                            foreach (var aFieldName in aEmptyValueFieldName)
                            {
                                // The read is only there to trigger a provider exception; the
                                // value is not checked.
                                try
                                {
                                    //VERY bizarre - it looks like sometimes the framework wont read these values - the field is set to null or is the wrong data type
                                    //So attempt to read the value from the reader to force an exception to be thrown which we catch and log
                                    aFieldValue = aDataReader[aFieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider message for a Decimal that cannot be read is
                                    // matched by its start and given friendlier wording. Any other
                                    // InvalidOperationException has its message passed through as
                                    // it is.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Cannot read value from 'wcontacts." + aFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wcn_ref", "Employee Reference", aFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Cannot read value from 'wcontacts." + aFieldName + "'. Reason: " + e.Message + ".", "wcn_ref", "Employee Reference", aFirstRow);
 
                                    // Only InvalidOperationException marks the field as already
                                    // reported. A failure caught by the general handler below
                                    // still lets the id empty-value check run on that row.
                                    aFieldsWithConversionErrors.Add(aFieldName);
                                    aFirstRow = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other exception is logged with its message. The field is
                                    // not added to aFieldsWithConversionErrors, so later checks on
                                    // the same row may read it again.
                                    HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Cannot read value from 'wcontacts." + aFieldName + "'. Reason: " + e.Message + ".", "wcn_ref", "Employee Reference", aFirstRow);
                                    aFirstRow = false;
                                }

                                // Update feedback periodically
                                aRowCount++;
                                // The counter moves on inside the loop over aEmptyValueFieldName,
                                // so it counts one per row only while id is in that list. With
                                // FieldOverflow off, no batch messages are ever written.
                                if (aRowCount == 100000)
                                {
                                    // Batches are numbered from 1, so row 100,000 gives "batch 1"
                                    // and row 200,000 gives "batch 2".
                                    aBatch = aBatch + 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", aBatch));
                                    aRowCount = 0;
                                }
                            }

                            //Check for invalid dates
                            foreach (var aDateFieldName in aInvalidDateFieldName)
                            {
                                // Null dates are skipped here; whether an empty date is required
                                // is decided by the system-field checks.
                                if (!aDataReader.IsDBNull(aDateFieldName.Key))
                                {
                                    // Dates from 1899 onward pass. The value is read again below
                                    // only for dates before that year.
                                    if (aDataReader.GetDateTime(aDateFieldName.Key).Year < 1899)
                                    {
                                        // 1752-06-01 is logged as an error, 1850-03-10 as a
                                        // warning, and 1899-01-01 is not reported.
                                        var aDateValue = aDataReader.GetDateTime(aDateFieldName.Key);
                                        // Dates before 1753 are errors, and dates from 1753 to
                                        // 1898 are only warnings. These date issues are keyed by
                                        // id, not by wcn_ref as the other checks are.
                                        if (aDateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Invalid date '" + aDateValue.ToString("dd/MM/yyyy") + "' in field '" + aDateFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Suspect date '" + aDateValue.ToString("dd/MM/yyyy") + "' in field '" + aDateFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Retrieve the status
                            var aHistoricalRecord = (aTableFieldNames.Contains("state") && (aDataReader["state"].ToString() == "2"));

                            // Loop through System Fields
                            foreach (var aSystemField in aSystemFieldName)
                            {
                                // If feedback isn't already provided by other rules
                                if (!aFieldsWithConversionErrors.Contains(aSystemField.Value))
                                {
                                    // Each case reads the field by its shifted ordinal. A field
                                    // whose rule type is disabled is passed over without being
                                    // read.
                                    switch (aSystemField.Value)
                                    {
                                        // When state is "2", the row is taken as historical, and
                                        // an empty id, datecreated, datemodified, state or wcn_ref
                                        // is logged as a warning instead of an error.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check.
                                                if (aDataReader.IsDBNull(aSystemField.Key) || (aDataReader.GetDecimalSafe(aSystemField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (aHistoricalRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    aFirstRow = false;
                                                }
                                            }
                                            break;
                                        // A date counts as empty when it is null or equal to
                                        // VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // The comparison only works if GetDateTime returns
                                                // the same value that the provider gives for a blank
                                                // date.
                                                if (aDataReader.IsDBNull(aSystemField.Key) || (aDataReader.GetDateTime(aSystemField.Key) == VariantBlankDate))
                                                {
                                                    if (aHistoricalRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    aFirstRow = false;
                                                }
                                            }
                                            break;
                                        // This uses the same empty test and the same severity as
                                        // datecreated.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                if (aDataReader.IsDBNull(aSystemField.Key) || (aDataReader.GetDateTime(aSystemField.Key) == VariantBlankDate))
                                                {
                                                    if (aHistoricalRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    aFirstRow = false;
                                                }
                                            }
                                            break;
                                        // A state of 0 or null is treated as empty. A historical
                                        // row has state "2", so it is never empty by this test,
                                        // and the historical path is not reached here.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // GetInt16Safe is used here, while the historical
                                                // test above compares the string form of the same
                                                // column with "2".
                                                if (aDataReader.IsDBNull(aSystemField.Key) || (aDataReader.GetInt16Safe(aSystemField.Key) == 0))
                                                {
                                                    if (aHistoricalRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    aFirstRow = false;
                                                }
                                            }
                                            break;
                                        // Only a null or exactly "" value counts as empty here.
                                        // Any padding the provider returns in a FoxPro character
                                        // field decides whether a blank reference is caught.
                                        case "wcn_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A blank wcn_ref is also left out of the orphan
                                                // query further down, so this check is the only one
                                                // that flags it.
                                                if (aDataReader.IsDBNull(aSystemField.Key) || (aDataReader.GetStringSafe(aSystemField.Key) == ""))
                                                {
                                                    if (aHistoricalRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value is empty but should have a value", "wcn_ref", "Employee Reference", aFirstRow);
                                                    aFirstRow = false;
                                                }
                                            }
                                            break;
                                        // The email checks are only warnings, and they fall under
                                        // InvalidValue, not EmptyValue. A missing email is
                                        // allowed.
                                        case "wcn_ework":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue))
                                            {
                                                if (!aDataReader.IsDBNull(aSystemField.Key))
                                                {
                                                    var aWorkEmail = aDataReader.GetStringSafe(aSystemField.Key);
                                                    if (!string.IsNullOrEmpty(aWorkEmail) && !Regex.IsMatch(aWorkEmail, @"^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}$"))
                                                    {
                                                        // The bad value is written into the message so it
                                                        // can be found without a second lookup.
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value '" + aWorkEmail + "' does not match the expected pattern for this field", "wcn_ref", "Employee Reference", aFirstRow);
                                                        aFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The home email is checked with the same pattern and the
                                        // same warning as the work email.
                                        case "wcn_ehome":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue))
                                            {
                                                if (!aDataReader.IsDBNull(aSystemField.Key))
                                                {
                                                    var aHomeEmail = aDataReader.GetStringSafe(aSystemField.Key);
                                                    if (!string.IsNullOrEmpty(aHomeEmail) && !Regex.IsMatch(aHomeEmail, @"^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wcontacts", aDataReader, "Field 'wcontacts." + aSystemField.Value + "' value '" + aHomeEmail + "' does not match the expected pattern for this field", "wcn_ref", "Employee Reference", aFirstRow);
                                                        aFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed here whether the loop ended at the last row or
                        // because of cancellation.
                        aDataReader.Close();
                        aDataReader = null;
                    }

                    // This matches the LogStartTime call above and is logged even if the reader
                    // could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,Summary,Invalid values");
                }

                //Check for duplicates - only if rule is enabled
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicate stage logs its start and end times even when both queries are
                    // skipped because of cancellation or missing columns.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcontacts,Summary,Duplicates");

                    // The database groups the rows, so each repeated wcn_ref value gives one
                    // error, not one per row. For example, three rows sharing one reference give a
                    // single message.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aTableFieldNames.Contains("wcn_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Rows with a blank wcn_ref are grouped too, so several blank references
                        // show up here as one duplicate value.
                        var aDataReader = Database.GetDataReader("SELECT wcn_ref, count(*) FROM wcontacts GROUP BY wcn_ref HAVING count(*) > 1", "wcontacts", "");
                        if (aDataReader != null)
                        {
                            var aRowCount = 0;

                            // Cancellation is not checked inside this loop, so once started, all
                            // duplicate groups are logged.
                            while (aDataReader.Read())
                            {
                                // The last argument is true for the first group. Because the
                                // counter resets at 100,000, it is also true for the 100,001st
                                // group and so on.
                                HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Duplicate values '" + aDataReader.GetExpression("wcn_ref") + "' found in 'wcn_ref'. This should be unique.", "wcn_ref", "Employee Reference", (aRowCount == 0));
                                aRowCount++;
                                if (aRowCount == 100000)
                                    aRowCount = 0;
                            }

                            aDataReader.Close();
                            aDataReader = null;
                        }
                    }

                    // The id duplicate check is skipped in a pre-migration check, which fits with
                    // a zero id not counting as empty there.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aTableFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each repeated id value gives one error, keyed by id, not by the employee
                        // reference.
                        var aDataReader = Database.GetDataReader("SELECT id, count(*) FROM wcontacts GROUP BY id HAVING count(*) > 1", "wcontacts", "");
                        if (aDataReader != null)
                        {
                            var aRowCount = 0;

                            while (aDataReader.Read())
                            {
                                // The first-row flag works as in the wcn_ref duplicate loop above.
                                HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Duplicate values '" + aDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (aRowCount == 0));
                                aRowCount++;
                                if (aRowCount == 100000)
                                    aRowCount = 0;
                            }

                            aDataReader.Close();
                            aDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,Summary,Duplicates");
                }

                //Check for invalid links - only if rule is enabled
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // The orphan stage needs wcn_ref in wcontacts. Without it, neither this
                    // stage's start nor its end time is logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aTableFieldNames.Contains("wcn_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wcontacts,wname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are fetched so the join is only run when
                        // wname has wn_ref.
                        var aParentFieldNames = Database.GetAllFieldNames("wname", "wcontacts");
                        if (aParentFieldNames.Contains("wn_ref"))
                        {
                            // The left outer join leaves parent.wn_ref null for each child with no
                            // match, and blank references are excluded. A wcontacts row whose
                            // wcn_ref is not found in wname is reported once per row, so two such
                            // rows give two errors. The == and != operators are FoxPro syntax, and
                            // the query relies on them.
                            var aDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wcontacts child LEFT OUTER JOIN wname parent on child.wcn_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wcn_ref != \"\") ", "wcontacts", "");
                            if (aDataReader != null)
                            {
                                var aRowCount = 0;

                                while (aDataReader.Read())
                                {
                                    // The key is formatted with ToKeyDisplayText, where the
                                    // duplicate messages use GetExpression.
                                    HealthCheckerFeedback.LogTableError("wcontacts", aDataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + aDataReader["wcn_ref"].ToKeyDisplayText() + "'", "wcn_ref", "Employee Reference", (aRowCount == 0));
                                    aRowCount++;
                                    if (aRowCount == 100000)
                                        aRowCount = 0;
                                }

                                aDataReader.Close();
                                aDataReader = null;
                            }
                        }

                        // This matches the LogStartTime call at the top of this block. Both are
                        // skipped together when cancellation or a missing wcn_ref stops the orphan
                        // check.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,wname,Orphans");
                    }

                    // This runs whenever the OrphanedRecords rule is on, even when the block above
                    // was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,Orphans");
                }
            }

            // This closes the phase opened at the start of the method and runs on every path,
            // including a missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
