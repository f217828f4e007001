/*
 * Checks every row of the wcrbnft table in a SQL Server company database and reports problems
 * through HealthCheckerFeedback, as one part of the partial SqlServerCompanyDatabaseHealthChecker
 * class. The method first builds column lists from the table's actual column names and the enabled
 * rule types. It then reads the table once with SELECT * to test whether decimals can be read,
 * whether dates are very old, whether mandatory fields are blank, and whether numbers and codes
 * fall in range. After that it runs a GROUP BY query for repeated id values and LEFT OUTER JOIN
 * queries against wname and wparm to find child keys with no parent. Each stage is wrapped in
 * LogStartTime/LogEndTime with the same label, and the whole pass sits inside
 * LogPhaseStart/LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the wcrbnft checks in a fixed order: the invalid-value scan, then duplicate ids,
        /// then orphans. Each stage tests its own rule and column preconditions, so callers can
        /// invoke the method unconditionally. Nothing is returned; every finding goes to
        /// HealthCheckerFeedback. The phase is closed on every path, including when the table does
        /// not exist.
        /// </summary>
        private void ValidateTable_wcrbnft()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes. The end call sits outside the
            // table-existence test, so the pair stays balanced even when wcrbnft is absent and no
            // check runs.
            HealthCheckerFeedback.LogPhaseStart("Table wcrbnft", "wcrbnft", "Company Car Benefits");
            // A missing table is not reported as a problem; the method skips all checks and falls
            // through to LogPhaseEnd.
            if (Database.DoesTableExist("wcrbnft"))
            {
                // Every later check is gated on this array, so columns missing from a particular
                // database are skipped instead of causing reader errors. The LINQ Contains calls
                // use the default string comparer, which is ordinal and case-sensitive: a column
                // reported as "ID" would not match "id", and its checks would not run.
                string[] arrFieldNames = Database.GetAllFieldNames("wcrbnft");

                #region Create lists of field names for use in the main loop
                // Columns listed here are read by name in the scan only to see whether the value
                // can be read at all. A column that throws on a row is recorded in
                // columnsFailedValidation, so its range checks for that row are skipped. The list
                // stays empty when the decimal rule is disabled.
                List<string> decimalFields = new List<string>();
                // Each line repeats the rule test, so a column enters the list only when the rule
                // is enabled and the column exists. Adding a decimal column means adding a line
                // here and, if it needs range checks, a matching arrSelectedFields entry and a
                // switch case.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_lco2")) decimalFields.Add("wcr_lco2");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_lprice")) decimalFields.Add("wcr_lprice");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_lcashe")) decimalFields.Add("wcr_lcashe");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_lcshef")) decimalFields.Add("wcr_lcshef");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_cco2")) decimalFields.Add("wcr_cco2");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_cprice")) decimalFields.Add("wcr_cprice");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_ccashe")) decimalFields.Add("wcr_ccashe");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_ccshef")) decimalFields.Add("wcr_ccshef");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_lzerom")) decimalFields.Add("wcr_lzerom");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsStoredAsDecimalWithFixedDecimalPlaces) && arrFieldNames.Contains("wcr_czerom")) decimalFields.Add("wcr_czerom");

                // Each entry pairs the column's position in arrFieldNames with its name. That
                // position is later passed to IsDBNull and GetDateTime as a reader ordinal against
                // SELECT *, so these checks rely on arrFieldNames listing the columns in the same
                // order that query returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // A column added to this list gets only the very-old-date test. The blank-date
                // tests for datecreated and datemodified live in the switch and are driven by
                // arrSelectedFields.
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_lavlfr")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lavlfr"), "wcr_lavlfr"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_lavlto")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lavlto"), "wcr_lavlto"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_lfflpr")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lfflpr"), "wcr_lfflpr"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_lwthdr")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lwthdr"), "wcr_lwthdr"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_cavlfr")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cavlfr"), "wcr_cavlfr"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_cavlto")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cavlto"), "wcr_cavlto"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_cfflpr")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cfflpr"), "wcr_cfflpr"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_cwthdr")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cwthdr"), "wcr_cwthdr"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_lfrsrg")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lfrsrg"), "wcr_lfrsrg"));
                if (DoCheckRule(HealthCheckerRuleTypes.FindDatesPriorTo1900) && arrFieldNames.Contains("wcr_cfrsrg")) dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cfrsrg"), "wcr_cfrsrg"));

                //Add columns to the SELECT list in the order you want them helpfully displayed in the log
                //It would be helpful to always include the likely table's primary key so that the user can identify the record with the issue
                //Column index(int) and column display name(string) are the two pieces of information required
                List<KeyValuePair<int, string>> arrSelectedFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, these entries are added without any rule test, so
                // this list is non-empty whenever the table has any of the listed columns; the
                // rule tests happen inside each switch case. The order here is the order in which
                // the per-row checks run. Each Key is a reader ordinal, with the same column-order
                // dependency described for the date list.
                if (arrFieldNames.Contains("id")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id"), "id"));
                if (arrFieldNames.Contains("datecreated")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (arrFieldNames.Contains("datemodified")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state gets its own blank check here, but the scan reads it separately by name to
                // derive isDeleted, so that derivation works even if this line is removed.
                if (arrFieldNames.Contains("state")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state"), "state"));
                // In the scan, wcr_ref gets only a blank test. Whether its value matches an
                // existing wname row is checked later, in the orphan stage.
                if (arrFieldNames.Contains("wcr_ref")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_ref"), "wcr_ref"));
                if (arrFieldNames.Contains("wcr_lco2")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lco2"), "wcr_lco2"));
                if (arrFieldNames.Contains("wcr_lfuelt")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lfuelt"), "wcr_lfuelt"));
                if (arrFieldNames.Contains("wcr_lprice")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lprice"), "wcr_lprice"));
                if (arrFieldNames.Contains("wcr_lcashe")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lcashe"), "wcr_lcashe"));
                if (arrFieldNames.Contains("wcr_lcshef")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lcshef"), "wcr_lcshef"));
                if (arrFieldNames.Contains("wcr_cco2")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cco2"), "wcr_cco2"));
                if (arrFieldNames.Contains("wcr_cfuelt")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cfuelt"), "wcr_cfuelt"));
                if (arrFieldNames.Contains("wcr_cprice")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_cprice"), "wcr_cprice"));
                if (arrFieldNames.Contains("wcr_ccashe")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_ccashe"), "wcr_ccashe"));
                if (arrFieldNames.Contains("wcr_ccshef")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_ccshef"), "wcr_ccshef"));
                if (arrFieldNames.Contains("wcr_lzerom")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_lzerom"), "wcr_lzerom"));
                if (arrFieldNames.Contains("wcr_czerom")) arrSelectedFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wcr_czerom"), "wcr_czerom"));
                #endregion

                // Because arrSelectedFields ignores the rule settings, this condition holds
                // whenever any listed column exists. For example, with the decimal and date rules
                // disabled but an id column present, the full table scan still runs, and each
                // row's work reduces to switch cases whose rule tests decide what is checked.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || arrSelectedFields.Count > 0)
                {
                    // Marks the start of the row scan in the phase log; the batch messages logged
                    // later during this scan continue from here.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same label string must be passed to LogEndTime after the scan. That end
                    // call is reached even when the reader cannot be opened or the scan is
                    // cancelled.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcrbnft,Summary,Invalid values");

                    // SELECT * is required because the ordinals stored in dateFields and
                    // arrSelectedFields index into the full column list. Naming fewer columns in
                    // the query would shift those positions and make the ordinal reads land on the
                    // wrong columns.
                    System.Data.SqlClient.SqlDataReader rdr = Database.GetDataReader("SELECT * FROM [wcrbnft]", "wcrbnft");
                    // A null reader skips the row scan entirely. Only the start and end times are
                    // logged, and no finding is reported for this stage.
                    if (rdr != null)
                    {
                        // Progress counter. It goes up once for every decimal column read, not
                        // once per row, so with all 11 decimal columns present a batch message
                        // appears after every 100000 reads, which is about every 9091 rows.
                        int i = 0;
                        // Starts true and is set to false after the first issue logged by the
                        // decimal-read, blank, range and code checks; nothing sets it back. Among
                        // the calls that pass b, only the first issue of the scan passes true. The
                        // date checks pass a literal true instead.
                        bool b = true;
                        // Numbers the progress messages: 1 after the first 100000 decimal reads, 2
                        // after the next 100000, and so on.
                        int intBatch = 0;
                        // Holds the last decimal value read, as text. It is assigned only so that
                        // the read itself happens inside the try block below.
                        string stringValueToValidate = "";
                        // Cancellation is checked before each Read, so a cancel request takes
                        // effect at the next row boundary and the current row's checks always
                        // finish. Because && is evaluated left to right, Read is not called once
                        // the process is cancelled.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // Created fresh for each row, so a decimal column that failed to read
                            // on one row still gets its range checks on later rows.
                            List<string> columnsFailedValidation = new List<string>();
                            // Reads by column name rather than by ordinal, because the decimal
                            // list stores names only.
                            foreach (string x in decimalFields)
                            {
                                try
                                {
                                    // Indexing the reader by name forces the value to be read, and
                                    // this is where a stored decimal that cannot be read throws.
                                    stringValueToValidate = rdr[x].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The exception text decides which explanation is logged. A
                                    // message beginning with the provider's decimal-conversion
                                    // wording gets the "value too large" explanation; any other
                                    // InvalidOperationException has its own message appended. For
                                    // example, a failed read of wcr_lprice with that wording logs
                                    // that the value is probably too large for
                                    // 'wcrbnft.wcr_lprice'.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Cannot read value from 'wcrbnft." + x + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", b);
                                    else HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Cannot read value from 'wcrbnft." + x + "'. Reason: " + ex.Message + ".", "id", "Unique ID", b);
                                    // Marks the column so the switch below skips GetDecimalSafe
                                    // and the range helpers for it on this row.
                                    columnsFailedValidation.Add(x);
                                    // A failed read counts as an issue for the b flag, just like
                                    // the blank and range findings below.
                                    b = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is logged with its message and
                                    // clears b. Only the InvalidOperationException branch above
                                    // adds the column to columnsFailedValidation.
                                    HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Cannot read value from 'wcrbnft." + x + "'. Reason: " + ex.Message + ".", "id", "Unique ID", b);
                                    b = false;
                                }
                                // Counts the read attempt whether it succeeded or failed, so the
                                // progress cadence does not depend on the data.
                                i++;
                                // Every 100000 reads the counter resets and a numbered progress
                                // message is logged, so a long scan shows activity in the phase
                                // log.
                                if (i == 100000)
                                {
                                    intBatch++;
                                    // Example: the message for intBatch 3 reads "Checking for
                                    // invalid values batch 3", logged after 300000 decimal reads
                                    // in total.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", intBatch));
                                    i = 0;
                                }
                            }
                            // Runs only the very-old-date test. It is independent of
                            // columnsFailedValidation, which holds decimal columns only.
                            foreach (KeyValuePair<int, string> x in dateFields)
                            {
                                // The NULL test must come first, because GetDateTime on a NULL
                                // column throws, and && stops before the read. Only dates whose
                                // year is 1898 or earlier go further.
                                if (!rdr.IsDBNull(x.Key) && rdr.GetDateTime(x.Key).Year < 1899)
                                {
                                    // The date is read again rather than reused from the
                                    // condition, and its year then decides the severity. For
                                    // example, 15/06/1850 logs a warning about a very old date,
                                    // while 01/01/1700 logs an error because it is before
                                    // 01/01/1753.
                                    DateTime val = rdr.GetDateTime(x.Key);
                                    //<1753 MS SQL DATETIME min
                                    if (val.Year < 1753) HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Invalid date '" + val.ToString("dd/MM/yyyy") + "' in field '" + x.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Suspect date '" + val.ToString("dd/MM/yyyy") + "' in field '" + x.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Computed once per row, before the switch. It is false when the table
                            // has no state column, because && stops before rdr["state"] is read. A
                            // row counts as deleted when state reads as the text "2". For such
                            // rows, the blank-field checks below log warnings instead of errors;
                            // for example, state 2 with an empty wcr_ref gives a warning.
                            bool isDeleted = arrFieldNames.Contains("state") && rdr["state"].ToString() == "2";
                            // Runs the checks in arrSelectedFields order. Each column name selects
                            // its case below, and each Key is the reader ordinal used for every
                            // read inside that case.
                            foreach (KeyValuePair<int, string> x in arrSelectedFields)
                            {
                                // Skips only the columns whose decimal read already failed on this
                                // row; the row's other columns are still checked.
                                if (!columnsFailedValidation.Contains(x.Value))
                                {
                                    // Each name added to arrSelectedFields needs a case here. A
                                    // new entry without a matching case would still be looped over
                                    // but would check nothing.
                                    switch (x.Value)
                                    {
                                        // In the id condition, && binds more tightly than ||, so a
                                        // NULL id is always flagged while an id of 0 is flagged
                                        // only when this is not a pre-migration check. For
                                        // example, in a pre-migration check an id of 0 passes but
                                        // a NULL id is still reported.
                                        case "id":
                                            {
                                                //mandatory
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindBlankFieldsWhereCannotBeBlank))
                                                {
                                                    //#####1 Spa for id - non foreign key field
                                                    if (rdr.IsDBNull(x.Key) || rdr.GetInt32Safe(x.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        // Deleted rows get a warning and live rows an error;
                                                        // the message text is the same either way.
                                                        if (isDeleted) HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Field 'wcrbnft.id' value is empty but should have a value", "id", "Unique ID", b);
                                                        else HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Field 'wcrbnft.id' value is empty but should have a value", "id", "Unique ID", b);
                                                        // Clearing b here matches every other logging branch
                                                        // in the scan that passes b.
                                                        b = false;
                                                    }
                                                }
                                                // Each case ends with break, and the cases share no
                                                // state except b, so they can be reordered or
                                                // removed one at a time.
                                                break;
                                            }
                                        // datecreated counts as blank when it is NULL or equal to
                                        // VariantBlankDate. The NULL test runs first, so
                                        // GetDateTime is never called on a NULL value.
                                        case "datecreated":
                                            {
                                                //mandatory
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindBlankFieldsWhereCannotBeBlank))
                                                {
                                                    //#####1 Spa for datecreated - non foreign key field
                                                    if (rdr.IsDBNull(x.Key) || rdr.GetDateTime(x.Key) == VariantBlankDate)
                                                    {
                                                        // Same deleted-row severity split as the id case.
                                                        if (isDeleted) HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Field 'wcrbnft.datecreated' value is empty but should have a value", "id", "Unique ID", b);
                                                        else HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Field 'wcrbnft.datecreated' value is empty but should have a value", "id", "Unique ID", b);
                                                        b = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // Uses the same blank test as datecreated, applied to
                                        // datemodified. Neither date case compares the two dates
                                        // with each other.
                                        case "datemodified":
                                            {
                                                //mandatory
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindBlankFieldsWhereCannotBeBlank))
                                                {
                                                    //#####1 Spa for datemodified - non foreign key field
                                                    if (rdr.IsDBNull(x.Key) || rdr.GetDateTime(x.Key) == VariantBlankDate)
                                                    {
                                                        if (isDeleted) HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Field 'wcrbnft.datemodified' value is empty but should have a value", "id", "Unique ID", b);
                                                        else HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Field 'wcrbnft.datemodified' value is empty but should have a value", "id", "Unique ID", b);
                                                        b = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // A state of 0 counts as empty, alongside NULL;
                                        // GetInt16Safe supplies the numeric value being compared.
                                        case "state":
                                            {
                                                //mandatory
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindBlankFieldsWhereCannotBeBlank))
                                                {
                                                    //#####1 Spa for state - non foreign key field
                                                    if (rdr.IsDBNull(x.Key) || rdr.GetInt16Safe(x.Key) == 0)
                                                    {
                                                        if (isDeleted) HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Field 'wcrbnft.state' value is empty but should have a value", "id", "Unique ID", b);
                                                        else HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Field 'wcrbnft.state' value is empty but should have a value", "id", "Unique ID", b);
                                                        b = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_ref is blank when it is NULL or the empty string. A
                                        // non-empty value is not looked up here; that lookup
                                        // happens in the orphan stage against wname.
                                        case "wcr_ref":
                                            {
                                                //mandatory
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindBlankFieldsWhereCannotBeBlank))
                                                {
                                                    //#####1 Spa for wcr_ref - foreign key field
                                                    if (rdr.IsDBNull(x.Key) || rdr.GetStringSafe(x.Key) == "")
                                                    {
                                                        // Deleted rows with a blank key are reported as a
                                                        // warning; live rows are reported as an error.
                                                        if (isDeleted) HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Field 'wcrbnft.wcr_ref' value is empty but should have a value", "id", "Unique ID", b);
                                                        else HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Field 'wcrbnft.wcr_ref' value is empty but should have a value", "id", "Unique ID", b);
                                                        b = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // Range checks for wcr_lco2. Each rule block reads the
                                        // column on its own, so the minimum and maximum rules can
                                        // be enabled independently. A value of zero skips both
                                        // comparisons. Breaches are logged as errors, worded as
                                        // limits on what the field may store.
                                        case "wcr_lco2":
                                            {
                                                //#####1 Spa for wcr_lco2 - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        // dlc is used for the zero test and the message
                                                        // text; the comparison itself is delegated to
                                                        // FieldValueIsLess on the reader column.
                                                        decimal dlc = rdr.GetDecimalSafe(x.Key);
                                                        // The int literal converts implicitly to decimal
                                                        // here, while the other cases build their bounds
                                                        // with the decimal constructor.
                                                        decimal j = -99;
                                                        // Example: -120 is non-zero and below -99, so an
                                                        // error reports value '-120' against the minimum
                                                        // '-99'. Values of -50 and 0 are not reported.
                                                        if (dlc != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lco2' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", dlc), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlc = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(999);
                                                        // Example: 1200 is non-zero and above 999, so an
                                                        // error reports value '1200' against the maximum
                                                        // '999'.
                                                        if (dlc != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lco2' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", dlc), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_lfuelt: a non-NULL value must be exactly A, D, E or
                                        // H. The C# string comparison is case-sensitive, so a
                                        // value such as "a" is reported. NULL values are not
                                        // checked. Findings are warnings, not errors.
                                        case "wcr_lfuelt":
                                            {
                                                //#####1 Spa for wcr_lfuelt - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindRecordsNotIn_AHDE))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        // The value is read only after the NULL test above,
                                                        // so GetStringSafe is not relied on for NULL here.
                                                        string strlg = rdr.GetStringSafe(x.Key);
                                                        if (strlg != "A" && strlg != "D" && strlg != "E" && strlg != "H")
                                                        {
                                                            // ToKeyDisplayText formats the unrecognised code for
                                                            // the message. The list of recognised codes in this
                                                            // text has to be kept in step with the comparison
                                                            // above.
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Unrecognized code '" + strlg.ToKeyDisplayText() + "' in field 'wcrbnft." + x.Value + "'. Recognized codes are 'A, D, E, H'", "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // The price columns log warnings with "expected" wording,
                                        // rather than the errors used for the CO2 columns, and
                                        // they use a wider band: -999999999 to 9999999999.
                                        case "wcr_lprice":
                                            {
                                                //#####1 Spa for wcr_lprice - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlh = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-999999999);
                                                        // Example: -1500000000 is below -999999999 and gets
                                                        // a warning; 0 is skipped before the comparison.
                                                        if (dlh != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lprice' value '{0}' is less than the expected minimum value '-999999999' for this field", dlh), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlh = rdr.GetDecimalSafe(x.Key);
                                                        // 9999999999 does not fit in an int, so the literal
                                                        // is a long and the decimal(long) constructor is
                                                        // used.
                                                        decimal j = new decimal(9999999999);
                                                        // Example: 12000000000 exceeds 9999999999, so a
                                                        // warning reports that value for wcr_lprice.
                                                        if (dlh != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lprice' value '{0}' is greater than the expected maximum value '9999999999' for this field", dlh), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_lcashe uses the band -99999999999 to 999999999999,
                                        // with warnings and the same zero skip as the price
                                        // columns.
                                        case "wcr_lcashe":
                                            {
                                                //#####1 Spa for wcr_lcashe - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dli = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-99999999999);
                                                        if (dli != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lcashe' value '{0}' is less than the expected minimum value '-99999999999' for this field", dli), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dli = rdr.GetDecimalSafe(x.Key);
                                                        // Example: 1000000000000 is above 999999999999 and
                                                        // gets a warning; 999999999 does not.
                                                        decimal j = new decimal(999999999999);
                                                        if (dli != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lcashe' value '{0}' is greater than the expected maximum value '999999999999' for this field", dli), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_lcshef uses the same band and severity as
                                        // wcr_lcashe.
                                        case "wcr_lcshef":
                                            {
                                                //#####1 Spa for wcr_lcshef - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlj = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-99999999999);
                                                        if (dlj != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lcshef' value '{0}' is less than the expected minimum value '-99999999999' for this field", dlj), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlj = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(999999999999);
                                                        if (dlj != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lcshef' value '{0}' is greater than the expected maximum value '999999999999' for this field", dlj), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_cco2 mirrors wcr_lco2: the same -99 to 999 band,
                                        // reported as errors.
                                        case "wcr_cco2":
                                            {
                                                //#####1 Spa for wcr_cco2 - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlk = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-99);
                                                        // Example: -100 is below -99 and is reported as an
                                                        // error.
                                                        if (dlk != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_cco2' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", dlk), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlk = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(999);
                                                        if (dlk != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_cco2' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", dlk), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_cfuelt mirrors wcr_lfuelt: the same four codes,
                                        // case-sensitive, warnings only, and NULL not checked.
                                        case "wcr_cfuelt":
                                            {
                                                //#####1 Spa for wcr_cfuelt - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindRecordsNotIn_AHDE))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        string strll = rdr.GetStringSafe(x.Key);
                                                        // Example: "B" matches none of the four codes, so a
                                                        // warning names it together with the recognised
                                                        // list.
                                                        if (strll != "A" && strll != "D" && strll != "E" && strll != "H")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, "Unrecognized code '" + strll.ToKeyDisplayText() + "' in field 'wcrbnft." + x.Value + "'. Recognized codes are 'A, D, E, H'", "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_cprice mirrors wcr_lprice: a -999999999 to
                                        // 9999999999 band, reported as warnings.
                                        case "wcr_cprice":
                                            {
                                                //#####1 Spa for wcr_cprice - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dll = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-999999999);
                                                        if (dll != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_cprice' value '{0}' is less than the expected minimum value '-999999999' for this field", dll), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dll = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(9999999999);
                                                        if (dll != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_cprice' value '{0}' is greater than the expected maximum value '9999999999' for this field", dll), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_ccashe mirrors wcr_lcashe: a -99999999999 to
                                        // 999999999999 band, reported as warnings.
                                        case "wcr_ccashe":
                                            {
                                                //#####1 Spa for wcr_ccashe - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlm = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-99999999999);
                                                        if (dlm != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_ccashe' value '{0}' is less than the expected minimum value '-99999999999' for this field", dlm), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlm = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(999999999999);
                                                        if (dlm != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_ccashe' value '{0}' is greater than the expected maximum value '999999999999' for this field", dlm), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_ccshef uses the same band and severity as
                                        // wcr_ccashe.
                                        case "wcr_ccshef":
                                            {
                                                //#####1 Spa for wcr_ccshef - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dln = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-99999999999);
                                                        if (dln != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_ccshef' value '{0}' is less than the expected minimum value '-99999999999' for this field", dln), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dln = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(999999999999);
                                                        if (dln != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_ccshef' value '{0}' is greater than the expected maximum value '999999999999' for this field", dln), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_lzerom uses a -999 to 9999 band, and breaches are
                                        // logged as errors, like the CO2 columns.
                                        case "wcr_lzerom":
                                            {
                                                //#####1 Spa for wcr_lzerom - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlo = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-999);
                                                        if (dlo != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lzerom' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", dlo), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlo = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(9999);
                                                        // Example: 10000 exceeds 9999 and is reported as an
                                                        // error; -1000 would fail the minimum check above
                                                        // instead.
                                                        if (dlo != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_lzerom' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", dlo), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // wcr_czerom mirrors wcr_lzerom: a -999 to 9999 band,
                                        // reported as errors.
                                        case "wcr_czerom":
                                            {
                                                //#####1 Spa for wcr_czerom - non foreign key field
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersBelowMinimum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlp = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(-999);
                                                        if (dlp != decimal.Zero && rdr.FieldValueIsLess(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_czerom' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", dlp), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FindNumbersAboveMaximum))
                                                {
                                                    if (!rdr.IsDBNull(x.Key))
                                                    {
                                                        decimal dlp = rdr.GetDecimalSafe(x.Key);
                                                        decimal j = new decimal(9999);
                                                        if (dlp != decimal.Zero && rdr.FieldValueIsGreater(x.Key, j))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", rdr, string.Format("Field 'wcrbnft.wcr_czerom' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", dlp), "id", "Unique ID", b);
                                                            b = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        // The scan reader is closed here, before the duplicate and orphan stages
                        // open their own readers.
                        rdr.Close();
                        rdr = null;
                    }
                    // Paired with the LogStartTime call above. It is logged even after a
                    // cancellation or a null reader.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcrbnft,Summary,Invalid values");
                }

                // The duplicate stage's timing pair is logged whenever this rule is enabled, even
                // when the query itself is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.FindDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcrbnft,Summary,Duplicates");
                    // The query is skipped after a cancellation, during a pre-migration check, or
                    // when there is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, together with
                        // its count. GROUP BY places NULLs in a single group, so several NULL ids
                        // come back as one row.
                        System.Data.SqlClient.SqlDataReader rdr = Database.GetDataReader("SELECT [id], count(*) FROM [wcrbnft] GROUP BY [id] HAVING count(*) > 1", "wcrbnft");
                        if (rdr != null)
                        {
                            int i = 0;
                            // Unlike the row scan, this loop does not check for cancellation
                            // between rows.
                            while (rdr.Read())
                            {
                                // i == 0 is true for the first row and again after every 100000
                                // rows, because the counter wraps. For example, rows 1, 100001 and
                                // 200001 pass true.
                                HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", i == 0);
                                i++;
                                if (i == 100000) i = 0;
                            }
                            // The reader is closed before the orphan queries run.
                            rdr.Close();
                            rdr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcrbnft,Summary,Duplicates");
                }

                // Each foreign key is checked only when the child column exists in wcrbnft and the
                // parent table has the matching key column.
                if (DoCheckRule(HealthCheckerRuleTypes.FindOrphanedRecords))
                {
                    
                    // Cancellation is checked before each foreign-key query, but not between the
                    // rows inside one.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("wcr_ref")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wcrbnft,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Reads the parent table's column names. If wname has no wn_ref column,
                        // the join is skipped without a message, but the timing pair is still
                        // logged.
                        string[] arrForeignFieldNames = Database.GetAllFieldNames("wname", "wcrbnft");
                        if (arrForeignFieldNames.Contains("wn_ref")) 
                        {
                            // The LEFT OUTER JOIN keeps child rows with no matching parent; for
                            // those rows the parent key is NULL. Blank child keys are excluded,
                            // and under standard NULL comparison a NULL child key also fails <>
                            // '', so only non-empty keys with no match are reported. For example,
                            // wcr_ref 'ABC' with no wname row whose wn_ref is 'ABC' is reported
                            // once for each such child row.
                            System.Data.SqlClient.SqlDataReader rdr = Database.GetDataReader("SELECT child.* FROM [wcrbnft] child LEFT OUTER JOIN [wname] parent on child.[wcr_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wcr_ref] <> '') ", "wcrbnft");
                            if (rdr != null)
                            {
                                int i = 0;
                                while (rdr.Read())
                                {
                                    // The message shows the child's unmatched key. i == 0 marks
                                    // the first row and every 100000th row after it.
                                    HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + rdr["wcr_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", i == 0);
                                    i++;
                                    if (i == 100000) i = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wcrbnft,wname,Orphans");
                    }
                    
                    // Same pattern as the wname check, here matching wcr_group against
                    // wparm.wp_group.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("wcr_group")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wcrbnft,wparm,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // If wparm has no wp_group column, this check logs only its timing pair.
                        string[] arrForeignFieldNames = Database.GetAllFieldNames("wparm", "wcrbnft");
                        if (arrForeignFieldNames.Contains("wp_group")) 
                        {
                            // Example: a non-empty wcr_group value with no wparm row carrying the
                            // same wp_group is reported; blank or NULL groups are not.
                            System.Data.SqlClient.SqlDataReader rdr = Database.GetDataReader("SELECT child.* FROM [wcrbnft] child LEFT OUTER JOIN [wparm] parent on child.[wcr_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[wcr_group] <> '') ", "wcrbnft");
                            if (rdr != null)
                            {
                                int i = 0;
                                while (rdr.Read())
                                {
                                    // Each unmatched child row is reported separately, so two rows
                                    // sharing the same missing group value give two entries.
                                    HealthCheckerFeedback.LogTableError("wcrbnft", rdr, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + rdr["wcr_group"].ToKeyDisplayText() + "'", "id", "Unique ID", i == 0);
                                    i++;
                                    if (i == 100000) i = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wcrbnft,wparm,Orphans");
                    }
                    
                    // Logged once whenever the orphan rule is enabled, after both foreign-key
                    // checks, even if both were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcrbnft,Orphans");
                }
            }
            // Closes the phase opened at the top. It is reached on every path, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
