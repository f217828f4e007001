/*
 * Validates the Foxpro company table hewpr and sends each finding to HealthCheckerFeedback as an
 * error or warning, identified by the id field. The method first checks that the table exists,
 * then builds per-rule lists of the fields each check applies to. Next it makes one pass over
 * every row to surface unreadable numbers, very old dates and empty required fields. After that it
 * runs SQL to find id values that appear in more than one row, and left joins to find hw_code and
 * hw_ref values with no parent row in hwkpat or wname. Each stage is wrapped in
 * LogStartTime/LogEndTime, the whole run sits between LogPhaseStart and LogPhaseEnd, and the
 * cancel flag is checked before each stage and per row in the scan.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Check logic for Foxpro Opera company database.
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Relies on Database, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate from the
        /// rest of the class. The rule switches decide which checks run. If the table is missing,
        /// only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_hewpr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hewpr", "hewpr", "Employee Patterns");

            if (Database.DoesTableExist("hewpr"))
            {
                // These names serve two purposes: Contains tests whether a field is present in
                // this company's table, and GetArrayIndex turns a name into a reader ordinal for
                // the scan below.
                var fields_hewpr = Database.GetAllFieldNames("hewpr");

                // NUMERIC(16, 0) - must be positive value
                var hewpr_PositiveField = new List<string>();
                // The positive-value list can only ever hold id, and only when that rule is
                // switched on.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNumericMustBePositive) && fields_hewpr.Contains("id")) hewpr_PositiveField.Add("id");

                // DATE
                var hewpr_DateValues = new List<KeyValuePair<int, string>>();
                // The +1 lines up with the scan query, which puts recno before the table's own
                // columns. For example, if datecreated is at index 1 in the field names, it is
                // read from reader column 2.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDates) && fields_hewpr.Contains("datecreated")) hewpr_DateValues.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDates) && fields_hewpr.Contains("datemodified")) hewpr_DateValues.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDates) && fields_hewpr.Contains("hw_date")) hewpr_DateValues.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("hw_date") + 1, "hw_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDates) && fields_hewpr.Contains("sq_crdate")) hewpr_DateValues.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDates) && fields_hewpr.Contains("sq_amdate")) hewpr_DateValues.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // NOT NULLABLE
                var hewpr_EmptyFields = new List<KeyValuePair<int, string>>();
                // Unlike the other lists, this one is filled whether or not FieldInvalidValues is
                // enabled, because that rule is tested per row inside the switch. As a result, the
                // scan runs whenever any of these fields exists.
                if (fields_hewpr.Contains("id")) hewpr_EmptyFields.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("id") + 1, "id"));
                if (fields_hewpr.Contains("datecreated")) hewpr_EmptyFields.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields_hewpr.Contains("datemodified")) hewpr_EmptyFields.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields_hewpr.Contains("state")) hewpr_EmptyFields.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("state") + 1, "state"));
                if (fields_hewpr.Contains("hw_ref")) hewpr_EmptyFields.Add(new KeyValuePair<int, string>(fields_hewpr.GetArrayIndex("hw_ref") + 1, "hw_ref"));

                // The full-table scan is skipped entirely only when all three lists are empty.
                if (hewpr_PositiveField.Count > 0 || hewpr_DateValues.Count > 0 || hewpr_EmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,Summary,Invalid values");

                    // recno is selected first, so every ordinal stored in the lists above is one
                    // past the field's index in the field-name list.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM hewpr", "hewpr");
                    // If no reader comes back, the scan is skipped but the end time below is still
                    // logged.
                    if (dataReader != null)
                    {
                        int displayProgressCounter = 0;
                        bool showColumnHeader = true;
                        int progressCounter = 0;
                        string value = string.Empty;

                        // Cancellation is checked before every row. Leaving the loop early still
                        // reaches the Close call.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Rebuilt for every row, so a field skipped because of one unreadable
                            // row is still checked on the next row.
                            List<string> skipFields = new List<string>();

                            foreach (string fldName in hewpr_PositiveField)
                            {
                                try
                                {
                                    // Reading by name makes the provider convert the stored value,
                                    // so a value that cannot be converted surfaces here as an
                                    // exception. The text is kept only to trigger that conversion.
                                    value = dataReader[fldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider message about not determining the Decimal value
                                    // gets a specific explanation that the number is too big for
                                    // the field. Other InvalidOperationException messages are
                                    // passed through as the reason.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Cannot read value from 'hewpr." + fldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showColumnHeader);
                                    else HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Cannot read value from 'hewpr." + fldName + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", showColumnHeader);
                                    // Marking the field skipped stops the empty-field check below
                                    // from touching the same unreadable value again on this row.
                                    skipFields.Add(fldName);
                                    showColumnHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged but do not add the field to
                                    // skipFields, so it is still examined by the empty-field
                                    // checks.
                                    HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Cannot read value from 'hewpr." + fldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", showColumnHeader);
                                    showColumnHeader = false;
                                }

                                // This counts one step per positive field read, not per row. With
                                // only id listed, each row is one step, so a batch message is
                                // logged after rows 100000, 200000 and so on, with batch numbers
                                // 1, 2 and so on.
                                displayProgressCounter += 1;
                                if (displayProgressCounter == 100000)
                                {
                                    progressCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressCounter));
                                    displayProgressCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> kvp in hewpr_DateValues)
                            {
                                // Only non-null dates before 1899 are examined. A year of 1700 is
                                // below 1753 and logged as an error, while 1850 falls between 1753
                                // and 1898 and logged as a warning.
                                if (!dataReader.IsDBNull(kvp.Key) && dataReader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    var testDate = dataReader.GetDateTime(kvp.Key);
                                    // Date findings always ask for the column header and leave
                                    // showColumnHeader unchanged, unlike the other findings in
                                    // this loop.
                                    if (testDate.Year < 1753) HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Invalid date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Suspect date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The state value is compared as text, so a row whose state reads "2"
                            // has its empty-field findings downgraded from errors to warnings.
                            // Without a state field the override is always false.
                            bool preMigrationOverride = fields_hewpr.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> kvp in hewpr_EmptyFields)
                            {
                                // Only id can be both in skipFields and in this list, because it
                                // is the only positive-check field.
                                if (skipFields.Contains(kvp.Value)) continue;

                                switch (kvp.Value)
                                {
                                    case "id":
                                        // Null is always flagged. A zero id is flagged only when
                                        // this is not a pre-migration check, so pre-migration runs
                                        // accept 0 but still report null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidValues) && (dataReader.IsDBNull(kvp.Key) || (dataReader.GetDecimalSafe(kvp.Key) == 0M && !IsPreMigrationHealthCheck)))
                                        {
                                            if (preMigrationOverride) HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr.id' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            else HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr.id' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            // After the first empty-field finding, later findings
                                            // in this scan ask for no header.
                                            showColumnHeader = false;
                                        }
                                        break;

                                    case "datecreated":
                                        // A date equal to VariantBlankDate is treated the same as
                                        // null, that is, as no date at all.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidValues) && (dataReader.IsDBNull(kvp.Key) || dataReader.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (preMigrationOverride) HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr.datecreated' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            else HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr.datecreated' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            showColumnHeader = false;
                                        }
                                        break;

                                    case "datemodified":
                                        // Uses the same null-or-blank-date test as datecreated.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidValues) && (dataReader.IsDBNull(kvp.Key) || dataReader.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (preMigrationOverride) HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr.datemodified' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            else HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr.datemodified' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            showColumnHeader = false;
                                        }
                                        break;

                                    case "state":
                                        // A state of 0 counts as empty. A row with state 2 passes
                                        // this test, and its other findings are downgraded by
                                        // preMigrationOverride.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidValues) && (dataReader.IsDBNull(kvp.Key) || dataReader.GetInt16Safe(kvp.Key) == 0))
                                        {
                                            if (preMigrationOverride) HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr.state' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            else HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr.state' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            showColumnHeader = false;
                                        }
                                        break;

                                    case "hw_ref":
                                        // An empty string counts as empty here. The orphan check
                                        // below also ignores blank hw_ref values.
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidValues) && (dataReader.IsDBNull(kvp.Key) || dataReader.GetStringSafe(kvp.Key) == ""))
                                        {
                                            if (preMigrationOverride) HealthCheckerFeedback.LogTableWarning("hewpr", dataReader, "Field 'hewpr.hw_ref' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            else HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Field 'hewpr.hw_ref' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                            showColumnHeader = false;
                                        }
                                        break;
                                }
                            }
                        }
                        // Closing the reader releases the table before the duplicate and orphan
                        // queries open new readers on it.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,Summary,Invalid values");
                }


                // Find any duplications in the primary keys
                //
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,Summary,Duplicates");
                    // Duplicates are not checked in pre-migration runs, after a cancel, or when
                    // there is no id field. The start and end times are still logged because those
                    // calls sit outside this test.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields_hewpr.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id that occurs more than once. For example, id 5
                        // appearing in three rows produces one row and one error, not three.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM hewpr GROUP BY id HAVING count(*) > 1", "hewpr");
                        if (dataReader != null)
                        {
                            int progressCounter = 0;
                            while (dataReader.Read())
                            {
                                // The header flag is true for the first row and again each time
                                // the counter wraps. Rows 1, 100001, 200001 and so on get a
                                // header.
                                HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", progressCounter == 0);
                                progressCounter += 1;
                                if (progressCounter == 100000) progressCounter = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,Summary,Duplicates");
                }

                // Test Foreign Keys?
                //
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateKeyLookups))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The hwkpat lookup only runs when hewpr has the child key hw_code.
                        if (fields_hewpr.Contains("hw_code"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,hwkpat,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's fields are fetched so the join is attempted only
                            // when hwkpat actually has hc_code.
                            var fields_hwkpat = Database.GetAllFieldNames("hwkpat", "hewpr");
                            if (fields_hwkpat.Contains("hc_code"))
                            {
                                // The left join keeps every child row. IsNull on the parent key
                                // then leaves only children with no match, and the test on the
                                // child key stops blank hw_code values from being reported as
                                // orphans.
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hewpr child LEFT OUTER JOIN hwkpat parent on child.hw_code == parent.hc_code where IsNull(parent.hc_code) and (child.hw_code != \"\") ", "hewpr");
                                if (dataReader != null)
                                {
                                    int progressCounter = 0;
                                    // There is no cancel check inside this loop. Once the query
                                    // has started, all of its orphan rows are logged.
                                    while (dataReader.Read())
                                    {
                                        // ToKeyDisplayText formats the unmatched hw_code for
                                        // display in the message.
                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Referential integrity issue. No matching record can be found in 'hwkpat' for foreign key '" + dataReader["hw_code"].ToKeyDisplayText() + "'", "id", "Unique ID", progressCounter == 0);
                                        progressCounter += 1;
                                        if (progressCounter == 100000) progressCounter = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,hwkpat,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The wname lookup only runs when hewpr has the child key hw_ref.
                        if (fields_hewpr.Contains("hw_ref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.hewpr,wname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // As with hwkpat, the parent key wn_ref must exist in wname before the
                            // join is built.
                            var fields_wname = Database.GetAllFieldNames("wname", "hewpr");
                            if (fields_wname.Contains("wn_ref"))
                            {
                                // Same pattern as the hwkpat join: hewpr rows whose non-blank
                                // hw_ref has no matching wn_ref in wname.
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hewpr child LEFT OUTER JOIN wname parent on child.hw_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.hw_ref != \"\") ", "hewpr");
                                if (dataReader != null)
                                {
                                    int progressCounter = 0;
                                    while (dataReader.Read())
                                    {
                                        // Each orphan row is reported separately, with a header on
                                        // the first row and after every 100000 rows.
                                        HealthCheckerFeedback.LogTableError("hewpr", dataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dataReader["hw_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", progressCounter == 0);
                                        progressCounter += 1;
                                        if (progressCounter == 100000) progressCounter = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,wname,Orphans");
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hewpr,Orphans");
                }
            }
            // The phase is closed whether or not the table existed, so every LogPhaseStart above
            // has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
