/*
 * Scans the wenrol table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback. ValidateTable_wenrol first turns the table's column list and the enabled
 * rule types into three lists of columns to test. If any list has entries, it streams every row
 * once and runs read, date, empty-value, option-code and range checks on it. Grouped queries then
 * look for repeated wae_ref and id values, and left-join queries look for wae_group and wae_ref
 * values with no parent row in wparm or wname. Each stage checks the cancellation flag before it
 * starts, and the whole phase sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker: CoreHealthChecker
    {
        /// <summary>
        /// Runs every wenrol check in a fixed order: build the column lists, scan the rows for
        /// invalid values, then run the duplicate queries, then the orphan queries. Only the row
        /// scan fills invalidFields and only the switch reads it, so the read loop must stay ahead
        /// of the switch for each row. Nothing is returned; every finding goes out through
        /// HealthCheckerFeedback, and any reader this method opens is closed before the next stage
        /// opens its own.
        /// </summary>
        void ValidateTable_wenrol()
        {
            // Paired with the LogPhaseEnd call at the end of the method. That call sits outside
            // the table-exists test, so a missing table still gives a phase that opens and closes
            // with nothing checked inside it.
            HealthCheckerFeedback.LogPhaseStart("Table wenrol", "wenrol", "Emp. Auto Enrol");

            // When the table is absent, no column list is fetched and no query runs, so none of
            // the rule checks below can report anything for this database.
            if (Database.DoesTableExist("wenrol"))
            {
                // Every later Contains test uses this array, so a column missing from this
                // database is skipped rather than failing at read time. The ordinals stored by
                // GetArrayIndex are later passed straight to the reader of a SELECT * query. That
                // works only if this array lists the columns in the same order as the result set.
                string[] allColumns = Database.GetAllFieldNames("wenrol", "");
                // Holds only column names, because the read loop looks these columns up on the
                // reader by name rather than by ordinal.
                List<string> nonNullText = new List<string>();
                // Each entry pairs a column's position in allColumns, used as the reader ordinal,
                // with its name, used in the message text.
                List<KeyValuePair<int, string>> dateBetween1753And1899 = new List<KeyValuePair<int, string>>();
                // Unlike the other two lists, this one is filled without consulting any rule. The
                // rules for its columns are tested row by row inside the switch, so which rules
                // are on only decides what gets reported, not what gets read.
                List<KeyValuePair<int, string>> fieldsRequiringValue = new List<KeyValuePair<int, string>>();

                // Each of these ten blocks asks DoCheckRule again, but every block asks about the
                // same rule type, so they are either all in or all out. Turning the rule off
                // leaves nonNullText empty, which also leaves invalidFields empty for every row.
                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    // Enumerable.Contains on a string array uses the default, case-sensitive
                    // string comparison. A column that GetAllFieldNames returns with different
                    // letter case is therefore treated as absent and is not added.
                    if (allColumns.Contains("id"))
                        nonNullText.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    // wae_lcat, like the other wae_ columns added to this list, is also added to
                    // fieldsRequiringValue below. A failed read here therefore stops the option
                    // and range checks from running on it in the same row.
                    if (allColumns.Contains("wae_lcat"))
                        nonNullText.Add("wae_lcat");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_ccat"))
                        nonNullText.Add("wae_ccat");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_lstat"))
                        nonNullText.Add("wae_lstat");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_cstat"))
                        nonNullText.Add("wae_cstat");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_pptyp"))
                        nonNullText.Add("wae_pptyp");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_pnotyp"))
                        nonNullText.Add("wae_pnotyp");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_opmthd"))
                        nonNullText.Add("wae_opmthd");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    // wae_cpstat and wae_ppstat also get a test read here, even though their
                    // switch cases further down run only the min and max checks.
                    if (allColumns.Contains("wae_cpstat"))
                        nonNullText.Add("wae_cpstat");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TextFieldsMustNotBeNull))
                {
                    if (allColumns.Contains("wae_ppstat"))
                        nonNullText.Add("wae_ppstat");
                }
                #region Date ranging from 1753 to 1899
                // Every column added in this region must be a SQL date or time type, because the
                // row scan reads it with GetDateTime at the stored ordinal.
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    // The ordinal is captured now, once, so the per-row loop can index the reader
                    // by position without looking up names for every date column.
                    if (allColumns.Contains("datecreated"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("datemodified"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    // Each block repeats the same check for a different column. Adding a date
                    // column means adding the same block with the new name used in all three
                    // places.
                    if (allColumns.Contains("wae_ppedt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_ppedt"), "wae_ppedt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_jndt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_jndt"), "wae_jndt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_cesdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cesdt"), "wae_cesdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_prpsdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_prpsdt"), "wae_prpsdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_prpedt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_prpedt"), "wae_prpedt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_lejfdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_lejfdt"), "wae_lejfdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_cejfdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cejfdt"), "wae_cejfdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_lejrdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_lejrdt"), "wae_lejrdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_cejrdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cejrdt"), "wae_cejrdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_lnefdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_lnefdt"), "wae_lnefdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_cnefdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cnefdt"), "wae_cnefdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_lewfdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_lewfdt"), "wae_lewfdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_cewfdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cewfdt"), "wae_cewfdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_opidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_opidt"), "wae_opidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_oedt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_oedt"), "wae_oedt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_aedt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_aedt"), "wae_aedt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_ccdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_ccdt"), "wae_ccdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_aeidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_aeidt"), "wae_aeidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_coidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_coidt"), "wae_coidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_oidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_oidt"), "wae_oidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_jnidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_jnidt"), "wae_jnidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_qsidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_qsidt"), "wae_qsidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_ambdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_ambdt"), "wae_ambdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_pnodt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_pnodt"), "wae_pnodt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_oposdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_oposdt"), "wae_oposdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_opoedt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_opoedt"), "wae_opoedt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_opodt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_opodt"), "wae_opodt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    // sq_crdate and sq_amdate go through the same old-date test as the wae_
                    // columns. No empty-value check is made on them in this method.
                    if (allColumns.Contains("sq_crdate"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("sq_amdate"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_raedt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_raedt"), "wae_raedt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_reidt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_reidt"), "wae_reidt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    if (allColumns.Contains("wae_cycdt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cycdt"), "wae_cycdt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDatesShouldNotBeInTheRange1753To1899))
                {
                    // After this block, dateBetween1753And1899 holds every present date column in
                    // the order the blocks appear, which is also the order their findings are
                    // logged for a row.
                    if (allColumns.Contains("wae_nwddt"))
                        dateBetween1753And1899.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_nwddt"), "wae_nwddt"));
                }
#endregion
#region Fields to check for empty values
                #region Fields that must have values
                // id, datecreated, datemodified, state and wae_ref appear only here, so within the
                // row scan they get only the empty-value check from their switch case.
                if (allColumns.Contains("id"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("id"), "id"));

                if (allColumns.Contains("datecreated"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datecreated"), "datecreated"));

                if (allColumns.Contains("datemodified"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("datemodified"), "datemodified"));

                // state is also read by name when disableWarnings is worked out, and that check
                // does not depend on this entry or on any rule.
                if (allColumns.Contains("state"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("state"), "state"));

                if (allColumns.Contains("wae_ref"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_ref"), "wae_ref"));

                // From wae_lcat through wae_pnotyp, the columns added here get an option-list
                // check plus min and max checks in the switch, each behind its own rule.
                if (allColumns.Contains("wae_lcat"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_lcat"), "wae_lcat"));

                if (allColumns.Contains("wae_ccat"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_ccat"), "wae_ccat"));

                if (allColumns.Contains("wae_lstat"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_lstat"), "wae_lstat"));

                if (allColumns.Contains("wae_cstat"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cstat"), "wae_cstat"));

                if (allColumns.Contains("wae_pptyp"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_pptyp"), "wae_pptyp"));

                if (allColumns.Contains("wae_pnotyp"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_pnotyp"), "wae_pnotyp"));

                if (allColumns.Contains("wae_opmthd"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_opmthd"), "wae_opmthd"));

                // wae_cpstat and wae_ppstat have no recognized-code list in the switch, only the
                // range checks.
                if (allColumns.Contains("wae_cpstat"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_cpstat"), "wae_cpstat"));

                if (allColumns.Contains("wae_ppstat"))
                    fieldsRequiringValue.Add(new KeyValuePair<int, string>(allColumns.GetArrayIndex("wae_ppstat"), "wae_ppstat"));
                #endregion
#endregion
                // fieldsRequiringValue has an entry whenever any of its columns exists, no matter
                // which rules are on. So the full-table scan usually runs even when every rule
                // behind the per-row checks is off.
                if (nonNullText.Count > 0 || dateBetween1753And1899.Count > 0 || fieldsRequiringValue.Count > 0)
                {
                    // This phase message and the timing key opened next are matched by the
                    // LogEndTime call after the scan, which runs even when no reader could be
                    // opened.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,Summary,Invalid values");

                    // A SELECT * is used so that the ordinals taken from allColumns line up with
                    // the reader's columns. It also means every column of every row is fetched,
                    // including ones that no check reads.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wenrol]", "wenrol", "");

                    // When no reader is returned, the row checks are skipped without any error
                    // being raised here, and only the end time is logged.
                    if (reader != null)
                    {
                        // Counts test reads in the nonNullText loop, not rows, and it is reset
                        // every time it reaches 100000 so that a batch message can be emitted.
                        int recordNumber = 0;
                        // Passed as the last argument of each table error or warning in this scan.
                        // It starts true and is cleared after the first problem logged through the
                        // read or switch paths. The date checks always pass true and leave it
                        // unchanged.
                        bool isFirst = true;
                        // Only ever increases, so the batch messages count 1, 2, 3 up through the
                        // whole scan.
                        int batchNumber = 0;
                        string invalidFieldValue = string.Empty;

                        // Cancellation is checked before each row is fetched. A cancel takes
                        // effect at the next row boundary, and the half-checked row is not
                        // revisited.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Built fresh for each row, so a read failure in one row never
                            // suppresses checks on the next row.
                            List<string> invalidFields = new List<string>();

                            foreach (string fieldName in nonNullText)
                            {
                                try
                                {
                                    // The value read here is not used afterwards; the read only
                                    // tests whether the provider can turn the stored value into an
                                    // object. A NULL comes back as DBNull, whose ToString gives an
                                    // empty string, and raises nothing.
                                    invalidFieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException iexc)
                                {
                                    // The provider's message text is matched by prefix to pick a
                                    // clearer explanation. Any other InvalidOperationException
                                    // message is passed through as the reason.
                                    if(iexc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Cannot read value from 'wenrol." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wae_ref", "Employee Ref.", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Cannot read value from 'wenrol." + fieldName + "'. Reason: " + iexc.Message + ".", "wae_ref", "Employee Ref.", isFirst);
                                    // Only this catch adds the column to invalidFields. The later
                                    // switch then skips that column for this row, so no second
                                    // problem is logged for a value that could not be read at all.
                                    invalidFields.Add(fieldName);
                                    isFirst = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other exception types are logged but the column is not added
                                    // to invalidFields, so the switch below still tries its own
                                    // checks on that column for this row.
                                    HealthCheckerFeedback.LogTableError("wenrol", reader, "Cannot read value from 'wenrol." + fieldName + "'. Reason: " + exc.Message + ".", "wae_ref", "Employee Ref.", isFirst);
                                    isFirst = false;
                                }
                                // The counter advances once per column in nonNullText for each
                                // row. For example, with all ten text columns present a row adds
                                // 10, so the batch message appears about every 10,000 rows. With
                                // nonNullText empty it never appears.
                                recordNumber++;

                                // Display number of records processed
                                if (recordNumber == 100000)
                                {
                                    // Increments before the message is built, so the first report
                                    // reads batch 1 rather than batch 0.
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
      
                                    // Resetting rather than using a modulus keeps the counter
                                    // small, and each batch message marks exactly another 100000
                                    // reads.
                                    recordNumber = 0;
                                }
                            }

                            #region Date validations

                            // Runs for every row, whether or not earlier checks found problems.
                            // invalidFields is not consulted here, since the date columns are not
                            // part of the read loop.
                            foreach (KeyValuePair<int, string> fieldNameDetail in dateBetween1753And1899)
                            {
                                // IsDBNull is tested first because GetDateTime throws on a NULL
                                // column. Only years before 1899 go further, so a date in 1899
                                // itself is never reported.
                                if (!reader.IsDBNull(fieldNameDetail.Key) && reader.GetDateTime(fieldNameDetail.Key).Year < 1899)
                                {
                                    // Reads the value a second time so its year can be compared
                                    // and it can be formatted into the message.
                                    DateTime checkDate = reader.GetDateTime(fieldNameDetail.Key);
                                    // Years below 1753 are errors and years 1753 to 1898 are
                                    // warnings. For example, 1700-05-01 logs an invalid-date
                                    // error, 1850-03-02 logs a suspect-date warning, and
                                    // 1899-12-30 logs nothing.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldNameDetail.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldNameDetail.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            // True only when a state column exists and its text form is exactly
                            // "2". The empty-value cases below then log a warning instead of an
                            // error. The option and range checks are not affected by this flag.
                            bool disableWarnings = allColumns.Contains("state") && reader["state"].ToString() == "2";
                            // Findings for one row are logged in the order fieldsRequiringValue
                            // was built, and each column is checked separately.
                            foreach (KeyValuePair<int, string> fieldNameDetail in fieldsRequiringValue)
                            {
                                // Matches on the column name, so any column whose test read threw
                                // an InvalidOperationException earlier in this row is passed over
                                // entirely.
                                if (!invalidFields.Contains(fieldNameDetail.Value))
                                {
                                    // Every case tests its own rules through DoCheckRule, once per
                                    // row, so any rule switch applies to all rows of this scan
                                    // equally.
                                    switch (fieldNameDetail.Value)
                                    {
                                        #region Fields Requiring Values
                        // id is checked as an integer. A NULL is always reported, while a zero is
                        // reported only outside a pre-migration check, as the comment below
                        // explains.
                        case "id":
                                            // Only the empty-value rule guards this case. With
                                            // that rule off, id gets no per-row check at all.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsRequiringValueShouldNotBeEmpty))
                                            {
                                                // before migration the field id can be 0 since the unique id value is assigned during migration
                                                if (reader.IsDBNull(fieldNameDetail.Key) || (reader.GetInt32Safe(fieldNameDetail.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // For example, an id of 0 in a post-migration check
                                                    // on a row whose state is 2 is logged as a warning.
                                                    // The same row with state 1 is logged as an error.
                                                    if (disableWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Field 'wenrol.id' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Field 'wenrol.id' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    // Every logging path in the switch clears isFirst,
                                                    // so only the first finding of the whole scan is
                                                    // passed true.
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                        // A date counts as empty when it is NULL or equals VariantBlankDate. Any
                        // other date passes, including the old dates that the earlier loop may
                        // already have reported.
                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsRequiringValueShouldNotBeEmpty))
                                            {
                                                if (reader.IsDBNull(fieldNameDetail.Key) || reader.GetDateTime(fieldNameDetail.Key) == VariantBlankDate)
                                                {
                                                    if (disableWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Field 'wenrol.datecreated' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Field 'wenrol.datecreated' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                        // Same test as datecreated. Both columns can therefore be logged for the
                        // same row, each with its own message.
                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsRequiringValueShouldNotBeEmpty))
                                            {
                                                if (reader.IsDBNull(fieldNameDetail.Key) || reader.GetDateTime(fieldNameDetail.Key) == VariantBlankDate)
                                                {
                                                    if (disableWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Field 'wenrol.datemodified' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Field 'wenrol.datemodified' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                        // A state of 0 counts as empty, and so does NULL. Since disableWarnings
                        // needs state to be "2", an empty state always takes the error branch.
                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsRequiringValueShouldNotBeEmpty))
                                            {
                                                if (reader.IsDBNull(fieldNameDetail.Key) || reader.GetInt16Safe(fieldNameDetail.Key) == 0)
                                                {
                                                    if (disableWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Field 'wenrol.state' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Field 'wenrol.state' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                        // An empty string and a NULL are both reported. Since wae_ref is also the
                        // key passed with each finding, the row named in such a message has a
                        // blank reference.
                        case "wae_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsRequiringValueShouldNotBeEmpty))
                                            {
                                                if (reader.IsDBNull(fieldNameDetail.Key) || reader.GetStringSafe(fieldNameDetail.Key) == "")
                                                {
                                                    if (disableWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Field 'wenrol.wae_ref' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, "Field 'wenrol.wae_ref' value is empty but should have a value", "wae_ref", "Employee Ref.", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                        // wae_lcat runs up to three independent checks, each behind its own rule
                        // and each re-reading the value. One bad value can therefore produce a
                        // warning and an error for the same row.
                        case "wae_lcat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    // The test uses decimal equality, so 1.0 matches
                                                    // code 1 but 2.5 or 0 matches nothing. For example,
                                                    // a stored 0 gives an unrecognized-code warning even
                                                    // though the range checks below ignore zero.
                                                    if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    // Zero is exempt from the range test. A value of -12
                                                    // gives an error here, while -5 passes this test but
                                                    // has already been warned about as an unknown code.
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_lcat' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    // With the maximum at 99, a stored 150 gives both an
                                                    // unrecognized-code warning above and this error.
                                                    // Those two findings are logged under different
                                                    // rules.
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_lcat' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        case "wae_ccat":
                                            // Same three checks and limits as wae_lcat, with the
                                            // codes 1 to 5 recognized.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_ccat' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_ccat' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // Here 0 is a recognized code, so a zero passes all three checks. The code
                        // list allows 0 to 13, which falls inside the -9 to 99 range.
                        case "wae_lstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    // For example, 14 fails this test and logs a
                                                    // warning, but it lies within -9 to 99, so neither
                                                    // range check reports it.
                                                    if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5 && fieldValue != 6 && fieldValue != 7 && fieldValue != 8 && fieldValue != 9 && fieldValue != 10 && fieldValue != 11 && fieldValue != 12 && fieldValue != 13)
                                                    {
                                                        // The codes in this message are listed in text
                                                        // order, so 10 to 13 appear between 1 and 2. The
                                                        // test above is what decides a match, not this text.
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '0, 1, 10, 11, 12, 13, 2, 3, 4, 5, 6, 7, 8, 9'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_lstat' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_lstat' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // Same checks, codes and limits as wae_lstat, with the messages naming
                        // wae_cstat.
                        case "wae_cstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5 && fieldValue != 6 && fieldValue != 7 && fieldValue != 8 && fieldValue != 9 && fieldValue != 10 && fieldValue != 11 && fieldValue != 12 && fieldValue != 13)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '0, 1, 10, 11, 12, 13, 2, 3, 4, 5, 6, 7, 8, 9'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_cstat' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_cstat' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // Recognized codes are 1 to 4, so 0 and 5 both log warnings, while only
                        // values outside -9 to 99 (zero aside) also log range errors.
                        case "wae_pptyp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '1, 2, 3, 4'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_pptyp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_pptyp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // Recognized codes are 1 to 6, and the range limits are the same -9 and 99
                        // as most of the other coded columns.
                        case "wae_pnotyp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5 && fieldValue != 6)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_pnotyp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_pnotyp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // This is the one column here with a narrower range: minimum 0 and maximum
                        // 9. The recognized codes are 0, 1 and 2.
                        case "wae_opmthd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldsShouldHaveOptionListLogic))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    // For example, 5 logs an unrecognized-code warning
                                                    // here but falls inside 0 to 9, so neither range
                                                    // check reports it. A value of 12 logs both the
                                                    // warning and the max error.
                                                    if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenrol", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wenrol." + fieldNameDetail.Value + "'. Recognized codes are '0, 1, 2'", "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = 0;
                                                    // Because zero is exempt and the minimum is 0, this
                                                    // reports only negative values. For example, -1 is
                                                    // logged as below the minimum.
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_opmthd' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 9;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_opmthd' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // Only the two range checks apply, so any value from -9 to 99, or zero,
                        // passes without a finding.
                        case "wae_cpstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_cpstat' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_cpstat' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                        // Same range-only checks and limits as wae_cpstat.
                        case "wae_ppstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal minValue = -9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(fieldNameDetail.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_ppstat' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameDetail.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldNameDetail.Key);
                                                    decimal maxValue = 99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(fieldNameDetail.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenrol", reader, string.Format("Field 'wenrol.wae_ppstat' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "wae_ref", "Employee Ref.", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                }
                            }
                        }

                        // Closed before the duplicate and orphan stages open readers of their own.
                        // Setting the variable to null keeps the closed reader from being used
                        // later in this block.
                        reader.Close();
                        reader = null;
                    }

                    // Runs whether or not a reader was obtained, so the timing entry opened before
                    // the scan is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,Summary,Invalid values");
                }

                // This stage runs even when the row scan was skipped or cancelled, but each query
                // inside checks the cancellation flag before starting.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesShouldNotExist))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,Summary,Duplicates");

                    #region Duplicates Checker
                    // Also requires a wae_ref column, since the grouped query names it directly
                    // and would fail without it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        allColumns.Contains("wae_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouping returns one row per value that occurs more than once, so a
                        // value seen three times is logged once, not three times.
                        SqlDataReader reader = Database.GetDataReader("SELECT [wae_ref], count(*) FROM [wenrol] GROUP BY [wae_ref] HAVING count(*) > 1", "wenrol", "");

                        if (reader != null)
                        {
                            int recordNumber = 0;
                            // No cancellation check inside the loop, so once the query returns,
                            // every duplicated value is logged.
                            while (reader.Read())
                            {
                                // The last argument is true only for the first group. After that
                                // it is true again for every 100000th group, because the counter
                                // is reset.
                                HealthCheckerFeedback.LogTableError("wenrol", reader, "Duplicate values '" + reader.GetExpression("wae_ref") + "' found in 'wae_ref'. This should be unique.", "wae_ref", "Employee Ref.", recordNumber == 0);
                                recordNumber++;
                                // The counter is used only to produce that last argument; no batch
                                // message is logged in this stage.
                                if (recordNumber == 100000)
                                    recordNumber = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    // Skipped in a pre-migration check, where the id column is not expected to
                    // hold unique values yet.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allColumns.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Same grouping as for wae_ref. Several rows with id 0 would be logged
                        // here as one duplicate value.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wenrol] GROUP BY [id] HAVING count(*) > 1", "wenrol", "");

                        if (reader != null)
                        {
                            int recordNumber = 0;
                            while (reader.Read())
                            {
                                // The key passed with each finding is id, labelled "ID", since the
                                // grouped result holds no wae_ref column.
                                HealthCheckerFeedback.LogTableError("wenrol", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", recordNumber == 0);
                                recordNumber++;
                                if (recordNumber == 100000)
                                    recordNumber = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,Summary,Duplicates");
                }

                // Each parent check below opens and closes its own timing key, and neither needs
                // the other to run.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphansShouldNotExist))
                {
                    #region Orphans Checker
                    // Needs the child column wae_group. The start time is logged only after this
                    // test, so a table without that column records no timing for the wparm check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        allColumns.Contains("wae_group"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,wparm,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Fetched so the join runs only when the parent table has the matching
                        // column. Without it the SQL would fail.
                        string[] parentColumns = Database.GetAllFieldNames("wparm", "wenrol");

                        // When wparm lacks wp_group, no orphan is reported for it, but the timing
                        // key is still closed below.
                        if (parentColumns.Contains("wp_group"))
                        {
                            // A child row is reported when no wparm row has the same key. Blank
                            // keys are excluded by the <> '' test, and under SQL's usual null
                            // rules a NULL wae_group also fails that test, so it is not reported
                            // either.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wenrol] child LEFT OUTER JOIN [wparm] parent on child.[wae_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[wae_group] <> '') ", "wenrol", "");

                            if (reader != null)
                            {
                                int recordNumber = 0;
                                while (reader.Read())
                                {
                                    // SELECT child.* returns the whole child row, so the reader
                                    // passed to LogTableError carries the wae_ref value used as
                                    // the key.
                                    HealthCheckerFeedback.LogTableError("wenrol", reader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + reader["wae_group"].ToKeyDisplayText() + "'", "wae_ref", "Employee Ref.", recordNumber == 0);
                                    recordNumber++;
                                    if (recordNumber == 100000)
                                        recordNumber = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,wparm,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        allColumns.Contains("wae_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,wname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentColumns = Database.GetAllFieldNames("wname", "wenrol");


                        // Same guard as for wparm: the wname join runs only when the parent column
                        // wn_ref exists.
                        if (parentColumns.Contains("wn_ref"))
                        {
                            // Every wenrol row with a non-blank wae_ref not found in wname.wn_ref
                            // is returned. A reference missing from wname is reported once for
                            // each child row that holds it.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wenrol] child LEFT OUTER JOIN [wname] parent on child.[wae_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wae_ref] <> '') ", "wenrol", "");

                            if (reader != null)
                            {
                                int recordNumber = 0;
                                while (reader.Read())
                                {
                                    // The first flag follows the same pattern as the other stages:
                                    // true for the first row and again after every 100000 rows.
                                    HealthCheckerFeedback.LogTableError("wenrol", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wae_ref"].ToKeyDisplayText() + "'", "wae_ref", "Employee Ref.", recordNumber == 0);
                                    recordNumber++;
                                    if (recordNumber == 100000)
                                        recordNumber = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,wname,Orphans");
                    }

                    #endregion

                    // Logged whenever the orphan rule is on, after both parent checks, even if
                    // neither one ran because of cancellation or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,Orphans");
                }
            }

            // Always runs, including when the table does not exist, so LogPhaseStart at the top is
            // always matched.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
