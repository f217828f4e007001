/*
 * Checks the sname table of a company database and reports each problem to HealthCheckerFeedback
 * as an error or a warning, keyed on sn_account or id. The work runs in stages inside one logged
 * phase. First, a single scan of the whole table probes whether values can be read, flags very old
 * dates, and tests required values, numeric ranges, code lists and BIC/IBAN patterns. Next,
 * grouped queries find repeated sn_account and id values. Last, left outer joins find foreign keys
 * with no parent row in vcntry, slook, sprfls, sterms or cware. A check runs only when DoCheckRule
 * enables its rule type and the columns it needs exist, and each later stage is skipped once the
 * feedback result records a cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing; every finding leaves through HealthCheckerFeedback calls. It relies on
        /// state held by the class: Database to read field lists and run queries,
        /// IsPreMigrationHealthCheck to relax the id checks, and VariantBlankDate as the blank-date
        /// marker. LogPhaseStart at the top and LogPhaseEnd at the bottom enclose every message
        /// written for this table, including the timing entries.
        /// </summary>
        private void ValidateTable_sname()
        {
            // The table name is repeated as a string literal in every log call, query and timing
            // key below, so renaming the table or its module caption means changing each of those
            // literals together.
            HealthCheckerFeedback.LogPhaseStart("Table sname", "sname", "Accounts (SL)");

            // When the table is absent, every check is skipped and control drops straight to
            // LogPhaseEnd. A missing table therefore produces an empty phase, not a finding.
            if (Database.DoesTableExist("sname"))
            {
                // Get the table's fields
                var fieldNames = Database.GetAllFieldNames("sname");

                // Create a list to hold fields that need to be checked for missing values //
                var fieldsToCheckForMissingValues = new List<string>();

                // Each line adds a column only when the MissingValue rule is on and the column
                // exists, so the list is empty when the rule is off. In the scan, this list drives
                // a readability probe of each value, not a blank-value test. DoCheckRule is called
                // again on every line with the same argument.
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("id")) fieldsToCheckForMissingValues.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_trnover")) fieldsToCheckForMissingValues.Add("sn_trnover");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_currbal")) fieldsToCheckForMissingValues.Add("sn_currbal");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_crlim")) fieldsToCheckForMissingValues.Add("sn_crlim");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_ordrbal")) fieldsToCheckForMissingValues.Add("sn_ordrbal");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_priorty")) fieldsToCheckForMissingValues.Add("sn_priorty");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_nextpay")) fieldsToCheckForMissingValues.Add("sn_nextpay");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_dl_flag")) fieldsToCheckForMissingValues.Add("sn_dl_flag");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_docmail")) fieldsToCheckForMissingValues.Add("sn_docmail");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_crdrate")) fieldsToCheckForMissingValues.Add("sn_crdrate");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_dl_pubid")) fieldsToCheckForMissingValues.Add("sn_dl_pubid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingValue) && fieldNames.Contains("sn_ovravmt")) fieldsToCheckForMissingValues.Add("sn_ovravmt");

                // Create a list to hold DateTime fields that may need to be checked for missing values //
                var fieldIndicesToCheckForMissingValues = new List<KeyValuePair<int, string>>();

                // Stores reader ordinals, not names, because the date test reads by position. The
                // +1 is needed because the scan query selects RecNo() before *, which shifts every
                // table column one place to the right. For example, datecreated at index 3 in
                // fieldNames is read from ordinal 4. This only works if GetAllFieldNames lists
                // columns in the order that * expands to.
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("datecreated")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("datemodified")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_lastinv")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_lastinv") + 1, "sn_lastinv"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_lastrec")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_lastrec") + 1, "sn_lastrec"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_dl_date")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_dl_date") + 1, "sn_dl_date"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_lupdate")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_lupdate") + 1, "sn_lupdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_fcreate")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_fcreate") + 1, "sn_fcreate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_trndate")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_trndate") + 1, "sn_trndate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_cldate")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_cldate") + 1, "sn_cldate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.MissingDateValue) && fieldNames.Contains("sn_crdchck")) fieldIndicesToCheckForMissingValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_crdchck") + 1, "sn_crdchck"));

                // Create a list to hold fields with specific constraints, for more efficient querying //
                var specificFieldIndices = new List<KeyValuePair<int, string>>();

                // This list is built without testing any rule, so every column listed here that
                // exists is visited on every record; each switch case then tests its own rule. The
                // ordinals use the same +1 offset as the date list. A column the table lacks is
                // never added, so its checks never run.
                if (fieldNames.Contains("id")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                // datecreated and datemodified are in both this list and the date list. Each is
                // therefore visited twice per record: once for a too-old value and once for a
                // blank value.
                if (fieldNames.Contains("datecreated")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("sn_account")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_account") + 1, "sn_account"));
                if (fieldNames.Contains("sn_name")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_name") + 1, "sn_name"));
                // The numeric columns here are also in the probe list when MissingValue is on. If
                // a probe fails for a record, the column is dropped from the switch for that
                // record only.
                if (fieldNames.Contains("sn_trnover")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_trnover") + 1, "sn_trnover"));
                if (fieldNames.Contains("sn_currbal")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_currbal") + 1, "sn_currbal"));
                if (fieldNames.Contains("sn_crlim")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_crlim") + 1, "sn_crlim"));
                if (fieldNames.Contains("sn_ordrbal")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_ordrbal") + 1, "sn_ordrbal"));
                if (fieldNames.Contains("sn_priorty")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_priorty") + 1, "sn_priorty"));
                if (fieldNames.Contains("sn_nextpay")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_nextpay") + 1, "sn_nextpay"));
                if (fieldNames.Contains("sn_dl_flag")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_dl_flag") + 1, "sn_dl_flag"));
                // sn_estore, sn_bic and sn_iban are not in the probe list, so no failed probe can
                // remove them and the switch visits them on every record.
                if (fieldNames.Contains("sn_estore")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_estore") + 1, "sn_estore"));
                if (fieldNames.Contains("sn_crdrate")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_crdrate") + 1, "sn_crdrate"));
                if (fieldNames.Contains("sn_bic")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_bic") + 1, "sn_bic"));
                if (fieldNames.Contains("sn_iban")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_iban") + 1, "sn_iban"));
                if (fieldNames.Contains("sn_dl_pubid")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_dl_pubid") + 1, "sn_dl_pubid"));
                if (fieldNames.Contains("sn_ovravmt")) specificFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sn_ovravmt") + 1, "sn_ovravmt"));

                // Only perform a table scan if absolutely necessary to reduce processing time significantly on huge databases //
                if (fieldsToCheckForMissingValues.Count > 0 || fieldIndicesToCheckForMissingValues.Count > 0 || specificFieldIndices.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key string is passed to LogEndTime after the reader block. The
                    // timing pair is closed whether or not the reader was obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sname,Summary,Invalid values");
                    // recno comes first so that each logged row can carry its record number, and
                    // this is also what produces the one-column shift behind every +1 above. A
                    // null reader skips the whole scan but still reaches the end-time log.
                    var fieldScanDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sname", "sname");
                    if (fieldScanDataReader != null)
                    {
                        // Create counter for long database reads //
                        var lineCounter = 0;
                        // This flag is passed to every log call in the scan except the date ones.
                        // It starts true and is cleared after the first finding, so only the first
                        // message of the whole scan asks for the unique reference to be displayed.
                        // It is never set back to true for later records.
                        var displayUniqueReference = true;
                        // Counts completed blocks of 100000 probe reads and numbers the progress
                        // messages.
                        var batchCounter = 0;
                        // Used to move values from the database during validation
                        var tempStringValue = string.Empty;

                        // Iterate through every record in the file and check the fields of which we need to know record counts //
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && fieldScanDataReader.Read())
                        {
                            // Recreated for each record. It names the fields whose probe threw
                            // InvalidOperationException on this record, and the switch below skips
                            // them, so a value that could not be read is not read again for
                            // required or range tests.
                            var fieldIndicesToTryAndLoad = new List<string>();
                            // Check we can read values from the database, if not most likely reason is that a conversion error occurred when data in a field doesn't convert to expected type e.g. getInt16Safe was called against a numeric column with a value stored that exceeds the limits of Int16
                            foreach (var field in fieldsToCheckForMissingValues)
                            {
                                // Workaround for Validation engine bug
                                // When the validation engine can't read a value from a database field using GetInt16Safe it counts it as a blank, whereas it is actually greater than 32767 (too big). We then have the situation where the validation engine can generate errors trying to log the value later.
                                // So workaround is to call database[field].ToString() up front. If there is an issue, we log it. 
                                // By referencing it up front it will be early in the stack trace making it easy to spot.
                                try
                                {
                                    // Workaround for Validation engine bug
                                    tempStringValue = fieldScanDataReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // Decimal overflow from the provider is recognised by this
                                    // message prefix and reported as a value too large for its
                                    // field. Any other InvalidOperationException is reported with
                                    // its own message text. Both branches log an error keyed on
                                    // sn_account, and both mark the field as unreadable.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Cannot read value from 'sname." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "sn_account", "Account", displayUniqueReference);
                                    else
                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Cannot read value from 'sname." + field + "'. Reason: " + ex.Message + ".", "sn_account", "Account", displayUniqueReference);
                                    // Only the InvalidOperationException path adds the field to
                                    // this list. A field that fails with any other exception is
                                    // logged in the next catch but is still visited by the switch
                                    // below.
                                    fieldIndicesToTryAndLoad.Add(field);
                                    displayUniqueReference = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // This general catch logs the failure and clears the flag but
                                    // does not record the field, so later tests for this record
                                    // may try to read it again.
                                    HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Cannot read value from 'sname." + field + "'. Reason: " + ex.Message + ".", "sn_account", "Account", displayUniqueReference);
                                    displayUniqueReference = false;
                                }

                                // The counter advances once per probed field, not once per record.
                                // With all twelve fields probed, it reaches 100000 during record
                                // 8334: 12 × 8333 = 99996, plus four more reads. With the
                                // MissingValue rule off the counter never moves, so no batch
                                // messages appear at all.
                                lineCounter++;
                                if (lineCounter == 100000)
                                {
                                    // batchCounter keeps growing for the whole scan while
                                    // lineCounter restarts at zero, so the messages read batch 1,
                                    // batch 2 and so on.
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    lineCounter = 0;
                                }
                            }

                            // Check all required datetime fields //
                            foreach (var fieldIndex in fieldIndicesToCheckForMissingValues)
                            {
                                // IsDBNull guards GetDateTime so that a null date is skipped
                                // rather than read. Only years before 1899 go further. For
                                // example, a date in 1700 is below 1753 and logged as an error, a
                                // date in 1850 is logged as a warning, and any year from 1899 on
                                // passes silently. These two calls key the row on id and pass true
                                // for the unique-reference flag instead of using
                                // displayUniqueReference.
                                if (!fieldScanDataReader.IsDBNull(fieldIndex.Key) && fieldScanDataReader.GetDateTime(fieldIndex.Key).Year < 1899)
                                {
                                    // The value is read a second time to build the message. The
                                    // year tests use this local copy.
                                    var date = fieldScanDataReader.GetDateTime(fieldIndex.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check whether this is the draft/incomplete record, as it may not need validating if it is //
                            var isDraftIncompleteRecord = fieldNames.Contains("state") && fieldScanDataReader["state"].ToString() == "2";

                            // Check all required fields //
                            foreach (var keyValuePair in specificFieldIndices)
                            {
                                // Fields that failed the readability probe on this record are
                                // skipped entirely. Fields that were never probed, such as
                                // sn_account or sn_bic, reach the switch on every record.
                                if (!fieldIndicesToTryAndLoad.Contains(keyValuePair.Value))
                                {
                                    // Dispatches on column name, and each case tests its own rule
                                    // first, so a disabled rule makes its case do nothing.
                                    // sn_trnover, sn_currbal and sn_ordrbal log range problems as
                                    // warnings. The other numeric cases log them as errors. The
                                    // code and format cases log warnings.
                                    switch (keyValuePair.Value)
                                    {
                                        case "id":
                                            // A null id is always reported. A zero id, read with
                                            // GetDecimalSafe, is reported only outside a
                                            // pre-migration check. So in a pre-migration run an id
                                            // of 0 passes, while a null id is still flagged.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Check for empty value in a required field //
                                                if (fieldScanDataReader.IsDBNull(keyValuePair.Key) || (fieldScanDataReader.GetDecimalSafe(keyValuePair.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                                {
                                                    // Draft rows (state "2") get a warning and all other
                                                    // rows an error, with identical text. Either way the
                                                    // unique-reference flag is then cleared, so later
                                                    // messages omit it.
                                                    if (isDraftIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.id' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    else HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Field 'sname.id' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    displayUniqueReference = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // Here "empty" means null or equal to the class's
                                            // VariantBlankDate value. A non-null value is read
                                            // with GetDateTime and compared exactly, so any other
                                            // date passes this test.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Check for empty value in a required field //
                                                if (fieldScanDataReader.IsDBNull(keyValuePair.Key) || fieldScanDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.datecreated' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    else HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Field 'sname.datecreated' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    displayUniqueReference = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // Uses the same test as datecreated. Because both date
                                            // columns are also in the date list, a very old
                                            // non-blank value is reported by the date test, while
                                            // a blank value is reported here.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Check for empty value in a required field //
                                                if (fieldScanDataReader.IsDBNull(keyValuePair.Key) || fieldScanDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.datemodified' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    else HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Field 'sname.datemodified' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    displayUniqueReference = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // state counts as empty when it is null or reads as
                                            // zero through GetInt16Safe. Draft detection compares
                                            // the text with "2", so a row whose state is 0 is
                                            // never a draft and always gets an error here.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Check for empty value in a required field //
                                                if (fieldScanDataReader.IsDBNull(keyValuePair.Key) || fieldScanDataReader.GetInt16Safe(keyValuePair.Key) == 0)
                                                {
                                                    if (isDraftIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.state' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    else HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Field 'sname.state' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    displayUniqueReference = false;
                                                }
                                            }
                                            break;
                                        case "sn_account":
                                            // An account code counts as empty when it is null or
                                            // when GetStringSafe returns an empty string. Every
                                            // scan message except the date ones names this column
                                            // as the row reference.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Check for empty value in a required field //
                                                if (fieldScanDataReader.IsDBNull(keyValuePair.Key) || fieldScanDataReader.GetStringSafe(keyValuePair.Key) == "")
                                                {
                                                    if (isDraftIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.sn_account' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    else HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Field 'sname.sn_account' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    displayUniqueReference = false;
                                                }
                                            }
                                            break;
                                        case "sn_name":
                                            // sn_name uses the same null-or-empty test as
                                            // sn_account, with the same draft downgrade.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Check for empty value in a required field //
                                                if (fieldScanDataReader.IsDBNull(keyValuePair.Key) || fieldScanDataReader.GetStringSafe(keyValuePair.Key) == "")
                                                {
                                                    if (isDraftIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.sn_name' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    else HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, "Field 'sname.sn_name' value is empty but should have a value", "sn_account", "Account", displayUniqueReference);
                                                    displayUniqueReference = false;
                                                }
                                            }
                                            break;
                                        case "sn_trnover":
                                            // Both range tests skip a value of zero before
                                            // comparing, so zero is never reported. These bounds
                                            // are the expected ones and findings are warnings. For
                                            // example, −1000000000000, one digit longer than the
                                            // minimum, is warned as too low, while 5000 passes
                                            // both tests.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    // The decimal supplies both the zero test and the
                                                    // value shown in the message. The comparison itself
                                                    // is made by FieldValueIsLess from the ordinal and
                                                    // the bound, not from this local.
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    // new decimal(long) holds the bound exactly. A 12-
                                                    // or 13-digit literal fits in a long, so the bound
                                                    // is not rounded.
                                                    var minimumValue = new decimal(-999999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, string.Format("Field 'sname.sn_trnover' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            // The maximum test is separate from the minimum test
                                            // and reads the value again. Since one value can break
                                            // only one bound, a single bad value produces at most
                                            // one range finding here.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValue = new decimal(9999999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, string.Format("Field 'sname.sn_trnover' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_currbal":
                                            // Uses the same expected bounds, −999999999999 to
                                            // 9999999999999, and the same warning level as
                                            // sn_trnover, with zero excluded.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValue = new decimal(-999999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, string.Format("Field 'sname.sn_currbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValue = new decimal(9999999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, string.Format("Field 'sname.sn_currbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_crlim":
                                            // These bounds are the allowed limits of the stored
                                            // field, and breaches are errors. The range is
                                            // −9999999 to 99999999, so 100000000 raises an error
                                            // and 50000 passes.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValueAllowed = new decimal(-9999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_crlim' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValueAllowed = new decimal(99999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_crlim' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_ordrbal":
                                            // Uses the same expected bounds and warning level as
                                            // sn_trnover and sn_currbal.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValue = new decimal(-999999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, string.Format("Field 'sname.sn_ordrbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValue = new decimal(9999999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, string.Format("Field 'sname.sn_ordrbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_priorty":
                                            // Allowed range 0 to 9, reported as errors. Because
                                            // zero is skipped first, the minimum test can only
                                            // fire for negative values such as −1, and the maximum
                                            // test fires for 10 and above.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValueAllowed = new decimal(0);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_priorty' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValueAllowed = new decimal(9);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_priorty' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_nextpay":
                                            // Allowed range −9999 to 99999, reported as errors.
                                            // For example, −10000 and 100000 are both errors,
                                            // while 250 passes.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValueAllowed = new decimal(-9999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_nextpay' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValueAllowed = new decimal(99999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_nextpay' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_dl_flag":
                                            // Uses the same 0 to 9 allowed range as sn_priorty,
                                            // reported as errors, with zero skipped.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValueAllowed = new decimal(0);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_dl_flag' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValueAllowed = new decimal(9);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_dl_flag' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_estore":
                                            // Codes are compared exactly and case-sensitively
                                            // against the empty string, Y and N. For example, a
                                            // lowercase y is warned as unrecognized. The bad code
                                            // is shown through ToKeyDisplayText.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.UnexpectedCharacterCodeValue))
                                            {
                                                // Check for unexpected character code values //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var characterCode = fieldScanDataReader.GetStringSafe(keyValuePair.Key);
                                                    if (characterCode != "" && characterCode != "Y" && characterCode != "N")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Unrecognized code '" + characterCode.ToKeyDisplayText() + "' in field 'sname." + keyValuePair.Value + "'. Recognized codes are '[Empty], N, Y'", "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_crdrate":
                                            // Range −999999999 to 9999999999. A breach of either
                                            // bound is logged as an error.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValue = new decimal(-999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_crdrate' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum expected value //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValue = new decimal(9999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_crdrate' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_bic":
                                            // Values that are null or empty are skipped. The
                                            // pattern accepts six uppercase letters, then a letter
                                            // or a digit 2–9, then a letter other than O or any
                                            // digit, then an optional block of three uppercase
                                            // letters or digits, then trailing spaces. For
                                            // example, ABCDGB2L and ABCDGB2LXXX match, while
                                            // abcdgb2l fails because lowercase is rejected.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidValueFormat))
                                            {
                                                // Check for invalid value format //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldValue = fieldScanDataReader.GetStringSafe(keyValuePair.Key);
                                                    // The trailing " *" lets a value padded with spaces
                                                    // to the field width still match. Any other
                                                    // character after the code fails the match.
                                                    if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, "^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.sn_bic' value '" + fieldValue + "' does not match the expected pattern for this field", "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_iban":
                                            // The pattern requires two uppercase letters, two
                                            // digits, then 1 to 30 letters or digits, with
                                            // trailing spaces allowed. For example, AB12CDEF3456
                                            // matches, while A112CDEF fails because its second
                                            // character is a digit. Lowercase letters are accepted
                                            // only after the first four characters.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.InvalidValueFormat))
                                            {
                                                // Check for invalid value format //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldValue = fieldScanDataReader.GetStringSafe(keyValuePair.Key);
                                                    if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Field 'sname.sn_iban' value '" + fieldValue + "' does not match the expected pattern for this field", "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_dl_pubid":
                                            // Allowed range −999999999 to 9999999999, reported as
                                            // errors, with zero skipped.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValueAllowed = new decimal(-999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_dl_pubid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValueAllowed = new decimal(9999999999);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_dl_pubid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sn_ovravmt":
                                            // Three separate tests can fire here. The code test
                                            // warns on any value other than 0, 1 or 2, and the
                                            // allowed range 0 to 9 then adds errors. For example,
                                            // 5 gets only a code warning, 12 gets a warning and a
                                            // maximum error, and −1 gets a warning and a minimum
                                            // error.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.UnexpectedCharacterCodeValue))
                                            {
                                                // Check for unexpected character code values //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    // The value is read as a decimal, so a fractional
                                                    // value such as 1.5 also counts as an unrecognized
                                                    // code.
                                                    var characterCode = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    if (characterCode != 0 && characterCode != 1 && characterCode != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sname", fieldScanDataReader, "Unrecognized code '" + characterCode.ToKeyDisplayText() + "' in field 'sname." + keyValuePair.Value + "'. Recognized codes are '0, 1, 2'", "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                            {
                                                // Check for values less than the minimum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var minimumValueAllowed = new decimal(0);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsLess(keyValuePair.Key, minimumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_ovravmt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                            {
                                                // Check for values greater than the maximum allowed value (database type limit) //
                                                if (!fieldScanDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    var fieldDecimalValue = fieldScanDataReader.GetDecimalSafe(keyValuePair.Key);
                                                    var maximumValueAllowed = new decimal(9);
                                                    if (fieldDecimalValue != 0 && fieldScanDataReader.FieldValueIsGreater(keyValuePair.Key, maximumValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sname", fieldScanDataReader, string.Format("Field 'sname.sn_ovravmt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldDecimalValue), "sn_account", "Account", displayUniqueReference);
                                                        displayUniqueReference = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether it finished or stopped
                        // on cancellation. This happens before the duplicate and orphan stages
                        // open readers of their own.
                        fieldScanDataReader.Close();
                        fieldScanDataReader = null;
                    }
                    // Logged whenever the scan block ran, even if the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sname,Summary,Invalid values");
                }

                // Both duplicate queries are controlled by one rule. The sn_account query runs in
                // any mode, while the id query is skipped in a pre-migration check, which matches
                // the relaxed id zero test in the scan.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sname,Summary,Duplicates");

                    // Always check for duplicates on a specified single field identifier //
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_account"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each result row is one sn_account value that occurs more than once.
                        // Three records sharing code A001 therefore produce a single finding, not
                        // three.
                        var duplicatesDataReader = Database.GetDataReader("SELECT sn_account, count(*) FROM sname GROUP BY sn_account HAVING count(*) > 1", "sname");
                        if (duplicatesDataReader != null)
                        {
                            // Create counter for long database reads //
                            var lineCounter = 0;

                            // Cancellation is not tested inside this loop, so once the query has
                            // run, every duplicate row it returns is logged.
                            while (duplicatesDataReader.Read())
                            {
                                // lineCounter == 0 sets the unique-reference flag on the first row
                                // and again after each reset, that is, on rows 1, 100001, 200001
                                // and so on.
                                HealthCheckerFeedback.LogTableError("sname", duplicatesDataReader, "Duplicate values '" + duplicatesDataReader.GetExpression("sn_account") + "' found in 'sn_account'. This should be unique.", "sn_account", "Account", (lineCounter == 0));

                                lineCounter++;
                                // The counter only drives that flag; no progress message is
                                // written in this loop.
                                if (lineCounter == 100000) lineCounter = 0;
                            }

                            duplicatesDataReader.Close();
                            duplicatesDataReader = null;
                        }
                    }

                    // The id duplicate check is skipped in a pre-migration run or when cancelled.
                    // It needs only the id column to exist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping by id returns one row per repeated id. The row carries only the
                        // id and its count.
                        var duplicatesDataReader = Database.GetDataReader("SELECT id, count(*) FROM sname GROUP BY id HAVING count(*) > 1", "sname");
                        if (duplicatesDataReader != null)
                        {
                            // Create counter for long database reads //
                            var lineCounter = 0;

                            while (duplicatesDataReader.Read())
                            {
                                // These findings are keyed on id with the caption Id, unlike the
                                // account-based messages elsewhere, because the grouped row holds
                                // no other column.
                                HealthCheckerFeedback.LogTableError("sname", duplicatesDataReader, "Duplicate values '" + duplicatesDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (lineCounter == 0));

                                lineCounter++;
                                if (lineCounter == 100000) lineCounter = 0;
                            }

                            duplicatesDataReader.Close();
                            duplicatesDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sname,Summary,Duplicates");
                }

                // Each block below checks one foreign key column of sname. A block runs only when
                // its column exists, no cancellation has been recorded, and the parent's field
                // list contains the join columns.
                if (this.DoCheckRule(HealthCheckerRuleTypes.ForeignKeyValue))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_ctry"))
                    {
                        // Each block opens and closes its own timing key around the query. The
                        // closing call sits outside the field-list test, so it is logged even when
                        // the parent lacks the columns.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,vcntry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("vcntry", "sname");
                        if (targetFieldNames.Contains("vt_country"))
                        {
                            // A left join gives null parent columns when sn_ctry has no match. The
                            // IsNull test keeps only those rows, and the non-empty condition means
                            // a blank key is not treated as a reference. For example, sn_ctry XX
                            // with no vt_country XX is reported, while a blank sn_ctry is not.
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN vcntry parent on child.sn_ctry == parent.vt_country where IsNull(parent.vt_country) and (child.sn_ctry != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    // Each orphan is reported against its sname row by account.
                                    // The unique-reference flag follows the same 1, 100001, …
                                    // pattern as the duplicate loops.
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + orphansDataReader["sn_ctry"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,vcntry,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_cmgroup"))
                    {
                        // The parent key is composite: lk_type must equal the constant C and
                        // lk_code must equal the child's sn_cmgroup. Any matched parent row has
                        // lk_type C, so a null lk_type means no match was found.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("slook", "sname");
                        if (targetFieldNames.Contains("lk_type") && targetFieldNames.Contains("lk_code"))
                        {
                            // A slook row with the right code but a different type does not
                            // satisfy this join. For example, code G01 present only under another
                            // type still leaves sn_cmgroup G01 reported as an orphan.
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN slook parent on \"C\" == parent.lk_type and child.sn_cmgroup == parent.lk_code where IsNull(parent.lk_type) and (child.sn_cmgroup != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    // The missing key is shown in type|code form, for example
                                    // C|G01, so the reader can tell which lookup type was
                                    // searched.
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'C|" + orphansDataReader["sn_cmgroup"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_region"))
                    {
                        // Same form as the sn_cmgroup check, with type G against sn_region. The
                        // timing key is shared with the other slook blocks, so their start and end
                        // pairs all use one name.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("slook", "sname");
                        if (targetFieldNames.Contains("lk_type") && targetFieldNames.Contains("lk_code"))
                        {
                            // Only rows with a non-empty sn_region and no slook row of type G with
                            // the same code are returned. The message shows the key as G|code.
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN slook parent on \"G\" == parent.lk_type and child.sn_region == parent.lk_code where IsNull(parent.lk_type) and (child.sn_region != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'G|" + orphansDataReader["sn_region"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_terrtry"))
                    {
                        // Same form again, with type T against sn_terrtry, reported as T|code.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("slook", "sname");
                        if (targetFieldNames.Contains("lk_type") && targetFieldNames.Contains("lk_code"))
                        {
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN slook parent on \"T\" == parent.lk_type and child.sn_terrtry == parent.lk_code where IsNull(parent.lk_type) and (child.sn_terrtry != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'T|" + orphansDataReader["sn_terrtry"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_cprfl"))
                    {
                        // The join accepts only sprfls rows whose sc_account equals the empty
                        // string literal and whose sc_code equals sn_cprfl. A matching code stored
                        // against some account therefore does not satisfy the link.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,sprfls,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("sprfls", "sname");
                        if (targetFieldNames.Contains("sc_account") && targetFieldNames.Contains("sc_code"))
                        {
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN sprfls parent on \"\" == parent.sc_account and child.sn_cprfl == parent.sc_code where IsNull(parent.sc_account) and (child.sn_cprfl != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    // [EMPTY] marks the empty sc_account part of the composite key
                                    // in the message, for example [EMPTY]|P1.
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'sprfls' for foreign key '[EMPTY]|" + orphansDataReader["sn_cprfl"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,sprfls,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_tprfl"))
                    {
                        // Same form as the sprfls check: sterms rows must have an empty sr_account
                        // and an sr_code equal to sn_tprfl.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,sterms,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("sterms", "sname");
                        if (targetFieldNames.Contains("sr_account") && targetFieldNames.Contains("sr_code"))
                        {
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN sterms parent on \"\" == parent.sr_account and child.sn_tprfl == parent.sr_code where IsNull(parent.sr_account) and (child.sn_tprfl != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'sterms' for foreign key '[EMPTY]|" + orphansDataReader["sn_tprfl"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,sterms,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_custype"))
                    {
                        // Same form as the other slook checks, with type Y against sn_custype,
                        // reported as Y|code.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("slook", "sname");
                        if (targetFieldNames.Contains("lk_type") && targetFieldNames.Contains("lk_code"))
                        {
                            // Rows with a blank sn_custype are excluded by the final condition, so
                            // only filled-in codes with no type-Y parent are reported.
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN slook parent on \"Y\" == parent.lk_type and child.sn_custype == parent.lk_code where IsNull(parent.lk_type) and (child.sn_custype != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'Y|" + orphansDataReader["sn_custype"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sn_dwar"))
                    {
                        // The cware key has a single part: sn_dwar must match cw_code, with blank
                        // values excluded. The message shows the plain code with no type prefix.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sname,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Don't perform query if the target table doesn't exist //
                        var targetFieldNames = Database.GetAllFieldNames("cware", "sname");
                        if (targetFieldNames.Contains("cw_code"))
                        {
                            // The query runs only when cware's field list contains cw_code. IsNull
                            // on cw_code keeps just the rows with no match.
                            var orphansDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sname child LEFT OUTER JOIN cware parent on child.sn_dwar == parent.cw_code where IsNull(parent.cw_code) and (child.sn_dwar != \"\") ", "sname");
                            if (orphansDataReader != null)
                            {
                                // Create counter for long database reads //
                                var lineCounter = 0;

                                while (orphansDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sname", orphansDataReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + orphansDataReader["sn_dwar"].ToKeyDisplayText() + "'", "sn_account", "Account", lineCounter == 0);

                                    lineCounter++;
                                    if (lineCounter == 100000) lineCounter = 0;
                                }

                                orphansDataReader.Close();
                                orphansDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sname,cware,Orphans");
                    }

                    // Logged once whenever the ForeignKeyValue rule is on, after the per-key
                    // blocks, whether or not any of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sname,Orphans");
                }
            }

            // Reached whether or not the table exists, so the LogPhaseStart at the top of the
            // method is matched here.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
