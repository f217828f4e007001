/*
 * Scans the cnoml table of a company database through an OLE DB reader and reports row problems
 * and repeated ids to HealthCheckerFeedback as errors or warnings. ValidateTable_cnoml first reads
 * the table's field names. It then builds three lists of columns to check; each entry depends on
 * the column existing, and in two of the lists also on DoCheckRule. A single forward pass over
 * every row tests whether required fields can be read, flags very old dates, and applies
 * per-column rules for empty values, allowed codes and numeric bounds. For the empty-value checks,
 * rows whose state is 2 get warnings instead of errors. A second, grouped query then reports each
 * id held by more than one record, and each phase is bracketed by matching start and end feedback
 * calls.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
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

        /// <summary>
        /// Checks address columns both by name and by reader ordinal, so the field lists, the
        /// recno-prefixed query and the ordinals built from them must stay consistent with one
        /// another.
        /// </summary>
        private void ValidateTable_cnoml()
        {
            // Opens the feedback phase. The LogPhaseEnd call at the end of the method runs whether
            // or not the table exists, so this start is always paired with an end.
            HealthCheckerFeedback.LogPhaseStart("Table cnoml", "cnoml", "Stk Nominal Transfer");

            // When the table is missing, nothing is read and no error is raised here; control
            // falls straight through to LogPhaseEnd.
            if (Database.DoesTableExist("cnoml"))
            {
                // Get all fields from the table
                var AllFields = Database.GetAllFieldNames("cnoml", string.Empty);

                // Required fields that exist in the table and must be readable
                List<string> RequiredFields = new List<string>();
                // A required field is added only when its rule is on and the column exists, so the
                // reader is never indexed by a name it lacks. Reading these fields by name is the
                // first test on each row, and a field that fails here is kept out of the switch
                // checks for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNullMakeErrors) && AllFields.Contains("id")) RequiredFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNullMakeErrors) && AllFields.Contains("cx_value")) RequiredFields.Add("cx_value");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredFieldNullMakeErrors) && AllFields.Contains("cx_jrnl")) RequiredFields.Add("cx_jrnl");

                // Check for the validity of date fields
                List<KeyValuePair<int, string>> DateFieldIndices = new List<KeyValuePair<int, string>>();
                // The stored key is a reader ordinal, not a field-list position. The query below
                // selects recno first, so a field at position 0 in AllFields is read at ordinal 1,
                // a field at position 3 at ordinal 4, and so on.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForYearsBefore1899) && AllFields.Contains("datecreated")) DateFieldIndices.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForYearsBefore1899) && AllFields.Contains("datemodified")) DateFieldIndices.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForYearsBefore1899) && AllFields.Contains("cx_date")) DateFieldIndices.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("cx_date") + 1, "cx_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForYearsBefore1899) && AllFields.Contains("cx_nlpdate")) DateFieldIndices.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("cx_nlpdate") + 1, "cx_nlpdate"));

                // Fields whose values are checked individually
                List<KeyValuePair<int/*ReaderIndex*/, string>> FieldNameListForRulePopulateStructure = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list does not depend on DoCheckRule. Each case
                // in the switch below tests its own rule, so a column is listed here whenever it
                // exists.
                if (AllFields.Contains("id")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("id") + 1, "id"));
                if (AllFields.Contains("datecreated")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (AllFields.Contains("datemodified")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (AllFields.Contains("state")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("state") + 1, "state"));
                if (AllFields.Contains("cx_type")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("cx_type") + 1, "cx_type"));
                if (AllFields.Contains("cx_value")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("cx_value") + 1, "cx_value"));
                if (AllFields.Contains("cx_done")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("cx_done") + 1, "cx_done"));
                if (AllFields.Contains("cx_jrnl")) FieldNameListForRulePopulateStructure.Add(new KeyValuePair<int, string>(AllFields.GetArrayIndex("cx_jrnl") + 1, "cx_jrnl"));

                // If any of the field checking rules are enabled, check for invalid values
                if (RequiredFields.Count > 0 || DateFieldIndices.Count > 0 || FieldNameListForRulePopulateStructure.Count > 0)
                {
                    // Because the per-field list fills whenever any of its columns exist, this
                    // pass runs even when every rule is off. In that case the row loop reads each
                    // row without logging anything.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogEndTime after the pass uses the identical key string. It is written even
                    // if the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cnoml,Summary,Invalid values");

                    // RecNo() as recno adds the provider's record number as column 0. This is why
                    // every ordinal built above is the field-list position plus one, and changing
                    // the select list would shift them all.
                    OleDbDataReader DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cnoml", "cnoml", string.Empty);

                    // A null reader skips the whole row pass without logging a problem; only the
                    // closing timing entry is still written.
                    if (DataReader != null)
                    {
                        // Initialise a control to manage the display of progress feedback
                        int BatchCount = 0;
                        // HasNoIssues is declared outside the row loop and never reset. It starts
                        // true and stays false for the rest of the scan once any check logs a
                        // problem. Its current value is passed to most log calls, so only log
                        // calls made before the first problem receive true.
                        bool HasNoIssues = true;
                        // Counts completed batches of 100000 required-field reads. It is used only
                        // to number the progress messages.
                        int ProgressBatchIteration = 0;
                        // Receives each required value only to force the read; its content is
                        // never examined.
                        string cValue = string.Empty;

                        // Cancellation is checked before each Read, so a cancel stops the scan at
                        // a row boundary and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            // Check that required fields can be read
                            List<string> FailedRequiredFields = new List<string>();

                            // FailedRequiredFields is created fresh for each row, so a field that
                            // failed on one row is checked normally on the next.
                            foreach (string RequiredField in RequiredFields)
                            {
                                // Indexing by column name and calling ToString makes the provider
                                // convert the stored value, and that conversion is where an
                                // unreadable value surfaces.
                                try
                                {
                                    // Get the value in the specified field
                                    cValue = DataReader[RequiredField].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's decimal conversion failure is recognised by
                                    // its message prefix and given a plainer explanation. Any
                                    // other InvalidOperationException is reported with its raw
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Cannot read value from 'cnoml." + RequiredField + "'. " +
                                        "The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", HasNoIssues);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Cannot read value from 'cnoml." + RequiredField + "'. " +
                                        "Reason: " + ex.Message + ".", "id", "Unique ID", HasNoIssues);
                                    }
                                    // Only this catch adds the field to FailedRequiredFields,
                                    // which makes the switch below skip it for this row. A failure
                                    // caught by the general handler is logged, but the field is
                                    // still checked in the switch.
                                    FailedRequiredFields.Add(RequiredField);
                                    HasNoIssues = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged and marks the scan as having
                                    // issues, but the field is not added to FailedRequiredFields.
                                    HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Cannot read value from 'cnoml." + RequiredField + "'. " +
                                        "Reason: " + ex.Message + ".", "id", "Unique ID", HasNoIssues);
                                    HasNoIssues = false;
                                }

                                // The counter advances once per required field read, not once per
                                // row. With all three required fields present, the first batch
                                // message appears at row 33,334 (100000 / 3 rounded up). With no
                                // required fields, no batch message appears at all.
                                BatchCount++;
                                if (BatchCount == 100000)
                                {
                                    ProgressBatchIteration++;
                                    // Batch numbers in the message start at 1, because the counter
                                    // is incremented before it is printed.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ProgressBatchIteration));
                                    BatchCount = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> DateFieldIndex in DateFieldIndices)
                            {
                                // Null dates are skipped. The short-circuit keeps GetDateTime from
                                // being called on a null column, where it would throw.
                                if (!DataReader.IsDBNull(DateFieldIndex.Key) && DataReader.GetDateTime(DateFieldIndex.Key).Year < 1899)
                                {
                                    DateTime d = DataReader.GetDateTime(DateFieldIndex.Key);
                                    // Years below 1753 are errors and years from 1753 to 1898 are
                                    // warnings. A date in 1700 is logged as an error, one in 1850
                                    // as a warning, and one in 1899 passes. These calls pass true
                                    // rather than HasNoIssues and leave that flag unchanged.
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + DateFieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + DateFieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row, before the switch. The Contains test
                            // short-circuits, so a table without a state column never indexes the
                            // reader by that name, and its rows count as not archived. A null
                            // state converts to an empty string here, so it also counts as not
                            // archived.
                            bool HasArchiveState = AllFields.Contains("state") && DataReader["state"].ToString() == "2";  // 2 = Archive

                            // Walks the per-field list in the order it was built. Skipping names
                            // in FailedRequiredFields avoids re-reading a value that has already
                            // thrown on this row.
                            foreach (KeyValuePair<int, string> FieldIndex in FieldNameListForRulePopulateStructure)
                            {
                                // Skip fields that could not be read
                                if (!FailedRequiredFields.Contains(FieldIndex.Value))
                                {
                                    switch (FieldIndex.Value)
                                    {
                                        case "id":
                                            // The empty-value checks for id, datecreated,
                                            // datemodified and state all use the
                                            // CheckForRequiredFieldsIntMoreThanZero rule,
                                            // including the two date fields. Because && binds
                                            // tighter than ||, a null id is reported in every run,
                                            // while an id of 0 is reported only when
                                            // IsPreMigrationHealthCheck is false. For example, an
                                            // id of 0 passes in a pre-migration check, but a null
                                            // id does not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredFieldsIntMoreThanZero))
                                            {
                                                // Check that Integer value is larger than zero
                                                if (DataReader.IsDBNull(FieldIndex.Key) || DataReader.GetDecimalSafe(FieldIndex.Key) == 0.0M && !IsPreMigrationHealthCheck)
                                                {
                                                    // Both branches log the same message; only the
                                                    // severity depends on whether the row is archived.
                                                    // HasNoIssues is cleared either way.
                                                    if (HasArchiveState)
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Field 'cnoml.id' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Field 'cnoml.id' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    HasNoIssues = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equals
                                            // VariantBlankDate. Any other date, however old, is
                                            // left to the date-range check earlier in the row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredFieldsIntMoreThanZero))
                                            {
                                                // Check that datetime value is not empty
                                                if (DataReader.IsDBNull(FieldIndex.Key) || DataReader.GetDateTime(FieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (HasArchiveState)
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Field 'cnoml.datecreated' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Field 'cnoml.datecreated' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    HasNoIssues = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // Follows the same test as datecreated: a null value
                                            // or VariantBlankDate is flagged, and archived rows
                                            // get a warning instead of an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredFieldsIntMoreThanZero))
                                            {
                                                // Check that datetime value is not empty
                                                if (DataReader.IsDBNull(FieldIndex.Key) || DataReader.GetDateTime(FieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (HasArchiveState)
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Field 'cnoml.datemodified' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Field 'cnoml.datemodified' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    HasNoIssues = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // A state of 0 or null is flagged. A null state also
                                            // leaves HasArchiveState false, so that row is always
                                            // reported here as an error rather than a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRequiredFieldsIntMoreThanZero))
                                            {
                                                // Check that integer value is larger than zero
                                                if (DataReader.IsDBNull(FieldIndex.Key) || DataReader.GetInt16Safe(FieldIndex.Key) == 0)
                                                {
                                                    if (HasArchiveState)
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Field 'cnoml.state' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Field 'cnoml.state' value is empty but should have a value", "id", "Unique ID", HasNoIssues);
                                                    HasNoIssues = false;
                                                }
                                            }
                                            break;
                                        case "cx_type":
                                            // CheckForRestrictedCodes
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRestrictedCodes))
                                            {
                                                // Null codes are not checked. Any other value from
                                                // GetStringSafe that matches none of the eleven
                                                // listed codes is logged as a warning, with the
                                                // value shown through ToKeyDisplayText.
                                                if (!DataReader.IsDBNull(FieldIndex.Key))
                                                {
                                                    string GetString = DataReader.GetStringSafe(FieldIndex.Key);
                                                    if (GetString != "A"
                                                        && GetString != "D"
                                                        && GetString != "I"
                                                        && GetString != "J"
                                                        && GetString != "N"
                                                        && GetString != "O"
                                                        && GetString != "R"
                                                        && GetString != "T"
                                                        && GetString != "V"
                                                        && GetString != "W"
                                                        && GetString != "X")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Unrecognized code '" + GetString.ToKeyDisplayText() + "' in field 'cnoml." + FieldIndex.Value + "'. Recognized codes are 'A, D, I, J, N, O, R, T, V, W, X'", "id", "Unique ID", HasNoIssues);
                                                        HasNoIssues = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cx_value":
                                            // CheckforLessAtColumnBoundary

                                            const decimal CX_VALUE_MIN_VALUE = -99999999999.0M;
                                            // Bounds are tested by FieldValueIsLess and
                                            // FieldValueIsGreater on the reader rather than by
                                            // comparing Value. The Value != 0 test only skips
                                            // zero, which already lies inside both bounds.
                                            // Breaches of either cx_value bound are logged as
                                            // warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckforLessAtColumnBoundary))
                                            {
                                                if (!DataReader.IsDBNull(FieldIndex.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(FieldIndex.Key);
                                                    if (Value != 0 && DataReader.FieldValueIsLess(FieldIndex.Key, CX_VALUE_MIN_VALUE))
                                                    {
                                                        // The custom format prints the bound with no
                                                        // decimals, so the minimum appears in the message as
                                                        // -99999999999.
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, string.Format("Field 'cnoml.cx_value' value '{0}' is less than the expected minimum value '{1}' for this field", Value, CX_VALUE_MIN_VALUE.ToString("#############0")), "id", "Unique ID", HasNoIssues);
                                                        HasNoIssues = false;
                                                    }
                                                }
                                            }

                                            // CheckForGreaterOrEqualColumnBoundary
                                            const decimal CX_VALUE_MAX_VALUE = 999999999999.0M;

                                            // These constants sit inside case sections, but a C#
                                            // switch block is a single declaration space, so each
                                            // name must differ from the names used in every other
                                            // case. Value can repeat only because each declaration
                                            // sits in its own nested block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForGreaterOrEqualColumnBoundary))
                                            {
                                                if (!DataReader.IsDBNull(FieldIndex.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(FieldIndex.Key);
                                                    if (Value != 0.0M && DataReader.FieldValueIsGreater(FieldIndex.Key, CX_VALUE_MAX_VALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, string.Format("Field 'cnoml.cx_value' value '{0}' is greater than the expected maximum value '{1}' for this field", Value, CX_VALUE_MAX_VALUE.ToString("#############0")), "id", "Unique ID", HasNoIssues);
                                                        HasNoIssues = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cx_done":
                                            // CheckForRestrictedCodes
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForRestrictedCodes))
                                            {
                                                if (!DataReader.IsDBNull(FieldIndex.Key))
                                                {
                                                    string GetString = DataReader.GetStringSafe(FieldIndex.Key);
                                                    // Unlike cx_type, an empty string is an accepted
                                                    // code here, so only non-empty values other than N
                                                    // and Y are flagged. A null value is skipped before
                                                    // the comparison.
                                                    if (GetString != ""
                                                        && GetString != "N"
                                                        && GetString != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cnoml", DataReader, "Unrecognized code '" + GetString.ToKeyDisplayText() + "' in field 'cnoml." + FieldIndex.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", HasNoIssues);
                                                        HasNoIssues = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cx_jrnl":
                                            // CheckforLessAtColumnBoundary
                                            const decimal CX_JRNL_MIN_VALUE = -9999999.0M;
                                            // cx_jrnl uses narrower bounds than cx_value, -9999999
                                            // and 99999999. Its breaches are logged as errors
                                            // rather than the warnings used for cx_value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckforLessAtColumnBoundary))
                                            {
                                                if (!DataReader.IsDBNull(FieldIndex.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(FieldIndex.Key);
                                                    if (Value != 0 && DataReader.FieldValueIsLess(FieldIndex.Key, CX_JRNL_MIN_VALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, string.Format("Field 'cnoml.cx_jrnl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            Value, CX_JRNL_MIN_VALUE.ToString("#############0")), "id", "Unique ID", HasNoIssues);
                                                        HasNoIssues = false;
                                                    }
                                                }
                                            }

                                            // CheckForGreaterOrEqualColumnBoundary
                                            const decimal CX_JRNL_MAX_VALUE = 99999999.0M;

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForGreaterOrEqualColumnBoundary))
                                            {
                                                if (!DataReader.IsDBNull(FieldIndex.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(FieldIndex.Key);
                                                    if (Value != 0.0M && DataReader.FieldValueIsGreater(FieldIndex.Key, CX_JRNL_MAX_VALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cnoml", DataReader, string.Format("Field 'cnoml.cx_jrnl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            Value, CX_JRNL_MAX_VALUE.ToString("#############0")), "id", "Unique ID", HasNoIssues);
                                                        HasNoIssues = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }

                                }
                            }

                        }

                        // Reached after the loop ends, whether it read the last row or stopped on
                        // cancellation. This releases the reader before the duplicate query opens
                        // its own.
                        DataReader.Close();
                        DataReader = null;
                    }

                    // Closes the timing entry started before the query. It is written whether or
                    // not a reader was obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnoml,Summary,Invalid values");
                }

                // The duplicate check does not depend on the row pass and runs even when that pass
                // had nothing to check. It does not run after a cancellation or during a
                // pre-migration check.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnWantedDuplicatesInARecord))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cnoml,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Without an id column there is nothing to group by, so the query is
                        // skipped, but the start and end timing entries are still logged.
                        if (AllFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each row returned is one id value shared by more than one record;
                            // the count column itself is never read.
                            OleDbDataReader DataReader = Database.GetDataReader("SELECT id, count(*) FROM cnoml GROUP BY id HAVING count(*) > 1", "cnoml", string.Empty);

                            if (DataReader != null)
                            {
                                // i is 0 for the first duplicate and wraps back to 0 after 100000
                                // rows. The last log argument is therefore true for rows 1,
                                // 100001, 200001 and so on, and false otherwise.
                                var i = 0;
                                while (DataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cnoml", DataReader, "Duplicate values '" + DataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", i == 0); i++;
                                    if (i == 100000) i = 0;
                                }

                                // This reader is closed and cleared the same way as the one used
                                // for the row pass.
                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnoml,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start of the method. It runs even when the table was
            // missing or the scan was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
