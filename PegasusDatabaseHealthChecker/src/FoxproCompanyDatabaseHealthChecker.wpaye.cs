/*
 * Checks the FoxPro wpaye table of the selected company database for bad values and duplicate ids,
 * and reports each finding through HealthCheckerFeedback as an error or a warning.
 * ValidateTable_wpaye first reads the table's field names and builds lists of the columns each
 * check will examine, so a column the table lacks drops out of every check. One forward pass over
 * a data reader then tests each row for unreadable values, very old dates, empty required values
 * and out-of-range numbers, and most of these checks share one first-error flag. A second query
 * groups rows by id to report duplicates. Cancellation is tested before each row of the first pass
 * and before the duplicate query starts, and the phase start and end messages bracket all of it,
 * even when the table is absent.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class performs HealthChecks on the selected FoxPro company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the row-by-row value checks first and the duplicate-id query second; every finding
        /// passes the id column to the feedback calls as the key of the offending row.
        /// </summary>
        private void ValidateTable_wpaye()
        {
            // Opens the feedback phase, which the LogPhaseEnd call at the end of the method closes
            // on every path, including a missing table, so the two calls must stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table wpaye", "wpaye", "Tax Tables");
            // When the table is missing, no checks run and nothing is reported between the phase
            // start and end.
            if (Database.DoesTableExist("wpaye"))
            {
                // The field names serve two purposes: they let checks for absent columns be
                // skipped, and they give each column's position. Lookups use exact strings, so a
                // name must match what this call returns.
                string[] columnList = Database.GetAllFieldNames("wpaye", "");

                // Date non null
                List<string> emptyDateNonNullFields = new List<string>();

                // These fields are read only to prove the provider can convert them, so a failed
                // read is itself the finding. Each add repeats the rule test, which means turning
                // the rule off leaves this list empty.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateNonNull) && columnList.Contains("id"))
                    emptyDateNonNullFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateNonNull) && columnList.Contains("we_number"))
                    emptyDateNonNullFields.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateNonNull) && columnList.Contains("we_intx"))
                    emptyDateNonNullFields.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateNonNull) && columnList.Contains("we_cmbw"))
                    emptyDateNonNullFields.Add("we_cmbw");

                // Suspect date
                List<KeyValuePair<int, string>> checkForSuspectDates = new List<KeyValuePair<int, string>>();

                // The ordinal is shifted by one because the row query puts RecNo() ahead of all
                // table columns; for example, a column at position 3 of columnList is read at
                // reader ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && columnList.Contains("datecreated"))
                    checkForSuspectDates.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && columnList.Contains("datemodified"))
                    checkForSuspectDates.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Empty date but non null if not yet migrated
                List<KeyValuePair<int, string>> emptyDateButNonNullOnlyForPostMigrationField = new List<KeyValuePair<int,string>>();

                // These entries are added without any rule test, because the rule for each field
                // is checked inside the switch below. As a result, the row pass runs whenever any
                // of these columns exists, even if every rule is off.
                if (columnList.Contains("id"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("id") + 1, "id"));
                if (columnList.Contains("datecreated"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (columnList.Contains("datemodified"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (columnList.Contains("state"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("state") + 1, "state"));
                if (columnList.Contains("we_number"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("we_number") + 1, "we_number"));
                if (columnList.Contains("we_intx"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("we_intx") + 1, "we_intx"));
                if (columnList.Contains("we_cmbw"))
                    emptyDateButNonNullOnlyForPostMigrationField.Add(new KeyValuePair<int, string>(columnList.GetArrayIndex("we_cmbw") + 1, "we_cmbw"));

                // Skips the whole row pass, including its timing entries, when no column qualifies
                // for any check.
                if ((emptyDateNonNullFields.Count > 0) || (checkForSuspectDates.Count > 0) || (emptyDateButNonNullOnlyForPostMigrationField.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // LogEndTime below is given the same key string, so any change must be made in
                    // both places.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpaye,Summary,Invalid values");

                    // A null reader skips the row checks, but the end-time entry below is still
                    // written.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpaye", "wpaye", "");
                    if (dataReader != null)
                    {
                        // BatchCount counts field reads in the unreadable-value loop rather than
                        // rows, and BatchItemCount numbers the progress messages those reads
                        // trigger.
                        int BatchCount = 0;
                        // The unreadable-value, empty-value and range checks share this flag, so
                        // only the first finding among them on this table is logged with it set;
                        // the suspect-date and duplicate checks pass their own values instead.
                        bool FirstErrorOccurringOnTheTable = true;
                        int BatchItemCount = 0;
                        string ErrorValue = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops at the
                        // current row and still reaches the code that closes the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && dataReader.Read())
                        {
                            // Variable to eliminate doing other checks on the data, if we get an error when trying to return the value from the database
                            List<string> DateValueIsInvalid = new List<string>();

                            // Date non null
                            foreach (string field in emptyDateNonNullFields)
                            {
                                // Reading the value through the indexer forces the provider to
                                // convert it; the value itself is never examined.
                                try
                                {
                                    ErrorValue = dataReader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider raises this message when a stored number cannot
                                    // be converted to Decimal, so the log names the likely cause
                                    // instead of showing the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Cannot read value from 'wpaye." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Cannot read value from 'wpaye." + field + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", FirstErrorOccurringOnTheTable);

                                    // Only this catch records the field, which stops the switch
                                    // below from reading it again for this row. A field that fails
                                    // with any other exception type is still checked later.
                                    DateValueIsInvalid.Add(field);
                                    FirstErrorOccurringOnTheTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Cannot read value from 'wpaye." + field + "'. Reason: " + ex.Message + ".",
                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                    FirstErrorOccurringOnTheTable = false;
                                }

                                // Progress is reported every 100000 field reads rather than rows;
                                // with three fields enabled, that is about every 33334 rows.
                                BatchCount++;
                                if (BatchCount == 100000)
                                {
                                    BatchItemCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchItemCount));
                                    BatchCount = 0;
                                }
                            }

                            // Suspect date value
                            foreach (KeyValuePair<int, string> entry in checkForSuspectDates)
                            {
                                // Null dates are skipped here, because empty dates are handled in
                                // the switch below.
                                if (!dataReader.IsDBNull(entry.Key))
                                {
                                    // If date is before 1899 then it's a suspect date; before 1753 it's a corrupt date, so log error.
                                    if (dataReader.GetDateTime(entry.Key).Year < 1899)
                                    {
                                        // For example, a year of 1850 is below 1899 but not below
                                        // 1753, so it is logged as a warning, while 1700 is logged
                                        // as an error. Both calls pass true as the first-error
                                        // flag and leave FirstErrorOccurringOnTheTable unchanged.
                                        DateTime SuspectDate = dataReader.GetDateTime(entry.Key);
                                        if (SuspectDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wpaye", dataReader,
                                                "Invalid date '" + SuspectDate.ToString("dd/MM/yyyy") + "' in field '" + entry.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wpaye", dataReader,
                                                "Suspect date '" + SuspectDate.ToString("dd/MM/yyyy") + "' in field '" + entry.Value + "'. Very old date encountered.",
                                                "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Empty date but non null if not yet migrated
                            bool ErrorsBeingIgnoredBecausePostMigration = columnList.Contains("state") && dataReader["state"].ToString() == "2";

                            // When the row's state reads "2", the empty-value findings below are
                            // logged as warnings instead of errors, but range findings are not
                            // affected. The state is looked up by name only if that column exists.
                            foreach (KeyValuePair<int, string> entry in emptyDateButNonNullOnlyForPostMigrationField)
                            {
                                // Skips any field whose earlier read failed, so the same value
                                // does not throw a second time.
                                if (!DateValueIsInvalid.Contains(entry.Value))
                                {
                                    switch (entry.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateButNonNullOnlyForPostMigration))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // outside a pre-migration check; for example, id 0
                                                // in a pre-migration run passes.
                                                if (dataReader.IsDBNull(entry.Key) || dataReader.GetDecimalSafe(entry.Key) == 0M && !IsPreMigrationHealthCheck)
                                                {
                                                    // Logging a warning instead of an error still clears
                                                    // the first-error flag below.
                                                    if (ErrorsBeingIgnoredBecausePostMigration)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, "Field 'wpaye.id' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Field 'wpaye.id' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    FirstErrorOccurringOnTheTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateButNonNullOnlyForPostMigration))
                                            {
                                                // A database null and a value equal to
                                                // VariantBlankDate both count as an empty date.
                                                if (dataReader.IsDBNull(entry.Key) || dataReader.GetDateTime(entry.Key) == VariantBlankDate)
                                                {
                                                    if (ErrorsBeingIgnoredBecausePostMigration)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, "Field 'wpaye.datecreated' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Field 'wpaye.datecreated' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    FirstErrorOccurringOnTheTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateButNonNullOnlyForPostMigration))
                                            {
                                                // Uses the same empty test as datecreated, and reads
                                                // the column by the ordinal stored in the list
                                                // rather than by name.
                                                if (dataReader.IsDBNull(entry.Key) || dataReader.GetDateTime(entry.Key) == VariantBlankDate)
                                                {
                                                    if (ErrorsBeingIgnoredBecausePostMigration)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, "Field 'wpaye.datemodified' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Field 'wpaye.datemodified' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    FirstErrorOccurringOnTheTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateButNonNullOnlyForPostMigration))
                                            {
                                                // A state of 0 counts as empty, just like null.
                                                if (dataReader.IsDBNull(entry.Key) || dataReader.GetInt16Safe(entry.Key) == 0)
                                                {
                                                    if (ErrorsBeingIgnoredBecausePostMigration)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, "Field 'wpaye.state' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, "Field 'wpaye.state' value is empty but should have a value",
                                                            "id", "Id", FirstErrorOccurringOnTheTable);
                                                    FirstErrorOccurringOnTheTable = false;
                                                }
                                            }
                                            break;
                                        //*** DATACLEANING V8.03: Add in checking for Minimum and Maximum values
                                        case "we_number":
                                            // Although the we_number, we_intx and we_cmbw columns
                                            // sit in the post-migration list, their cases apply
                                            // the minimum and maximum rules, not the empty-value
                                            // rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!dataReader.IsDBNull(entry.Key))
                                                {
                                                    // The != 0 guard exempts zero from both range tests,
                                                    // so only non-zero values outside -9 to 99 are
                                                    // reported; for example, -12 is logged as below the
                                                    // minimum.
                                                    decimal MinimumValueCheckWe_number = dataReader.GetDecimalSafe(entry.Key);
                                                    decimal PegasusMinimumFieldValue = -9;

                                                    if (MinimumValueCheckWe_number != 0 && dataReader.FieldValueIsLess(entry.Key, PegasusMinimumFieldValue))
                                                    {
                                                        // we_number range findings are logged as errors,
                                                        // while the we_intx and we_cmbw range findings below
                                                        // are only warnings.
                                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, String.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field",
                                                        "wpaye", "we_number", MinimumValueCheckWe_number, PegasusMinimumFieldValue),
                                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                                        FirstErrorOccurringOnTheTable = false;
                                                    }
                                                }
                                            }

                                            // The minimum and maximum rules are tested separately,
                                            // so either bound can be enabled on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!dataReader.IsDBNull(entry.Key))
                                                {
                                                    decimal MaximumValueCheckWe_number = dataReader.GetDecimalSafe(entry.Key);
                                                    decimal PegasusMaximumFieldValue = 99;

                                                    if (MaximumValueCheckWe_number != 0 && dataReader.FieldValueIsGreater(entry.Key, PegasusMaximumFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpaye", dataReader, String.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field",
                                                        "wpaye", "we_number", MaximumValueCheckWe_number, PegasusMaximumFieldValue),
                                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                                        FirstErrorOccurringOnTheTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "we_intx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!dataReader.IsDBNull(entry.Key))
                                                {
                                                    decimal MinimumValueCheckWe_intx = dataReader.GetDecimalSafe(entry.Key);
                                                    // The accepted range for we_intx is -9999 to 99999;
                                                    // a non-zero value outside it produces a warning.
                                                    decimal PegasusMinimumFieldValue = -9999;

                                                    if (MinimumValueCheckWe_intx != 0 && dataReader.FieldValueIsLess(entry.Key, PegasusMinimumFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, String.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field",
                                                        "wpaye", "we_intx", MinimumValueCheckWe_intx, PegasusMinimumFieldValue),
                                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                                        FirstErrorOccurringOnTheTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!dataReader.IsDBNull(entry.Key))
                                                {
                                                    decimal MaximumValueCheckWe_intx = dataReader.GetDecimalSafe(entry.Key);
                                                    decimal PegasusMaximumFieldValue = 99999;

                                                    if (MaximumValueCheckWe_intx != 0 && dataReader.FieldValueIsGreater(entry.Key, PegasusMaximumFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, String.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field",
                                                        "wpaye", "we_intx", MaximumValueCheckWe_intx, PegasusMaximumFieldValue),
                                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                                        FirstErrorOccurringOnTheTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "we_cmbw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!dataReader.IsDBNull(entry.Key))
                                                {
                                                    decimal MinimumValueCheckWe_cmbw = dataReader.GetDecimalSafe(entry.Key);
                                                    // The accepted range for we_cmbw is -999999999 to
                                                    // 9999999999. The maximum does not fit in an int,
                                                    // and held as decimal locals both limits are stored
                                                    // exactly.
                                                    decimal PegasusMinimumFieldValue = -999999999;

                                                    if (MinimumValueCheckWe_cmbw != 0 && dataReader.FieldValueIsLess(entry.Key, PegasusMinimumFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, String.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field",
                                                        "wpaye", "we_cmbw", MinimumValueCheckWe_cmbw, PegasusMinimumFieldValue),
                                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                                        FirstErrorOccurringOnTheTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!dataReader.IsDBNull(entry.Key))
                                                {
                                                    decimal MaximumValueCheckWe_cmbw = dataReader.GetDecimalSafe(entry.Key);
                                                    decimal PegasusMaximumFieldValue = 9999999999;

                                                    if (MaximumValueCheckWe_cmbw != 0 && dataReader.FieldValueIsGreater(entry.Key, PegasusMaximumFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", dataReader, String.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field",
                                                        "wpaye", "we_cmbw", MaximumValueCheckWe_cmbw, PegasusMaximumFieldValue),
                                                        "id", "Id", FirstErrorOccurringOnTheTable);
                                                        FirstErrorOccurringOnTheTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens another one.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // This entry is written even when the reader was null or the pass was
                    // cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpaye,Summary,Invalid values");
                }

                // Duplicates not allowed (id)
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesNotAllowed))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpaye,Summary,Duplicates");

                    // Duplicate ids are not checked in a pre-migration run, after cancellation, or
                    // when the table has no id column, but the timing entries are still written in
                    // those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columnList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row for each id that occurs more than once, so
                        // each repeated value is reported once, however many copies exist.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM wpaye GROUP BY id HAVING count(*) > 1", "wpaye", "");
                        if (dataReader != null)
                        {
                            int BatchCount = 0;
                            while (dataReader.Read())
                            {
                                // The first-error flag is true only for the first duplicate and
                                // again after each reset of BatchCount, which happens every 100000
                                // duplicates.
                                HealthCheckerFeedback.LogTableError("wpaye", dataReader,
                                    "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id", BatchCount == 0);

                                BatchCount++;
                                if (BatchCount == 100000)
                                    BatchCount = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpaye,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method, whichever path was taken.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
