using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Interfaces = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region - Table Validation Functions -
        #region - dmcontprps -
        /// <summary>
        /// Validates dmcontprps in three passes: a row scan for unreadable numbers, old dates and
        /// empty mandatory values, then a grouped duplicate-id query, then one orphan query per
        /// parent table. Each pass runs only when its rule type is enabled and the fields it needs
        /// exist, so an older schema without a column just skips that check instead of failing.
        /// </summary>
        private void ValidateTable_dmcontprps()
        {
            // Start table phase
            Feedback.HealthCheckerFeedback.LogPhaseStart($"Table dmcontprps", "dmcontprps", "Processing Purpose");

            // If table exists
            if (Database.DoesTableExist("dmcontprps"))
            {
                // Read field metadata
                string[] fieldNames = Database.GetAllFieldNames("dmcontprps", "");

                // Get a list of core number fields that cannot be blank
                var coreNumberFields = new List<string>();
                // Only numbers listed here are read in the row scan, so an overflowing value in
                // any other numeric column goes unreported. A field added here gets its read
                // failure recorded, and the integrity switch then skips it for that row.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.CoreDataValidation))
                {
                    // Each field is added only if present in the schema, so indexing the reader by
                    // name later cannot hit a missing column.
                    if (fieldNames.Contains("id"))
                        coreNumberFields.Add("id");
                    if (fieldNames.Contains("contid"))
                        coreNumberFields.Add("contid");
                    if (fieldNames.Contains("cnsntgby"))
                        coreNumberFields.Add("cnsntgby");
                    if (fieldNames.Contains("cnsntgrec"))
                        coreNumberFields.Add("cnsntgrec");
                    if (fieldNames.Contains("cnsntwby"))
                        coreNumberFields.Add("cnsntwby");
                    if (fieldNames.Contains("cnsntwrec"))
                        coreNumberFields.Add("cnsntwrec");
                }

                // Get a list of date fields to validate
                var dateFieldList = new List<KeyValuePair<int, string>>();
                // Keys are ordinal positions in the reader, not in fieldNames. The query selects
                // RecNo() as the first column, so every table column sits one place to the right;
                // for example, if "datecreated" is at index 3 of fieldNames, the reader reads it
                // at ordinal 4.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.InvalidDatesValidation))
                {
                    // Only dates present in the schema are checked, so a table version without one
                    // of these columns still validates.
                    if (fieldNames.Contains("datecreated"))
                        dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fieldNames.Contains("reviewdate"))
                        dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("reviewdate") + 1, "reviewdate"));
                    if (fieldNames.Contains("cnsntgdate"))
                        dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnsntgdate") + 1, "cnsntgdate"));
                    if (fieldNames.Contains("cnsntwdate"))
                        dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnsntwdate") + 1, "cnsntwdate"));
                }

                // Get a list of integrity fields to validate
                var integrityFieldList = new List<KeyValuePair<int, string>>();
                // Built regardless of rule settings, because the scan below still has to run when
                // only the mandatory-field rule is on. Each case then checks its own rule. The
                // same +1 offset for the leading recno column applies to these keys.
                if (fieldNames.Contains("id"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("contid"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid") + 1, "contid"));
                if (fieldNames.Contains("procprps"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("procprps") + 1, "procprps"));
                if (fieldNames.Contains("reviewdate"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("reviewdate") + 1, "reviewdate"));
                if (fieldNames.Contains("cnsntgdate"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnsntgdate") + 1, "cnsntgdate"));
                if (fieldNames.Contains("cnsntgrec"))
                    integrityFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnsntgrec") + 1, "cnsntgrec"));

                // Check table data
                if ((coreNumberFields.Count > 0) || (dateFieldList.Count > 0) || (integrityFieldList.Count > 0))
                {
                    // Check for invalid values
                    Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Timing key names the table, the section and the check. It must match the
                    // LogEndTime key below exactly so the two calls pair up.
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,Summary,Invalid values");

                    // Get data reader
                    var dataReader = Database.GetDataReader($"SELECT RecNo() as recno, * FROM dmcontprps", "dmcontprps", "");

                    // If we have a valid data reader
                    if (dataReader != null)
                    {
                        // processed counts field reads, not rows, because it is incremented inside
                        // the core-number loop. With six core fields, a batch message appears
                        // about every 16,667 rows. When the core rule is off, this never
                        // increments and no batch messages appear.
                        int processed = 0;
                        // isFirst is shared by every error logged in this scan. Only the first
                        // logged entry gets true, which presumably marks where the report starts
                        // listing this table's rows. The date messages always pass true instead.
                        bool isFirst = true;
                        // Counts batch messages, so progress text reads "batch 1", "batch 2" and
                        // so on.
                        int iProgressPhase = 0;
                        // The value read is discarded. The read is done only to find out whether
                        // the provider can convert the field.
                        string currentValue = "";

                        // Process data
                        while (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Get int hash fields that could not be read
                            var unreadableFields = new List<string>();
                            // A value too large for its declared column throws on read rather than
                            // returning. This loop catches that per field so one bad cell does not
                            // stop the whole scan.
                            foreach (string tableField in coreNumberFields)
                            {
                                // Try to read the field
                                try
                                {
                                    // The indexer is used for its side effect. It forces the OLE
                                    // DB provider to convert the stored value, which is where
                                    // overflow shows up.
                                    currentValue = dataReader[tableField].ToString();                                    
                                }
                                catch (InvalidOperationException e)
                                {
                                    // Matches the provider's own message text to give a clearer
                                    // explanation of overflow. If the provider's wording changes,
                                    // such errors fall through to the generic message but are
                                    // still logged and marked unreadable.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                            $"Cannot read value from '{$"dmcontprps.{tableField}"}'. " +
                                            $"The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", isFirst);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                            $"Cannot read value from '{$"dmcontprps.{tableField}"}'. Reason: {e.Message}.",
                                            "id", "Id", isFirst);

                                    // Recording the field here stops the integrity switch from
                                    // reading it again with GetDecimalSafe, which would throw the
                                    // same provider error outside any try.
                                    unreadableFields.Add(tableField);
                                    // Cleared so later entries for this table do not also claim to
                                    // be the first.
                                    isFirst = false;
                                }

                                catch (Exception e)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // unreadableFields, so the integrity checks still read it for
                                    // this row.
                                    Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                        $"Cannot read value from '{$"dmcontprps.{tableField}"}'. Reason: {e.Message}.",
                                        "id", "Id", isFirst);
                                    // Shared with the other log calls in this scan, so only the
                                    // first entry of the run is flagged.
                                    isFirst = false;
                                }

                                // Increment progress
                                processed++;
                                // Resetting at 100000 keeps the counter small and gives one
                                // progress message per 100000 field reads.
                                if (processed == 100000)
                                {
                                    // The batch number is reported so a long scan shows it is
                                    // still moving.
                                    iProgressPhase++;
                                    // Progress text only. Nothing here affects which rows are
                                    // checked.
                                    Feedback.HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iProgressPhase}");
                                    // Starts the next batch of 100000 reads.
                                    processed = 0;
                                }
                            }

                            // Check date fields
                            foreach (KeyValuePair<int, string> tableField in dateFieldList)
                            {
                                // If not a null field
                                if (!dataReader.IsDBNull(tableField.Key))
                                {
                                    // Get field value
                                    var fieldValue = dataReader.GetDateTime(tableField.Key);

                                    // If value is before 1899
                                    if (fieldValue.Year < 1899)
                                    {
                                        // Check if date is valid
                                        if (fieldValue.Year < 1753)
                                            Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                $"Invalid date '{fieldValue.ToString("dd/MM/yyyy")}' in field '{tableField.Value}'. " +
                                                $"Cannot have a date prior to 01/01/1753.",
                                                "id", "Unique ID", true);
                                        else
                                            Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                $"Suspect date '{fieldValue.ToString("dd/MM/yyyy")}' in field '{tableField.Value}'. " +
                                                $"Very old date encountered.",
                                                "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check to see if record is actively used
                            bool isActive = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Check integrity fields
                            foreach (KeyValuePair<int, string> tableField in integrityFieldList)
                            {
                                // If we do not have an unreadable field
                                if (!unreadableFields.Contains(tableField.Value))
                                {
                                    // Switch tablefield
                                    switch (tableField.Value)
                                    {
                                        // The id case alone skips a zero value during a
                                        // pre-migration health check. A zero id counts as empty
                                        // only in a normal check; a null counts as empty in both.
                                        case "id":
                                            // Every case checks this rule itself, because the
                                            // integrity list is built whether or not the rule is
                                            // on.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // Zero values are ignored by the pre-GDPR migration process
                                                if (dataReader.IsDBNull(tableField.Key) || (dataReader.GetDecimalSafe(tableField.Key) == 0M && !IsPreMigrationHealthCheck))
                                                {
                                                    // Rows with state "2" get a warning rather than an
                                                    // error for an empty mandatory field. All other
                                                    // states, including a null state, get an error. This
                                                    // same split is repeated in every case below.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.id' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.id' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Cleared so only the first logged entry is flagged
                                                    // as the first for this table.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the id case so the other field cases are not
                                            // run for it.
                                            break;

                                        // A date equal to VariantBlankDate counts as empty as well
                                        // as a null, because the database may store a blank date
                                        // as that value rather than as null.
                                        case "datecreated":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // GetDateTime is called only after IsDBNull, so a
                                                // null never reaches the conversion.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetDateTime(tableField.Key) == VariantBlankDate)
                                                {
                                                    // Uses the same state "2" warning-versus-error split
                                                    // as the id case.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.datecreated' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.datecreated' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the datecreated case.
                                            break;

                                        // Same blank-date test as datecreated.
                                        case "datemodified":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // A null or a VariantBlankDate value both count as
                                                // missing.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetDateTime(tableField.Key) == VariantBlankDate)
                                                {
                                                    // Uses the same state "2" warning-versus-error
                                                    // split.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.datemodified' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.datemodified' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the datemodified case.
                                            break;

                                        // A state of zero counts as empty. Such a row can never be
                                        // active, so an empty state is always reported as an
                                        // error, never a warning.
                                        case "state":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // state is read as a 16-bit integer here, while
                                                // isActive compares its text to "2". Both views of
                                                // the column must agree.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetInt16Safe(tableField.Key) == 0)
                                                {
                                                    // An empty state makes isActive false, so only the
                                                    // error branch below is reached.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.state' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.state' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the state case.
                                            break;

                                        // Unlike id, a zero contid counts as empty even during a
                                        // pre-migration check.
                                        case "contid":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // contid is also a core number field, so this line
                                                // is reached only if the read earlier in this row
                                                // did not fail.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetDecimalSafe(tableField.Key) == 0M)
                                                {
                                                    // Uses the same state "2" warning-versus-error
                                                    // split.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.contid' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.contid' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the contid case.
                                            break;

                                        // An empty code counts as missing. The orphan check below
                                        // deliberately skips empty codes, so this check is what
                                        // reports them.
                                        case "procprps":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // Compared as an empty string, which relies on
                                                // GetStringSafe returning the value in a form that
                                                // equals "" when blank.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetStringSafe(tableField.Key) == "")
                                                {
                                                    // Uses the same state "2" warning-versus-error
                                                    // split.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.procprps' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.procprps' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the procprps case.
                                            break;

                                        // A review date is mandatory, so a null or
                                        // VariantBlankDate is reported.
                                        case "reviewdate":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // A null or a VariantBlankDate value both count as
                                                // missing.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetDateTime(tableField.Key) == VariantBlankDate)
                                                {
                                                    // Uses the same state "2" warning-versus-error
                                                    // split.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.reviewdate' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.reviewdate' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the reviewdate case.
                                            break;

                                        // Only the consent-given date is checked as mandatory.
                                        // cnsntwdate is checked for old values but never reported
                                        // as empty.
                                        case "cnsntgdate":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // A null or a VariantBlankDate value both count as
                                                // missing.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetDateTime(tableField.Key) == VariantBlankDate)
                                                {
                                                    // Uses the same state "2" warning-versus-error
                                                    // split.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.cnsntgdate' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.cnsntgdate' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the cnsntgdate case.
                                            break;

                                        // A zero counts as missing. cnsntgrec is also a core
                                        // number field, so it is tested only if it was readable in
                                        // this row.
                                        case "cnsntgrec":
                                            // Checked per case so the switch does nothing when the
                                            // mandatory-field rule is off.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MissingMandatoryFieldsValidation))
                                            {
                                                // A null or a zero value both count as missing.
                                                if (dataReader.IsDBNull(tableField.Key) || dataReader.GetDecimalSafe(tableField.Key) == 0M)
                                                {
                                                    // Uses the same state "2" warning-versus-error
                                                    // split.
                                                    if (isActive)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.cnsntgrec' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                                        $"Field 'dmcontprps.cnsntgrec' value is empty but should have a value",
                                                        "id", "Id", isFirst);
                                                    // Shared flag, so only the first logged entry is
                                                    // flagged.
                                                    isFirst = false;
                                                }
                                            }
                                            // Ends the cnsntgrec case.
                                            break;
                                    }
                                }
                            }
                        }

                        // Close data reader
                        dataReader.Close();
                        // The reader is closed on normal exit and on cancellation, because the
                        // loop ends either way before this point.
                        dataReader = null;
                    }
                    // Logged even when the reader could not be opened, so the start and end timing
                    // entries always pair up.
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DuplicateValueValidation))
                {
                    // Started before the cancellation and schema checks, so timing is logged even
                    // when the query is skipped.
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,Summary,Duplicates");
                    // Duplicates are skipped during a pre-migration check, which fits the id check
                    // above tolerating zero ids then; many zero ids would all look like
                    // duplicates.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // Shown only when the duplicate query actually runs.
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each duplicated id value, not each duplicate record,
                        // so three rows sharing an id give one message.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmcontprps GROUP BY id HAVING count(*) > 1", "dmcontprps", "");

                        // A null reader means the query could not be run, so the duplicate check
                        // is silently skipped.
                        if (dataReader != null)
                        {
                            // Here the counter is used only for the first-entry flag. Resetting it
                            // at 100000 also flags every 100001st row as a first entry.
                            int processed = 0;
                            // This loop does not check for cancellation, so once started, a
                            // duplicate query runs to completion.
                            while (dataReader.Read())
                            {
                                // Reads the grouped id expression rather than a record, since each
                                // row is one group.
                                Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                    "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id", processed == 0);

                                // Increment progress
                                processed++;
                                // Resets the count after 100000 rows. No progress message is shown
                                // here.
                                if (processed == 100000)
                                    processed = 0;
                            }

                            // Close data reader
                            dataReader.Close();
                            // Released after closing. This reader is local to this block, separate
                            // from the scan's reader.
                            dataReader = null;
                        }
                    }
                    // Always paired with the start entry above, even when the check was skipped.
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,Summary,Duplicates");
                }

                // Check for referential integrity issues
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.ForeignKeyValidation))
                {
                    // dmcont
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contid"))
                    {
                        // One timing key per parent table, so each orphan query is timed on its
                        // own.
                        Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,dmcont,Orphans");
                        // The same message is repeated for each parent table checked.
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // If the parent table lacks the key column, the join below is not
                        // attempted.
                        string[] parentFieldNames = Database.GetAllFieldNames("dmcont", "dmcontprps");

                        // Needs the parent's key column to exist, or the query would fail.
                        if (parentFieldNames.Contains("contid"))
                        {
                            // Rows with contid zero are excluded, so zero is treated as "no
                            // contact" here, and the mandatory check reports it instead. Selecting
                            // recno first keeps the same column layout the logger gets from the
                            // main scan.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.*" +
                                " FROM dmcontprps child" +
                                " LEFT OUTER JOIN dmcont parent on child.contid == parent.contid" +
                                " where IsNull(parent.contid) and (child.contid != 0) ", "dmcontprps", "");

                            // A null reader means the query could not be run, so this orphan check
                            // is skipped.
                            if (dataReader != null)
                            {
                                // Used only to flag the first entry for this parent table.
                                int processed = 0;
                                // Not cancellable mid-query, so it runs until the reader is
                                // exhausted.
                                while (dataReader.Read())
                                {
                                    // Each orphan gets its own error showing the unmatched key
                                    // value.
                                    Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                        "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + dataReader["contid"].ToKeyDisplayText() + "'",
                                        "id", "Id", processed == 0);

                                    // Increment progress
                                    processed++;
                                    // Resets the count after 100000 rows. No progress message is
                                    // shown.
                                    if (processed == 100000)
                                        processed = 0;
                                }

                                // Close data reader
                                dataReader.Close();
                                // Released after closing.
                                dataReader = null;
                            }
                        }
                        // Logged even when the parent's key column is missing.
                        Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,dmcont,Orphans");
                    }

                    // dmspeccnd
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("speccnd"))
                    {
                        // This timing key must match the LogEndTime key below.
                        Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,dmspeccnd,Orphans");
                        // The same message is repeated for each parent table checked.
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Checks the parent's schema before joining on it.
                        string[] parentFieldNames = Database.GetAllFieldNames("dmspeccnd", "dmcontprps");

                        // The parent key here is named code, not speccnd.
                        if (parentFieldNames.Contains("code"))
                        {
                            // Blank speccnd values are excluded, because an empty code means no
                            // condition was set. No mandatory check exists for speccnd, so a blank
                            // value is never reported.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.*" +
                                " FROM dmcontprps child" +
                                " LEFT OUTER JOIN dmspeccnd parent on child.speccnd == parent.code" +
                                " where IsNull(parent.code) and (child.speccnd != \"\") ", "dmcontprps", "");

                            // A null reader means the query could not be run, so this orphan check
                            // is skipped.
                            if (dataReader != null)
                            {
                                // Used only to flag the first entry for this parent table.
                                int processed = 0;
                                // Runs until the reader is exhausted; cancellation is not checked
                                // inside this loop.
                                while (dataReader.Read())
                                {
                                    // Each orphan gets its own error showing the unmatched key
                                    // value.
                                    Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                        "Referential integrity issue. No matching record can be found in 'dmspeccnd' for foreign key '" + dataReader["speccnd"].ToKeyDisplayText() + "'",
                                        "id", "Id", processed == 0);

                                    // Increment progress
                                    processed++;
                                    // Resets the count after 100000 rows. No progress message is
                                    // shown.
                                    if (processed == 100000)
                                        processed = 0;
                                }

                                // Close data reader
                                dataReader.Close();
                                // Released after closing.
                                dataReader = null;
                            }
                        }
                        // Logged even when the parent's key column is missing.
                        Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,dmspeccnd,Orphans");
                    }

                    // dmprocprps
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("procprps"))
                    {
                        // This timing key must match the LogEndTime key below.
                        Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmcontprps,dmprocprps,Orphans");
                        // The same message is repeated for each parent table checked.
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Checks the parent's schema before joining on it.
                        string[] parentFieldNames = Database.GetAllFieldNames("dmprocprps", "dmcontprps");

                        // The parent key here is named code, not procprps.
                        if (parentFieldNames.Contains("code"))
                        {
                            // Blank procprps values are excluded here, because the mandatory-field
                            // check already reports them.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.*" +
                                " FROM dmcontprps child" +
                                " LEFT OUTER JOIN dmprocprps parent on child.procprps == parent.code" +
                                " where IsNull(parent.code) and (child.procprps != \"\") ", "dmcontprps", "");

                            // A null reader means the query could not be run, so this orphan check
                            // is skipped.
                            if (dataReader != null)
                            {
                                // Used only to flag the first entry for this parent table.
                                int processed = 0;
                                // Runs until the reader is exhausted; cancellation is not checked
                                // inside this loop.
                                while (dataReader.Read())
                                {
                                    // Each orphan gets its own error showing the unmatched key
                                    // value.
                                    Feedback.HealthCheckerFeedback.LogTableError("dmcontprps", dataReader,
                                        "Referential integrity issue. No matching record can be found in 'dmprocprps' for foreign key '" + dataReader["procprps"].ToKeyDisplayText() + "'",
                                        "id", "Id", processed == 0);

                                    // Increment progress
                                    processed++;
                                    // Resets the count after 100000 rows. No progress message is
                                    // shown.
                                    if (processed == 100000)
                                        processed = 0;
                                }

                                // Close data reader
                                dataReader.Close();
                                // Released after closing.
                                dataReader = null;
                            }
                        }
                        // Logged even when the parent's key column is missing.
                        Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,dmprocprps,Orphans");
                    }

                    // End module
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmcontprps,Orphans");
                }
            }

            // End phase
            Feedback.HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #endregion

    }
}
