using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using static Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Checks the jphead table in up to two passes. The first reads every row for unreadable
        /// values, very old dates and empty key fields. The second runs grouped queries for
        /// duplicate jf_profile and id values. Each part runs only where its rule and its columns
        /// are present, and the whole check is skipped if the table does not exist.
        /// </summary>
        private void ValidateTable_jphead()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jphead", "jphead", "Framework");

            // jphead - Job Header
            if (Database.DoesTableExist("jphead"))
            {
                // Procedure for all fields

                // Get column info for exception reporting
                string[] F = Database.GetAllFieldNames("jphead");

                //
                // Exclusions based on Rule Checks
                //

                // ID Character
                List<string> CharCheckExceptions = new();
                // The id column is the only field read for unreadable values, and only when the
                // illegal character rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.IllegalCharacterCheck))
                {
                    if (F.Contains("id"))
                        CharCheckExceptions.Add("id");
                }

                // Dates prior to 1899
                List<KeyValuePair<int, string>> pre1899Exceptions = new();
                // Each date column is added only if it exists. The int key is the column's
                // position in F, which is later used as the reader ordinal.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeViolationCheck))
                {
                    if (F.Contains("datecreated"))
                        pre1899Exceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("datecreated"), "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.DateRangeViolationCheck))
                        if (F.Contains("datemodified"))
                            pre1899Exceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("datemodified"), "datemodified"));
                    if (DoCheckRule(HealthCheckerRuleTypes.DateRangeViolationCheck))
                        if (F.Contains("sq_crdate"))
                            pre1899Exceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.DateRangeViolationCheck))
                        if (F.Contains("sq_amdate"))
                            pre1899Exceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                // Get Primary Key info
                List<KeyValuePair<int, string>> pkExceptions = new();
                // This list is built whether or not the missing-value rule is on. Because of that,
                // the row pass runs whenever any of these columns exists.
                if (F.Contains("id"))
                    pkExceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("id"), "id"));
                if (F.Contains("datecreated"))
                    pkExceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("datecreated"), "datecreated"));
                if (F.Contains("datemodified"))
                    pkExceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("datemodified"), "datemodified"));
                if (F.Contains("state"))
                    pkExceptions.Add(new KeyValuePair<int, string>(F.GetArrayIndex("state"), "state"));

                //
                //  General checks of data - only execute if rules are in place

                if (CharCheckExceptions.Count > 0 || pre1899Exceptions.Count > 0 || pkExceptions.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jphead,Summary,Invalid values");

                    // The ordinals in pre1899Exceptions and pkExceptions come from the position of
                    // each name in F. They are used directly against this SELECT *, so they only
                    // line up if GetAllFieldNames returns the columns in the same order as the
                    // reader does.
                    SqlDataReader hlogReader = Database.GetDataReader("SELECT * FROM [jphead]", "jphead");

                    if (hlogReader != null)
                    {
                        // Progress reporting
                        int itemDisplayCounter = 0;
                        // This stays true until the first error or warning from the row pass is
                        // logged. It is passed as the "first" flag so the feedback can treat that
                        // entry differently. The date checks always pass true.
                        bool firstError = true;
                        int batchCounter = 0;

                        string v = string.Empty;

                        // Cancellation is checked before each row is read. Stopping part way still
                        // reaches the Close below, so the reader is released before the duplicate
                        // queries open their own.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && hlogReader.Read())
                        {
                            // data type check
                            List<string> DataTypeExceptions = new();
                            foreach (var fieldName in CharCheckExceptions)
                            {
                                try
                                {
                                    v = hlogReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exc)
                                {
                                    // Only this path adds the field to DataTypeExceptions, which
                                    // makes the key check below skip that field for this row. The
                                    // message prefix is what identifies a stored decimal that does
                                    // not fit the field.
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jphead", hlogReader, $"Cannot read value from 'jphead.{fieldName}'. " +
                                                    $"The most likely reason for this is that the value assigned to the field is " +
                                                    $"too large for the field to hold.", "jf_profile", "Framework", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jphead", hlogReader, $"Cannot read value from 'jphead.{fieldName}'. Reason: " + exc.Message + ".", "jf_profile", "Framework", firstError);
                                    DataTypeExceptions.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("jphead", hlogReader, $"Cannot read value from 'jphead.{fieldName}'. Reason: " + exc.Message + ".", "jf_profile", "Framework", firstError);
                                    firstError = false;
                                }

                                itemDisplayCounter++;
                                // The counter goes up once per field read, not once per row. With
                                // one field in CharCheckExceptions, one batch message appears
                                // every 100,000 rows. With two fields, it appears every 50,000
                                // rows.
                                if (itemDisplayCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    itemDisplayCounter = 0;
                                }
                            }

                            // Pre 1899 Date Check
                            foreach (KeyValuePair<int, string> fieldName in pre1899Exceptions)
                            {
                                if (!hlogReader.IsDBNull(fieldName.Key))
                                {
                                    // Dates from 1753 up to 1898 give a warning, and dates before
                                    // 1753 give an error. For example, 1850 gives a warning and
                                    // 1700 gives an error. 1753 is the earliest year the SQL
                                    // Server datetime type can hold.
                                    if (hlogReader.GetDateTime(fieldName.Key).Year < 1899)
                                    {
                                        DateTime v1 = hlogReader.GetDateTime(fieldName.Key);
                                        if (v1.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jphead", hlogReader, $"Invalid date '{v1:dd/MM/yyyy}' in field '{fieldName.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jphead", hlogReader, $"Suspect date '{v1:dd/MM/yyyy}' in field '{fieldName.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Primary Key IsNull/IsEmpty Check
                            bool recordLocked = (F.Contains("state") && hlogReader["state"].ToString() == "2");
                            // A row whose state reads "2" counts as locked. Its empty-key problems
                            // are logged as warnings instead of errors. The missing-value rule is
                            // checked per field here, so this loop makes no report when that rule
                            // is off, even though the row pass still runs.
                            foreach (KeyValuePair<int, string> pk in pkExceptions)
                            {
                                if (!DataTypeExceptions.Contains(pk.Value))
                                {
                                    switch (pk.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValueCheck))
                                            {
                                                // A zero id counts as empty only outside a
                                                // pre-migration check. Before migration, a zero id
                                                // is accepted, and only NULL is reported.
                                                if (hlogReader.IsDBNull(pk.Key) || ((hlogReader.GetInt32Safe(pk.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("jphead", hlogReader, "Field 'jphead.id' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jphead", hlogReader, "Field 'jphead.id' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValueCheck))
                                            {
                                                // Besides NULL, a date equal to VariantBlankDate
                                                // also counts as empty.
                                                if (hlogReader.IsDBNull(pk.Key) || ((hlogReader.GetDateTime(pk.Key) == VariantBlankDate)))
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("jphead", hlogReader, "Field 'jphead.datecreated' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jphead", hlogReader, "Field 'jphead.datecreated' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValueCheck))
                                            {
                                                if (hlogReader.IsDBNull(pk.Key) || ((hlogReader.GetDateTime(pk.Key) == VariantBlankDate)))
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("jphead", hlogReader, "Field 'jphead.datemodified' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jphead", hlogReader, "Field 'jphead.datemodified' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValueCheck))
                                            {
                                                // A state of 0 counts as empty, the same as NULL.
                                                if (hlogReader.IsDBNull(pk.Key) || hlogReader.GetInt16Safe(pk.Key) == 0)
                                                {
                                                    if (recordLocked)
                                                        HealthCheckerFeedback.LogTableWarning("jphead", hlogReader, "Field 'jphead.state' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jphead", hlogReader, "Field 'jphead.state' value is empty but should have a value", "jf_profile", "Framework", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // This releases the reader before any duplicate query opens another one on
                        // the same connection.
                        hlogReader.Close();
                        hlogReader = null;
                    }

                    // This closes the timing started above, so it must stay paired with the start
                    // of "Invalid values".
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jphead,Summary,Invalid values");
                }

                // Check for duplicates and nulls
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jphead,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (F.Contains("jf_profile"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each row returned here is one jf_profile value that appears more
                            // than once. This check also runs in a pre-migration check, unlike the
                            // id check below.
                            SqlDataReader dupeReader = Database.GetDataReader("SELECT [jf_profile], count(*) FROM [jphead] GROUP BY [jf_profile] HAVING count(*) > 1", "jphead");
                            if (dupeReader != null)
                            {
                                int lc = 0;

                                while (dupeReader.Read())
                                {
                                    // Since lc == 0, the first duplicate, and every 100,000th
                                    // after it, is logged with the "first" flag set.
                                    HealthCheckerFeedback.LogTableError("jphead", dupeReader, $"Duplicate values '{dupeReader.GetExpression("jf_profile")}' found in 'jf_profile'. This should be unique.", "jf_profile", "Framework", lc == 0);

                                    lc++;
                                    if (lc == 100000) lc = 0;
                                }

                                dupeReader.Close();
                                dupeReader = null;
                            }
                        }

                    // Duplicate ids are not looked for before migration, which matches how zero
                    // ids are accepted at that stage.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (F.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Each returned row is one id value held by more than one record.
                                SqlDataReader dupeReader = Database.GetDataReader("SELECT [id], count(*) FROM [jphead] GROUP BY [id] HAVING count(*) > 1", "jphead");
                                if (dupeReader != null)
                                {
                                    int lc = 0;

                                    while (dupeReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("jphead", dupeReader, $"Duplicate values '{dupeReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", lc == 0);

                                        lc++;
                                        if (lc == 100000) lc = 0;
                                    }

                                    dupeReader.Close();
                                    dupeReader = null;
                                }
                            }

                    // This runs even if the process was cancelled or both duplicate queries were
                    // skipped, so the Duplicates timing is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jphead,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
