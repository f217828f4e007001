/*
 * Checks the FoxPro table hmarrd, which the code labels the Marital Status File, and reports
 * problems through HealthCheckerFeedback as table errors or warnings. ValidateTable_hmarrd first
 * reads the table's field names. From them it builds three lists of fields to check, and which
 * lists get filled depends on the rule types that DoCheckRule enables. A single forward pass over
 * every row then runs the empty-value, old-date and per-field data checks, and one isFirstError
 * flag is shared across the whole pass. Two GROUP BY queries afterwards report duplicate hy_code
 * and id values. Each phase start and timing start is matched by its end call, even when the table
 * is missing or a reader cannot be opened.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using System;
    using System.Data;
    using System.Data.OleDb;

    /// <remarks>
    /// Database Health Checker for an Opera/Eclipse database (using the .NET C# programming language).
    /// Checks a FoxPro database. 
    /// </remarks>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        // HMARRD - Marital Status File

        private void ValidateTable_hmarrd()
        {
            // hmarrd
            HealthCheckerFeedback.LogPhaseStart("Table hmarrd", "hmarrd", "Marital Status File");

            // When the table is absent, nothing is checked, and only the phase start and the phase
            // end at the bottom are logged.
            if (Database.DoesTableExist("hmarrd"))
            {
                // The field-name array serves two purposes: it tells which columns are present,
                // and it gives their positions. Each position is shifted by one further down
                // because the scan query puts recno in column 0. For example, if "id" sits at
                // array index 0, the reader reads it at ordinal 1.
                string[] fieldsMandatory = Database.GetAllFieldNames("hmarrd", "");

                List<string> fieldsMandatoryEmptyCheck = new List<string>(); // Fields (names defined here) that should be checked for "blank field"
                // Only id takes part in the empty check, and only when the table has it and the
                // CheckForEmpty rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty) && fieldsMandatory.Contains("id")) fieldsMandatoryEmptyCheck.Add("id");

                List<KeyValuePair<int, string>> fieldsWithOldDatesCheck = new List<KeyValuePair<int, string>>(); // Fields (index and names defined here) that should be checked for invalid date - fields to check for suspect or invalid dates
                // Each date field is added only if the table has it. The stored key is the reader
                // ordinal, which is the array index plus one, so GetDateTime and IsDBNull can read
                // it by position.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidYears) && fieldsMandatory.Contains("datecreated")) fieldsWithOldDatesCheck.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidYears) && fieldsMandatory.Contains("datemodified")) fieldsWithOldDatesCheck.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidYears) && fieldsMandatory.Contains("sq_crdate")) fieldsWithOldDatesCheck.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidYears) && fieldsMandatory.Contains("sq_amdate")) fieldsWithOldDatesCheck.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                List<KeyValuePair<int, string>> fieldsDataChecks = new List<KeyValuePair<int, string>>(); // Fields (index and names defined here) that are used in any data checks
                // Unlike the two lists above, this list is filled whether or not any rule is
                // enabled. The CheckForInvalidData rule is tested inside each switch case instead.
                // So the row scan still runs when only these fields are present.
                if (fieldsMandatory.Contains("id")) fieldsDataChecks.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("id") + 1, "id"));
                if (fieldsMandatory.Contains("datecreated")) fieldsDataChecks.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldsMandatory.Contains("datemodified")) fieldsDataChecks.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldsMandatory.Contains("state")) fieldsDataChecks.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("state") + 1, "state"));
                if (fieldsMandatory.Contains("hy_code")) fieldsDataChecks.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("hy_code") + 1, "hy_code"));
                if (fieldsMandatory.Contains("hy_desc")) fieldsDataChecks.Add(new KeyValuePair<int, string>(fieldsMandatory.GetArrayIndex("hy_desc") + 1, "hy_desc"));

                // The scan is skipped entirely only when all three lists are empty. Otherwise
                // every row is read once, even if just one kind of check applies.
                if (fieldsMandatoryEmptyCheck.Count > 0 ||
                    fieldsWithOldDatesCheck.Count > 0 ||
                    fieldsDataChecks.Count > 0)
                {
                    // Check for empty fields...

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key string is passed to LogEndTime after the scan, so the two calls
                    // bracket the timing of the invalid-value phase.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hmarrd,Summary,Invalid values");

                    // RecNo() is returned as column 0 ahead of all table columns. This column is
                    // why every ordinal built above carries the +1 offset.
                    OleDbDataReader drFoxProMarital = Database.GetDataReader("SELECT RecNo() as recno, * FROM hmarrd", "hmarrd", "");

                    // When the reader cannot be opened, the scan is skipped, but the end time
                    // below is still logged.
                    if (drFoxProMarital != null)
                    {
                        // readCount counts field reads in the empty check, not rows. Because only
                        // id can be in that list, it rises by at most one per row.
                        int readCount = 0;
                        // isFirstError starts true and is cleared by the first error or warning
                        // logged through the read-failure and data-check paths. It then stays
                        // false for the rest of the scan.
                        bool isFirstError = true;
                        int batchNum = 0;
                        string currentString = string.Empty;

                        // Cancellation is tested before each row is read. A cancel therefore stops
                        // the scan at a row boundary, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && drFoxProMarital.Read())
                        {
                            // Mandatory empty fields check
                            List<string> foundErrorField = new List<string>(); // Fields whose value could not be read are skipped by the data checks below.

                            foreach (string foxProFieldName in fieldsMandatoryEmptyCheck)
                            {
                                // Converting the value to a string forces the provider to read it.
                                // This is where an unreadable value surfaces as an exception.
                                try
                                {
                                    // currentString is shared across iterations and holds the last
                                    // value read successfully.
                                    currentString = drFoxProMarital[foxProFieldName].ToString();
                                }
                                catch (InvalidOperationException icEx)
                                {
                                    // The exception message text is the only thing that separates
                                    // a decimal value the provider cannot represent from other
                                    // InvalidOperationExceptions. Only the wording of the logged
                                    // explanation differs.
                                    if (icEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Cannot read value from 'hmarrd." + foxProFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hy_code", "Status Code", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Cannot read value from 'hmarrd." + foxProFieldName + "'. Reason: " + icEx.Message + ".", "hy_code", "Status Code", isFirstError);

                                    // Recording the field here makes the data-check loop below
                                    // skip it for this row. That avoids a second read of a value
                                    // already known to fail.
                                    foundErrorField.Add(foxProFieldName);

                                    isFirstError = false;
                                }
                                catch (Exception e)
                                {
                                    // A failure that is not an InvalidOperationException is
                                    // logged, but the field is not added to foundErrorField. The
                                    // data checks still run on it for this row.
                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Cannot read value from 'hmarrd." + foxProFieldName + "'. Reason: " + e.Message + ".", "hy_code", "Status Code", isFirstError);
                                    isFirstError = false;
                                }

                                // The counter advances whether or not the read failed.
                                readCount++;

                                // Every 100000 reads a numbered batch message is logged and the
                                // counter restarts. For example, 250000 rows with the id check
                                // produce batch 1 and batch 2 messages, and the last 50000 reads
                                // produce none.
                                if (readCount == 100000)
                                {
                                    batchNum++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNum));
                                    readCount = 0;
                                }
                            }

                            // Fields with date(s) that have been populated with very old invalid date...
                            foreach (KeyValuePair<int, string> foxProFieldName in fieldsWithOldDatesCheck)
                            {
                                // Null dates are left to the data checks below, which flag them as
                                // empty.
                                if (!drFoxProMarital.IsDBNull(foxProFieldName.Key))
                                {
                                    // Only years before 1899 are examined. A date in 1899 or later
                                    // passes silently.
                                    if (drFoxProMarital.GetDateTime(foxProFieldName.Key).Year < 1899)
                                    {
                                        DateTime dt = drFoxProMarital.GetDateTime(foxProFieldName.Key);

                                        // Years below 1753 are logged as errors and years from
                                        // 1753 to 1898 as warnings. For example, 1700-03-01 gives
                                        // an error, while 1850-06-15 gives a suspect-date warning.
                                        // These calls always pass true as the first-error argument
                                        // and do not change isFirstError.
                                        if (dt.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + foxProFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + foxProFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Based on the field value, the following checks get processed
                            bool inactiveRecord = (fieldsMandatory.Contains("state")) && drFoxProMarital["state"].ToString() == "2";

                            // Each entry pairs a reader ordinal with a field name. The switch
                            // dispatches on the name, and the ordinal is used for the typed reads.
                            foreach (var fieldInformation in fieldsDataChecks)
                            {
                                // Fields whose read already failed in the empty check are skipped
                                // here, so that one bad value is not reported twice.
                                if (foundErrorField.Contains(fieldInformation.Value))
                                    continue;

                                bool normalChecks = false;

                                // Every case below follows the same pattern. When
                                // CheckForInvalidData is enabled, a null or blank value is logged,
                                // as a warning if the row is inactive (state "2") and as an error
                                // otherwise.
                                switch (fieldInformation.Value)
                                {
                                    // +--------------------------------------------- fieldname ---------------------------------------+

                                    case "id":
                                        // Each case tests the rule itself, because
                                        // fieldsDataChecks was filled without regard to rules.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidData))
                                        {
                                            normalChecks = false; // Reset back...

                                            // A null id is always flagged. A zero id is flagged
                                            // only outside a pre-migration check, so in a
                                            // pre-migration run a row with id 0 produces nothing.
                                            if (drFoxProMarital.IsDBNull(fieldInformation.Key))
                                                normalChecks = true;
                                            else if (drFoxProMarital.GetDecimalSafe(fieldInformation.Key) == 0)
                                                normalChecks = !IsPreMigrationHealthCheck; // Ignore for pre-migration health checker

                                            // When normalChecks is true, the row is reported as
                                            // having an empty id. The row's hy_code is passed as
                                            // the identifying key.
                                            if (normalChecks)
                                            {
                                                if (inactiveRecord) // State == 2
                                                    HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Field 'hmarrd.id' value is empty but should have a value", "hy_code", "Status Code", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Field 'hmarrd.id' value is empty but should have a value", "hy_code", "Status Code", isFirstError);

                                                isFirstError = false;
                                            }
                                        }
                                        // Leaving the case without a flag means the id was
                                        // non-null and non-zero, or was zero in a pre-migration
                                        // run.
                                        break;

                                    //+--------------------------------------------- fieldname ---------------------------------------+
                                    case "datecreated":
                                        // A date counts as empty when it is null or when it equals
                                        // the class's VariantBlankDate value. The comparison is
                                        // exact, so any other date passes.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidData))
                                        {
                                            normalChecks = false; // Reset back...

                                            if (drFoxProMarital.IsDBNull(fieldInformation.Key))
                                                normalChecks = true;
                                            else if (drFoxProMarital.GetDateTime(fieldInformation.Key) == VariantBlankDate)
                                                normalChecks = true;

                                            // The message is the same for inactive and active
                                            // rows. Only the severity depends on state.
                                            if (normalChecks)
                                            {
                                                if (inactiveRecord) // State == 2
                                                    HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Field 'hmarrd.datecreated' value is empty but should have a value", "hy_code", "Status Code", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Field 'hmarrd.datecreated' value is empty but should have a value", "hy_code", "Status Code", isFirstError);

                                                isFirstError = false;
                                            }
                                        }
                                        // A non-null datecreated that differs from
                                        // VariantBlankDate is accepted.
                                        break;

                                    //+--------------------------------------------- fieldname ---------------------------------------+
                                    case "datemodified":
                                        // datemodified uses the same null or blank-date test as
                                        // datecreated.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidData))
                                        {
                                            normalChecks = false; // Reset back...

                                            if (drFoxProMarital.IsDBNull(fieldInformation.Key))
                                                normalChecks = true;
                                            else if (drFoxProMarital.GetDateTime(fieldInformation.Key) == VariantBlankDate)
                                                normalChecks = true;

                                            // Severity follows the same rule: a warning for state
                                            // "2" and an error otherwise.
                                            if (normalChecks)
                                            {
                                                if (inactiveRecord) // State == 2
                                                    HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Field 'hmarrd.datemodified' value is empty but should have a value", "hy_code", "Status Code", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Field 'hmarrd.datemodified' value is empty but should have a value", "hy_code", "Status Code", isFirstError);

                                                isFirstError = false;
                                            }
                                        }
                                        // A non-null datemodified that differs from
                                        // VariantBlankDate is accepted.
                                        break;

                                    //+--------------------------------------------- fieldname ---------------------------------------+
                                    case "state":
                                        // state is read as a 16-bit integer through GetInt16Safe.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidData))
                                        {
                                            normalChecks = false; // Reset back...

                                            // A null or zero state is flagged. Any other number,
                                            // including 2, passes this check.
                                            if (drFoxProMarital.IsDBNull(fieldInformation.Key))
                                                normalChecks = true;
                                            else if (drFoxProMarital.GetInt16Safe(fieldInformation.Key) == 0)
                                                normalChecks = true;

                                            // The warning branch depends on inactiveRecord, which
                                            // was computed from this row's own state column.
                                            if (normalChecks)
                                            {
                                                if (inactiveRecord) // State == 2
                                                    HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Field 'hmarrd.state' value is empty but should have a value", "hy_code", "Status Code", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Field 'hmarrd.state' value is empty but should have a value", "hy_code", "Status Code", isFirstError);

                                                isFirstError = false;
                                            }
                                        }
                                        // A non-null, non-zero state is accepted.
                                        break;

                                    //+--------------------------------------------- fieldname ---------------------------------------+
                                    case "hy_code":
                                        // hy_code is the column passed as the identifying key in
                                        // these messages, so an empty one also leaves the log row
                                        // without a readable code.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidData))
                                        {
                                            normalChecks = false; // Reset back...

                                            // Null and an empty string from GetStringSafe are both
                                            // treated as blank. Any other string passes.
                                            if (drFoxProMarital.IsDBNull(fieldInformation.Key))
                                                normalChecks = true;
                                            else if (drFoxProMarital.GetStringSafe(fieldInformation.Key) == "")
                                                normalChecks = true;

                                            if (normalChecks)
                                            {
                                                if (inactiveRecord) // State == 2
                                                    HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Field 'hmarrd.hy_code' value is empty but should have a value", "hy_code", "Status Code", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Field 'hmarrd.hy_code' value is empty but should have a value", "hy_code", "Status Code", isFirstError);

                                                isFirstError = false;
                                            }
                                        }
                                        // A non-empty hy_code is accepted.
                                        break;

                                    //+--------------------------------------------- fieldname ---------------------------------------+
                                    case "hy_desc":
                                        // hy_desc is tested exactly like hy_code: null or an empty
                                        // string from GetStringSafe is blank.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidData))
                                        {
                                            normalChecks = false; // Reset back...

                                            if (drFoxProMarital.IsDBNull(fieldInformation.Key))
                                                normalChecks = true;
                                            else if (drFoxProMarital.GetStringSafe(fieldInformation.Key) == "")
                                                normalChecks = true;

                                            // The record is still identified by hy_code in the
                                            // logged message.
                                            if (normalChecks)
                                            {
                                                if (inactiveRecord) // State == 2
                                                    HealthCheckerFeedback.LogTableWarning("hmarrd", drFoxProMarital, "Field 'hmarrd.hy_desc' value is empty but should have a value", "hy_code", "Status Code", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("hmarrd", drFoxProMarital, "Field 'hmarrd.hy_desc' value is empty but should have a value", "hy_code", "Status Code", isFirstError);

                                                isFirstError = false;
                                            }
                                        }
                                        // A non-empty hy_desc is accepted.
                                        break;

                                        //+--------------------------------------------- fieldname ---------------------------------------+
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether by reaching the last
                        // row or by cancellation, before the duplicate queries open their own
                        // readers.
                        drFoxProMarital.Close();
                        drFoxProMarital = null;
                    }

                    // This matches the earlier LogStartTime key, and it runs even if the reader
                    // could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hmarrd,Summary,Invalid values");
                }

                // Look for duplicate records - duplicated primary indexes
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateData))
                {
                    // The duplicate phase runs whether or not the scan above took place. It needs
                    // only the table to exist and the CheckForDuplicateData rule to be on.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hmarrd,Summary,Duplicates");

                    // hy_code must be unique
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldsMandatory.Contains("hy_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one hy_code value that appears more than once,
                        // together with its count. No rows are returned when the codes are unique.
                        OleDbDataReader drFoxProDuplicateIndexes = Database.GetDataReader("SELECT hy_code, count(*) FROM hmarrd GROUP BY hy_code HAVING count(*) > 1", "hmarrd", "");

                        // When the query cannot be opened, this check is skipped silently.
                        if (drFoxProDuplicateIndexes != null)
                        {
                            // readCount marks the first duplicate of this query as the first
                            // error.
                            int readCount = 0;

                            while (drFoxProDuplicateIndexes.Read())
                            {
                                // The duplicated value is read from the grouped row through
                                // GetExpression and named in the message. The reader passed in is
                                // positioned on that group row, not on a table record.
                                HealthCheckerFeedback.LogTableError("hmarrd", drFoxProDuplicateIndexes, "Duplicate values '" + drFoxProDuplicateIndexes.GetExpression("hy_code") + "' found in 'hy_code'. This should be unique.", "hy_code", "Status Code", readCount == 0);
                                readCount++;

                                // The counter restarts at 100000, so the 100001st duplicate is
                                // again passed true as the first-error argument. For example,
                                // 100001 duplicate codes mark rows 1 and 100001 that way.
                                if (readCount == 100000)
                                    readCount = 0;
                            }

                            // The reader is closed before the id query opens a reader under the
                            // same variable name.
                            drFoxProDuplicateIndexes.Close();
                            drFoxProDuplicateIndexes = null;
                        }
                    }
                    // The id duplicate check is left out for pre-migration runs. This matches the
                    // id check above, where zero ids are also tolerated in pre-migration runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldsMandatory.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                        // The query groups by id and returns each id that occurs more than once. A
                        // group of null ids, if any, is included in the same way.
                        OleDbDataReader drFoxProDuplicateIndexes = Database.GetDataReader("SELECT id, count(*) FROM hmarrd GROUP BY id HAVING count(*) > 1", "hmarrd", "");

                        if (drFoxProDuplicateIndexes != null)
                        {
                            // A fresh counter is used, so the first id duplicate is marked first
                            // even after hy_code duplicates have been logged.
                            int readCount = 0;

                            while (drFoxProDuplicateIndexes.Read())
                            {
                                // id duplicates are keyed by id with the label "Unique ID",
                                // whereas hy_code duplicates use the Status Code label.
                                HealthCheckerFeedback.LogTableError("hmarrd", drFoxProDuplicateIndexes, "Duplicate values '" + drFoxProDuplicateIndexes.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", readCount == 0);
                                readCount++;

                                // The counter resets every 100000 rows, the same as in the hy_code
                                // query.
                                if (readCount == 100000)
                                    readCount = 0;
                            }

                            // The reader is closed once every duplicate group has been read.
                            drFoxProDuplicateIndexes.Close();
                            drFoxProDuplicateIndexes = null;
                        }
                    }

                    // This closes the Duplicates timing even when cancellation skipped both
                    // queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hmarrd,Summary,Duplicates");
                }
            }

            // LogPhaseEnd runs on every path, including a missing table, so it always pairs with
            // the LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
