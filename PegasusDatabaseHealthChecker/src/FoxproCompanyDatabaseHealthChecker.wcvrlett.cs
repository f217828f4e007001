/*
 * Checks the wcvrlett table of a FoxPro company database for bad data and reports each finding
 * through HealthCheckerFeedback as an error or a warning. When the table exists, the enabled rule
 * types and the table's column names decide which columns to test. Every row is then read once to
 * check that legacy columns can be read, dates are not very old, mandatory values are present and
 * code columns hold known codes. Afterwards a grouped query finds repeated id values and a left
 * outer join against wname finds references with no parent, each stage bracketed by timing
 * markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data;
using System.Data.OleDb;


using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one phase of the company database check. LogPhaseStart is always matched by
        /// LogPhaseEnd at the end of the method, whether or not the table exists, so a missing
        /// table gives an empty phase rather than an error.
        /// </summary>
        private void ValidateTable_wcvrlett()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wcvrlett", "wcvrlett", "Cover Letter Content");
            // Everything below needs the table; when it is absent no query is issued and only the
            // phase markers are logged.
            if (Database.DoesTableExist("wcvrlett") == true)
            {
                // Get all field names
                string[] allFields = Database.GetAllFieldNames("wcvrlett");

                // check for legacy column indentifiers that exist in this extraction
                List<string> currencyFields = new List<string>();
                // A column is tested only when its rule type is enabled and the column is present,
                // so a table without one of these columns simply skips that test.
                if (DoCheckRule(HealthCheckerRuleTypes.LegacyColumns))
                {
                    // Only id is treated as a legacy column here; in the row loop it is read as
                    // text purely to detect values the provider cannot convert.
                    if (allFields.Contains("id")) currencyFields.Add("id");
                }

                // check for date fields that exist in this extraction
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    // Each entry pairs a reader ordinal with the column name. The +1 is needed
                    // because the row query puts RecNo() as recno in front of the table's columns:
                    // if datecreated is at index 2 of allFields, it is read from ordinal 3.
                    // Without the shift every check would read the column to its left.
                    if (allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    if (allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    if (allFields.Contains("wcl_lstusd")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wcl_lstusd") + 1, "wcl_lstusd"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    if (allFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    if (allFields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }

                // check for mandatory fields that exist in this extraction
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                // Mandatory columns are collected whatever the rule settings; the MissingMandatory
                // and CodeMatching rules are tested per row inside the switch, which is why this
                // list also carries the two code columns.
                if (allFields.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("wcl_doctyp")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wcl_doctyp") + 1, "wcl_doctyp"));
                if (allFields.Contains("wcl_lettyp")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wcl_lettyp") + 1, "wcl_lettyp"));

                // Perform additional checks if required
                if (currencyFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    // This pass runs only if at least one list is non-empty, so the whole table is
                    // not read when no column applies.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcvrlett,Summary,Invalid values");
                    // Reads every row with its record number first. If the reader is null the row
                    // checks are skipped, but the end timing marker is still logged.
                    OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wcvrlett", "wcvrlett");
                    if (dbReader != null)
                    {
                        int count = 0;
                        int batchCount = 0;
                        // firstError is shared by all rows and all checks in this pass: it is
                        // passed as true only until the first row-level problem is logged, then
                        // stays false. Date findings pass true every time instead.
                        bool firstError = true;
                        string uniqueKey = string.Empty;
                        // Cancellation is checked before each row, so a cancel takes effect after
                        // the current row finishes, and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dbReader.Read() == true)
                        {
                            // Collect problem fields
                            List<string> problemFields = new List<string>();

                            // validate all legacy columns
                            foreach (string field in currencyFields)
                            {
                                // read data
                                try { uniqueKey = dbReader[field].ToString(); }

                                // Catch issue
                                catch (InvalidOperationException exc)
                                {
                                    // A decimal conversion failure is reported with a plainer
                                    // explanation that the stored value is too large for the
                                    // field; any other InvalidOperationException message is passed
                                    // through as the reason.
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Cannot read value from 'wcvrlett." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    else HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Cannot read value from 'wcvrlett." + field + "'. Reason: " + exc.Message + ".", "id", "Unique ID", firstError);

                                    // Store bad field in list to stop future errors being shown
                                    problemFields.Add(field);
                                    // The field is now in problemFields, so the mandatory checks
                                    // skip it for this row only, because that list is rebuilt for
                                    // each row.
                                    firstError = false;
                                }

                                // Catch other issues
                                catch (Exception exc)
                                {
                                    // Other exceptions are reported too, but the field is not
                                    // added to problemFields, so its mandatory check still runs
                                    // for this row.
                                    HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Cannot read value from 'wcvrlett." + field + "'. Reason: " + exc.Message + ".", "id", "Unique ID", firstError);
                                    firstError = false;
                                }

                                // Prevent counter overrun
                                count += 1;
                                // Every 100,000 legacy-column reads a batch message is logged and
                                // the counter restarts, giving progress on large tables;
                                // batchCount keeps rising, so the third message says batch 3.
                                if (count == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> fieldEntry in dateFields)
                            {
                                // Null dates are ignored and only years before 1899 are flagged: a
                                // year of 1600 is an error, 1850 is a warning, and 1900 passes
                                // without comment.
                                if (dbReader.IsDBNull(fieldEntry.Key) == false && dbReader.GetDateTime(fieldEntry.Key).Year < 1899)
                                {
                                    DateTime date = dbReader.GetDateTime(fieldEntry.Key);
                                    // The 1753 boundary separates errors from warnings; the date
                                    // is shown as dd/MM/yyyy in the message.
                                    if (date.Year < 1753) HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldEntry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldEntry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }

                            }

                            // If state is unposted (2) then warnings should be issued instead of errors for mandatory data
                            bool isUnposted = allFields.Contains("state") == true && dbReader["state"].ToString() == "2";

                            // Check mandatory fields
                            foreach (KeyValuePair<int, string> fieldEntry in mandatoryFields)
                            {
                                // Only check if field hasn't got a problem
                                // in the earlier check
                                if (problemFields.Contains(fieldEntry.Value) == false)
                                {
                                    // Check for mandatory values that are missing
                                    switch (fieldEntry.Value)
                                    {
                                        case "id":
                                            // Because && binds tighter than ||, a null id is
                                            // flagged whenever the rule is on, while an id of zero
                                            // is flagged only when this is not a pre-migration
                                            // check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingMandatory) == true && (dbReader.IsDBNull(fieldEntry.Key) == true || dbReader.GetDecimalSafe(fieldEntry.Key) == 0 && IsPreMigrationHealthCheck == false))
                                            {
                                                // When the row's state is "2" the same finding is
                                                // logged as a warning instead of an error; the
                                                // message text is identical either way.
                                                if (isUnposted == true) HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Field 'wcvrlett.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Field 'wcvrlett.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date equal to VariantBlankDate counts as empty
                                            // just like a null, so blank dates that are not null
                                            // are also reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingMandatory) == true && (dbReader.IsDBNull(fieldEntry.Key) == true || dbReader.GetDateTime(fieldEntry.Key) == VariantBlankDate))
                                            {
                                                if (isUnposted == true) HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Field 'wcvrlett.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Field 'wcvrlett.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingMandatory) == true && (dbReader.IsDBNull(fieldEntry.Key) == true || dbReader.GetDateTime(fieldEntry.Key) == VariantBlankDate))
                                            {
                                                if (isUnposted == true) HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Field 'wcvrlett.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Field 'wcvrlett.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of zero counts as missing. A null or zero
                                            // state can never make isUnposted true, since that
                                            // needs the text "2", so this finding is always logged
                                            // as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingMandatory) == true && (dbReader.IsDBNull(fieldEntry.Key) == true || dbReader.GetInt16Safe(fieldEntry.Key) == 0))
                                            {
                                                if (isUnposted == true) HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Field 'wcvrlett.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Field 'wcvrlett.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                firstError = false;
                                            }
                                            break;
                                        // Code columns are checked only for non-null values, and a
                                        // mismatch is a warning, never an error, even for posted
                                        // rows.
                                        case "wcl_doctyp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeMatching) == true)
                                            {
                                                if (dbReader.IsDBNull(fieldEntry.Key) == false)
                                                {
                                                    string data = dbReader.GetStringSafe(fieldEntry.Key);
                                                    // The comparison is exact against the string
                                                    // GetStringSafe returns; a value such as "X" gives a
                                                    // warning that lists the recognized codes.
                                                    if (data != "6" && data != "P" && data != "W" && data != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Unrecognized code '" + data.ToKeyDisplayText() + "' in field 'wcvrlett." + fieldEntry.Value + "'. Recognized codes are '6, P, W, Y'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wcl_lettyp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeMatching) == true)
                                            {
                                                if (dbReader.IsDBNull(fieldEntry.Key) == false)
                                                {
                                                    string data = dbReader.GetStringSafe(fieldEntry.Key);
                                                    // Only D and E are accepted here; any other non-null
                                                    // value, such as "F", produces a warning.
                                                    if (data != "D" && data != "E")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wcvrlett", dbReader, "Unrecognized code '" + data.ToKeyDisplayText() + "' in field 'wcvrlett." + fieldEntry.Value + "'. Recognized codes are 'D, E'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // stopped on cancellation.
                        dbReader.Close();
                        dbReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,Summary,Invalid values");
                }


                // Duplicate checking is skipped in a pre-migration check, after cancellation, or
                // when the table has no id column; the timing markers are still logged whenever
                // the rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDuplicates) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcvrlett,Summary,Duplicates");
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, so an id
                        // stored three times yields a single error, not three.
                        OleDbDataReader dbReader = Database.GetDataReader("SELECT id, count(*) FROM wcvrlett GROUP BY id HAVING count(*) > 1", "wcvrlett");
                        if (dbReader != null)
                        {
                            int count = 0;
                            while (dbReader.Read() == true)
                            {
                                // count == 0 marks the first reported duplicate; the counter
                                // returns to zero at 100,000, and the entry after that is again
                                // passed true.
                                HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Duplicate values '" + dbReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }
                            dbReader.Close();
                            dbReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,Summary,Duplicates");
                }

                // Orphan detection also needs wcl_ref in this table; without it neither the join
                // nor its timing markers run.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords) == true)
                {
                    // Orphan detection
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFields.Contains("wcl_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wcvrlett,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table must have wn_ref; if it does not, the join is not
                        // attempted but the start and end markers are still written.
                        string[] wnameFields = Database.GetAllFieldNames("wname", "wcvrlett");
                        if (wnameFields.Contains("wn_ref"))
                        {
                            // The left outer join keeps child rows with no matching parent; rows
                            // with an empty wcl_ref are excluded, so a blank reference counts as
                            // no reference rather than an orphan. RecNo() comes first so each
                            // logged row carries its record number.
                            OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wcvrlett child LEFT OUTER JOIN wname parent on child.wcl_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wcl_ref != \"\") ", "wcvrlett");
                            if (dbReader != null)
                            {
                                int count = 0;
                                while (dbReader.Read() == true)
                                {
                                    // One error per unmatched child row, showing its foreign key
                                    // value; as with duplicates, count == 0 marks the first entry.
                                    HealthCheckerFeedback.LogTableError("wcvrlett", dbReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dbReader["wcl_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                dbReader.Close();
                                dbReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,wname,Orphans");
                    }
                    // This end marker is logged whenever the orphan rule is on, even when the
                    // inner block did not run.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,Orphans");
                }
            }
            // Closes the phase opened at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
