/*
 * Checks the rows of the wcrbnft table for decimal values the OleDb provider cannot read, very old
 * dates, blank required values, out-of-range numbers and unrecognized codes, then looks for
 * duplicate id values and for child rows whose wcr_ref or wcr_group has no parent row. The single
 * method first builds column lists from the table's real columns, filtered by the rules
 * DoCheckRule enables. It streams every row once through an OleDb reader, then runs separate
 * grouped and joined queries for duplicates and orphans. Every finding goes to
 * HealthCheckerFeedback as an error or a warning. Database, HealthCheckerFeedback,
 * IsPreMigrationHealthCheck, VariantBlankDate and the cancellation flag in
 * HealthCheckerFeedback.Result come from the rest of the partial class and are shared with its
 * other checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wcrbnft check inside one logged phase and returns nothing; findings reach the
        /// caller only through HealthCheckerFeedback. The method relies on Database being usable
        /// when it is called, and the phase opened here is closed by LogPhaseEnd at the bottom on
        /// every path.
        /// </summary>
        private void ValidateTable_wcrbnft()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wcrbnft", "wcrbnft", "Company Car Benefits");

            // A missing table is not reported as a problem: all checks are skipped and only the
            // phase start and end are logged.
            if (Database.DoesTableExist("wcrbnft"))
            {
                // fields holds the table's actual column names. Every later list, the state lookup
                // and the gates on the duplicate and orphan passes test membership in it, so a
                // column that is absent from this table drops out of every check instead of
                // causing a read failure.
                string[] fields = Database.GetAllFieldNames("wcrbnft", "");

                // Columns listed here get a probe read on every row to catch values the provider
                // cannot turn into a Decimal. With ErrorDecimalFieldMaxSafety off the list stays
                // empty and no probe runs; with it on, up to eleven columns are added, each only
                // if it exists.
                List<string> decimalFields = new List<string>();
                // Each line tests the same rule before adding its own column, so the lines can be
                // reordered or removed one at a time without affecting the others.
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("id")) decimalFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_lco2")) decimalFields.Add("wcr_lco2"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_lprice")) decimalFields.Add("wcr_lprice"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_lcashe")) decimalFields.Add("wcr_lcashe"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_lcshef")) decimalFields.Add("wcr_lcshef"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_cco2")) decimalFields.Add("wcr_cco2"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_cprice")) decimalFields.Add("wcr_cprice"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_ccashe")) decimalFields.Add("wcr_ccashe"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_ccshef")) decimalFields.Add("wcr_ccshef"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_lzerom")) decimalFields.Add("wcr_lzerom"); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSafety)) { if (fields.Contains("wcr_czerom")) decimalFields.Add("wcr_czerom"); }


                // Each entry pairs a reader ordinal with the column name. The ordinal is the
                // column's position in fields plus one, because the row query puts recno before *:
                // a column at index 0 in fields is read at ordinal 1, a column at index 4 at
                // ordinal 5. Up to fourteen columns qualify when ErrorDateFieldOld is enabled.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_lavlfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lavlfr") + 1, "wcr_lavlfr")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_lavlto")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lavlto") + 1, "wcr_lavlto")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_lfflpr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lfflpr") + 1, "wcr_lfflpr")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_lwthdr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lwthdr") + 1, "wcr_lwthdr")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_cavlfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cavlfr") + 1, "wcr_cavlfr")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_cavlto")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cavlto") + 1, "wcr_cavlto")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_cfflpr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cfflpr") + 1, "wcr_cfflpr")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_cwthdr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cwthdr") + 1, "wcr_cwthdr")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_lfrsrg")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lfrsrg") + 1, "wcr_lfrsrg")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDateFieldOld)) { if (fields.Contains("wcr_cfrsrg")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cfrsrg") + 1, "wcr_cfrsrg")); }


                // Unlike the two lists above, this one is not filtered by any rule: each of the
                // seventeen columns is added whenever it exists, and each switch case below tests
                // its own rule. The list drives blank checks, numeric range checks and the two
                // code checks, so its name covers more than blank values.
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                // id appears both here and in decimalFields. That overlap is what gives
                // skippedFields its effect, because only columns from decimalFields are ever added
                // to it.
                if (fields.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("wcr_ref")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_ref") + 1, "wcr_ref"));
                if (fields.Contains("wcr_lco2")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lco2") + 1, "wcr_lco2"));
                // The two fuelt columns are in this list but not in decimalFields, so they are
                // never skipped and always reach their code check when present.
                if (fields.Contains("wcr_lfuelt")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lfuelt") + 1, "wcr_lfuelt"));
                if (fields.Contains("wcr_lprice")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lprice") + 1, "wcr_lprice"));
                if (fields.Contains("wcr_lcashe")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lcashe") + 1, "wcr_lcashe"));
                if (fields.Contains("wcr_lcshef")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lcshef") + 1, "wcr_lcshef"));
                if (fields.Contains("wcr_cco2")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cco2") + 1, "wcr_cco2"));
                if (fields.Contains("wcr_cfuelt")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cfuelt") + 1, "wcr_cfuelt"));
                if (fields.Contains("wcr_cprice")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_cprice") + 1, "wcr_cprice"));
                if (fields.Contains("wcr_ccashe")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_ccashe") + 1, "wcr_ccashe"));
                if (fields.Contains("wcr_ccshef")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_ccshef") + 1, "wcr_ccshef"));
                if (fields.Contains("wcr_lzerom")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_lzerom") + 1, "wcr_lzerom"));
                if (fields.Contains("wcr_czerom")) mandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wcr_czerom") + 1, "wcr_czerom"));


                // Because mandatoryFields ignores rule settings, this row scan runs whenever any
                // of its columns exist, even with every rule disabled. It is skipped only when all
                // three lists are empty, which happens when the table has none of the listed
                // columns.
                if ((decimalFields.Count > 0) || (dateFields.Count > 0) || (mandatoryFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogStartTime and LogEndTime use the same key text so the pair brackets the
                    // timed scan. The end call sits outside the reader block, so it is written
                    // even when the reader is null.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.wcrbnft,Summary,Invalid values");

                    // RecNo() as recno is selected first, shifting every table column one ordinal
                    // to the right. The +1 in the lists above depends on that order and on *
                    // returning the columns in the same order as GetAllFieldNames listed them.
                    using (OleDbDataReader oleCommandReader = Database.GetDataReader($"SELECT RecNo() as recno, * FROM wcrbnft", "wcrbnft", ""))
                    {
                        // A null reader means the query could not be opened. The scan is then
                        // skipped without a message of its own, and only the timing entries
                        // appear.
                        if (oleCommandReader != null)
                        {
                            // These four locals live across all rows. isFirstErrorForEventLog
                            // starts true and turns false after the first finding logged with it,
                            // and then stays false for the rest of the table. readStringValue only
                            // receives the probe reads, and the two counters drive the progress
                            // messages.
                            int numberOfRowsRead = 0;
                            bool isFirstErrorForEventLog = true;
                            int batchCount = 0;
                            string readStringValue = string.Empty;

                            // Cancellation is tested before each row is read, so a cancel stops
                            // the scan between rows, never in the middle of one. The reader is
                            // then closed and the end time is still logged.
                            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (oleCommandReader.Read()))
                            {
                                // Rebuilt for each row, so a decimal column that failed on one row
                                // is still checked normally on the next row.
                                List<string> skippedFields = new List<string>();

                                // The probe reads each decimal column through the indexer and
                                // ToString. The text is thrown away; only whether the read throws
                                // matters.
                                foreach (string fieldName in decimalFields)
                                {
                                    // Fix for random "The provider could not determine the Decimal value" exceptions
                                    try
                                    {
                                        readStringValue = oleCommandReader[fieldName].ToString();
                                    }
                                    catch (InvalidOperationException invalidOperationEx)
                                    {
                                        // The provider's decimal message is matched by its opening
                                        // words to give a more specific explanation, that the
                                        // stored value is probably too large for the field. Any
                                        // other InvalidOperationException is reported with its own
                                        // message. Both paths then mark the column as skipped for
                                        // this row.
                                        if (invalidOperationEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Cannot read value from 'wcrbnft.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstErrorForEventLog);
                                        else
                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Cannot read value from 'wcrbnft.{fieldName}'. Reason: {invalidOperationEx.Message}.", "id", "Unique ID", isFirstErrorForEventLog);

                                        // Only this handler adds to skippedFields, which keeps the
                                        // range and blank checks off this column for the current
                                        // row. Failures caught by the general handler below are
                                        // not added, so those columns are read again in the
                                        // switch.
                                        skippedFields.Add(fieldName);
                                        isFirstErrorForEventLog = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other exception is logged with its message and the
                                        // loop moves on to the next column; the column stays
                                        // eligible for the checks further down.
                                        HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Cannot read value from 'wcrbnft.{fieldName}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstErrorForEventLog);
                                        isFirstErrorForEventLog = false;
                                    }

                                    // The counter is reset to zero each time it reaches 100000,
                                    // and batchCount numbers the progress message, so the first
                                    // message reads batch 1 and the next batch 2.
                                    numberOfRowsRead++;
                                    if (numberOfRowsRead == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                        numberOfRowsRead = 0;
                                    }
                                }

                                // Only non-null values are checked, and the year alone decides the
                                // outcome: below 1753 is an error, 1753 to 1898 is a warning, and
                                // 1899 or later passes. For example 15/06/1700 gives an error,
                                // 02/03/1850 a warning, and 30/12/1899 nothing.
                                foreach (KeyValuePair<int, string> fieldSequenceAndName in dateFields)
                                {
                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                    {
                                        // GetDateTime is called once for the year test and again
                                        // inside the branch, so only dates before 1899 are read a
                                        // second time.
                                        if (oleCommandReader.GetDateTime(fieldSequenceAndName.Key).Year < 1899)
                                        {
                                            DateTime dateValue = oleCommandReader.GetDateTime(fieldSequenceAndName.Key);
                                            // These calls always pass true as the last argument
                                            // instead of isFirstErrorForEventLog, and they leave
                                            // that flag unchanged.
                                            if (dateValue.Year < 1753)
                                                HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Invalid date '{dateValue:dd/MM/yyyy}' in field '{fieldSequenceAndName.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                                HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Suspect date '{dateValue:dd/MM/yyyy}' in field '{fieldSequenceAndName.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }

                                // ignoreWarnings is true only when a state column exists and its
                                // text is exactly "2". It turns the blank-value errors for id,
                                // datecreated, datemodified, state and wcr_ref into warnings; the
                                // range and code checks never consult it. A null state gives an
                                // empty string from ToString, so ignoreWarnings stays false.
                                bool ignoreWarnings = (fields.Contains("state") && (oleCommandReader["state"].ToString() == "2"));

                                // Entries are visited in list order, and the switch picks the
                                // check by column name. Each of the seventeen names has its own
                                // case, so nothing in the list is passed over.
                                foreach (KeyValuePair<int, string> fieldSequenceAndName in mandatoryFields)
                                {
                                    // A decimal column whose probe failed on this row is left out
                                    // here, so a value the provider already could not read is not
                                    // read again and produces one message, not two.
                                    if (!skippedFields.Contains(fieldSequenceAndName.Value))
                                    {
                                        switch (fieldSequenceAndName.Value)
                                        {
                                            // id counts as blank when it is null or, outside a
                                            // pre-migration check, when it reads as zero. On a
                                            // normal run an id of 0 is reported; with
                                            // IsPreMigrationHealthCheck set an id of 0 passes and
                                            // only a null id is reported.
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorMandatoryDataBlank))
                                                {
                                                    // IsDBNull is evaluated first, so GetDecimalSafe is
                                                    // only reached for non-null ids, and the zero test
                                                    // only matters when IsPreMigrationHealthCheck is
                                                    // false.
                                                    if ((oleCommandReader.IsDBNull(fieldSequenceAndName.Key)) || ((oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key) == Decimal.Zero) && (!IsPreMigrationHealthCheck)))
                                                    {
                                                        // With state "2" the same message is logged as a
                                                        // warning instead of an error; either way
                                                        // isFirstErrorForEventLog is then cleared.
                                                        if (ignoreWarnings)
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);

                                                        isFirstErrorForEventLog = false;
                                                    }
                                                }
                                                break;
                                            // A date counts as blank when it is null or equals
                                            // VariantBlankDate, which comes from elsewhere in the
                                            // class. Any other date, however old, passes this
                                            // check and is left to the date list above.
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorMandatoryDataBlank))
                                                {
                                                    // The null test comes first, so GetDateTime is never
                                                    // called on a null value.
                                                    if ((oleCommandReader.IsDBNull(fieldSequenceAndName.Key)) || (oleCommandReader.GetDateTime(fieldSequenceAndName.Key) == VariantBlankDate))
                                                    {
                                                        if (ignoreWarnings)
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);

                                                        isFirstErrorForEventLog = false;
                                                    }
                                                }
                                                break;
                                            // The same rule as datecreated: null or
                                            // VariantBlankDate is blank, and the error becomes a
                                            // warning when ignoreWarnings is set.
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorMandatoryDataBlank))
                                                {
                                                    if ((oleCommandReader.IsDBNull(fieldSequenceAndName.Key)) || (oleCommandReader.GetDateTime(fieldSequenceAndName.Key) == VariantBlankDate))
                                                    {
                                                        if (ignoreWarnings)
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);

                                                        isFirstErrorForEventLog = false;
                                                    }
                                                }
                                                break;
                                            // state is blank when it is null or when GetInt16Safe
                                            // gives 0, so a row with state 0 is reported. State 2
                                            // passes this check and also turns the other blank
                                            // checks on the row into warnings.
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorMandatoryDataBlank))
                                                {
                                                    if ((oleCommandReader.IsDBNull(fieldSequenceAndName.Key)) || (oleCommandReader.GetInt16Safe(fieldSequenceAndName.Key) == 0))
                                                    {
                                                        if (ignoreWarnings)
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);

                                                        isFirstErrorForEventLog = false;
                                                    }
                                                }
                                                break;
                                            // wcr_ref is blank when it is null or when
                                            // GetStringSafe returns exactly the empty string. A
                                            // blank wcr_ref is also excluded from the wname orphan
                                            // query further down, so it is reported here and not
                                            // there.
                                            case "wcr_ref":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorMandatoryDataBlank))
                                                {
                                                    if ((oleCommandReader.IsDBNull(fieldSequenceAndName.Key)) || (oleCommandReader.GetStringSafe(fieldSequenceAndName.Key) == ""))
                                                    {
                                                        if (ignoreWarnings)
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_ref' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_ref' value is empty but should have a value", "id", "Unique ID", isFirstErrorForEventLog);

                                                        isFirstErrorForEventLog = false;
                                                    }
                                                }
                                                break;
                                            // Two independent rules bound this column: the minimum
                                            // rule against -99 and the maximum rule against 999,
                                            // both logged as errors. Zero is exempt from both
                                            // through the castValue test. Example: 1200 is above
                                            // 999 and is reported, -100 is below -99 and is
                                            // reported, while 0 and 250 pass.
                                            case "wcr_lco2":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -99;
                                                        // castValue supplies the zero test and the value
                                                        // shown in the message, while the limit comparison
                                                        // itself is made by FieldValueIsLess on the same
                                                        // ordinal.
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lco2' value '{castValue}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                // The value is read again for the maximum check, so
                                                // each of the two rules can be enabled without the
                                                // other.
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lco2' value '{castValue}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The accepted codes are exactly A, D, E and H,
                                            // compared as whole strings with ordinal equality
                                            // against what GetStringSafe returns. Any other text,
                                            // including an empty string, gives a warning; a null
                                            // value is not checked. ToKeyDisplayText formats the
                                            // rejected value for the message.
                                            case "wcr_lfuelt":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorUnrecognizedCode))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        string gridText = oleCommandReader.GetStringSafe(fieldSequenceAndName.Key);
                                                        if ((gridText != "A") && (gridText != "D") && (gridText != "E") && (gridText != "H"))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Unrecognized code '{gridText.ToKeyDisplayText()}' in field 'wcrbnft.{fieldSequenceAndName.Value}'. Recognized codes are 'A, D, E, H'", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The price bounds are -999999999 and 9999999999 and
                                            // are logged as warnings, not errors; zero is exempt.
                                            // Example: 12000000000 exceeds the maximum and is
                                            // warned about, while 50000 passes.
                                            case "wcr_lprice":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        // The limits appear twice, once in the constant and
                                                        // once in the message text, so changing a bound
                                                        // means editing both, in both the minimum and the
                                                        // maximum blocks.
                                                        decimal suggestedMinimum = -999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lprice' value '{castValue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 9999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lprice' value '{castValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The bounds are -99999999999 and 999999999999, logged
                                            // as warnings with zero exempt. Example: -100000000000
                                            // is below the minimum and is warned about. The large
                                            // literals are integer constants converted to decimal
                                            // without loss.
                                            case "wcr_lcashe":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -99999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lcashe' value '{castValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 999999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lcashe' value '{castValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Same limits and warning severity as wcr_lcashe; the
                                            // two cases differ only in the column named in their
                                            // messages.
                                            case "wcr_lcshef":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -99999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lcshef' value '{castValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 999999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lcshef' value '{castValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Mirrors wcr_lco2 for the other column: values
                                            // outside -99 to 999 are reported as errors, and zero
                                            // is exempt.
                                            case "wcr_cco2":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -99;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_cco2' value '{castValue}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_cco2' value '{castValue}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The same accepted set A, D, E and H as wcr_lfuelt.
                                            // The two sets are separate literals, so adding a code
                                            // means editing both comparisons and both messages.
                                            case "wcr_cfuelt":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorUnrecognizedCode))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        string gridText = oleCommandReader.GetStringSafe(fieldSequenceAndName.Key);
                                                        if ((gridText != "A") && (gridText != "D") && (gridText != "E") && (gridText != "H"))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Unrecognized code '{gridText.ToKeyDisplayText()}' in field 'wcrbnft.{fieldSequenceAndName.Value}'. Recognized codes are 'A, D, E, H'", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Mirrors wcr_lprice: warnings outside -999999999 to
                                            // 9999999999, with zero exempt.
                                            case "wcr_cprice":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_cprice' value '{castValue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 9999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_cprice' value '{castValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Mirrors wcr_lcashe: warnings outside -99999999999 to
                                            // 999999999999, with zero exempt.
                                            case "wcr_ccashe":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -99999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_ccashe' value '{castValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 999999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_ccashe' value '{castValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Mirrors wcr_lcshef with the same limits and warning
                                            // severity.
                                            case "wcr_ccshef":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -99999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_ccshef' value '{castValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 999999999999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_ccshef' value '{castValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The limits are -999 and 9999 and are reported as
                                            // errors, like the co2 columns rather than the price
                                            // ones. Example: 10000 is reported, while 500 passes;
                                            // zero is exempt.
                                            case "wcr_lzerom":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lzerom' value '{castValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 9999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_lzerom' value '{castValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Mirrors wcr_lzerom: errors outside -999 to 9999,
                                            // with zero exempt.
                                            case "wcr_czerom":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMinSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMinimum = -999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsLess(fieldSequenceAndName.Key, suggestedMinimum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_czerom' value '{castValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ErrorDecimalFieldMaxSuggested))
                                                {
                                                    if (!oleCommandReader.IsDBNull(fieldSequenceAndName.Key))
                                                    {
                                                        decimal castValue = oleCommandReader.GetDecimalSafe(fieldSequenceAndName.Key);
                                                        decimal suggestedMaximum = 9999;
                                                        if ((castValue != Decimal.Zero) && (oleCommandReader.FieldValueIsGreater(fieldSequenceAndName.Key, suggestedMaximum)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReader, $"Field 'wcrbnft.wcr_czerom' value '{castValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", isFirstErrorForEventLog);
                                                            isFirstErrorForEventLog = false;
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                            // The reader is closed as soon as the loop ends, whether it ran to the
                            // last row or stopped on cancellation; the using block then disposes
                            // it.
                            oleCommandReader.Close();
                        }
                    }
                    // Written whether the scan finished, was cancelled or never opened a reader,
                    // matching the start entry above.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.wcrbnft,Summary,Invalid values");
                }

                // The start and end timing entries for duplicates are written whenever this rule
                // is on, even when cancellation, a pre-migration run or a missing id column means
                // the query is never run.
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorPrimaryKeyDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.wcrbnft,Summary,Duplicates");

                    // Duplicate ids are not checked during a pre-migration run, in line with the
                    // id blank check, which also accepts zero there.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouped query returns one row for each id value that occurs more
                        // than once, together with its count. Each reader row therefore holds only
                        // the id and the count, and that row is what LogTableError receives.
                        using (OleDbDataReader oleCommandReaderDuplicates = Database.GetDataReader($"SELECT id, count(*) FROM wcrbnft GROUP BY id HAVING count(*) > 1", "wcrbnft", ""))
                        {
                            if (oleCommandReaderDuplicates != null)
                            {
                                int numberOfRowsRead = 0;
                                // This loop does not test cancellation, so once the query is open
                                // every duplicate group is read and logged.
                                while ((oleCommandReaderDuplicates.Read()))
                                {
                                    // GetExpression("id") supplies the duplicated value for the
                                    // message. The last argument is true for the first group and
                                    // again after every 100000 groups, because the counter goes
                                    // back to zero: group 1 and group 100001 get true, the rest
                                    // false.
                                    HealthCheckerFeedback.LogTableError("wcrbnft", oleCommandReaderDuplicates, $"Duplicate values '{oleCommandReaderDuplicates.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", (numberOfRowsRead == 0));
                                    numberOfRowsRead++;
                                    if (numberOfRowsRead == 100000)
                                        numberOfRowsRead = 0;
                                }
                                oleCommandReaderDuplicates.Close();
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.wcrbnft,Summary,Duplicates");
                }

                // Two independent orphan checks follow, each run only when its child column exists
                // and cancellation has not been requested: wcr_ref against wname.wn_ref, then
                // wcr_group against wparm.wp_group.
                if (DoCheckRule(HealthCheckerRuleTypes.ErrorForeignKeyOrphans))
                {
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fields.Contains("wcr_ref")))
                    {
                        HealthCheckerFeedback.LogStartTime($"DHC.Table.{"wcrbnft"},{"wname"},Orphans");
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");

                        // The parent table's columns are fetched so the join is only attempted
                        // when the parent key column exists; if it does not, only the timing
                        // entries for this check are logged.
                        string[] parentTableFields = Database.GetAllFieldNames("wname", "wcrbnft");

                        if (parentTableFields.Contains("wn_ref"))
                        {
                            // The left outer join keeps child rows with no matching parent,
                            // IsNull(parent.wn_ref) selects exactly those rows, and child.wcr_ref
                            // != "" leaves out blank references, which the wcr_ref blank check
                            // covers. Example: a child with wcr_ref ABC and no wname row ABC is
                            // returned; a child with an empty wcr_ref is not.
                            using (OleDbDataReader orphanedChildReader = Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM wcrbnft child LEFT OUTER JOIN wname parent on child.wcr_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wcr_ref != \"\") ", "wcrbnft", ""))
                            {
                                if (orphanedChildReader != null)
                                {
                                    int numberOfRowsRead = 0;
                                    while (orphanedChildReader.Read())
                                    {
                                        // The message shows the child's key through
                                        // ToKeyDisplayText. As in the duplicate pass, the last
                                        // argument is true for the first row and again after each
                                        // 100000 rows, and the loop does not test cancellation.
                                        HealthCheckerFeedback.LogTableError("wcrbnft", orphanedChildReader, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '{orphanedChildReader["wcr_ref"].ToKeyDisplayText()}'", "id", "Unique ID", numberOfRowsRead == 0);
                                        numberOfRowsRead++;
                                        if (numberOfRowsRead == 100000)
                                            numberOfRowsRead = 0;
                                    }
                                    orphanedChildReader.Close();
                                }
                            }
                        }

                        HealthCheckerFeedback.LogEndTime($"DHC.Table.{"wcrbnft"},{"wname"},Orphans");
                    }

                    // wcr_group is in none of the lists above, so this join is its only check, and
                    // blank groups are left out in the same way as blank references.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fields.Contains("wcr_group")))
                    {
                        HealthCheckerFeedback.LogStartTime($"DHC.Table.{"wcrbnft"},{"wparm"},Orphans");
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");

                        string[] parentTableFields = Database.GetAllFieldNames("wparm", "wcrbnft");

                        if (parentTableFields.Contains("wp_group"))
                        {
                            // Same join shape as the wname check: unmatched child rows with a
                            // non-empty wcr_group are returned, one per child row, so several
                            // children sharing a missing group each produce their own message.
                            using (OleDbDataReader orphanedChildReader = Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM wcrbnft child LEFT OUTER JOIN wparm parent on child.wcr_group == parent.wp_group where IsNull(parent.wp_group) and (child.wcr_group != \"\") ", "wcrbnft", ""))
                            {
                                if (orphanedChildReader != null)
                                {
                                    int numberOfRowsRead = 0;
                                    while (orphanedChildReader.Read())
                                    {
                                        // Reports the missing group key from the child row; the
                                        // first-row flag and the 100000 counter behave exactly as
                                        // in the wname check.
                                        HealthCheckerFeedback.LogTableError("wcrbnft", orphanedChildReader, $"Referential integrity issue. No matching record can be found in 'wparm' for foreign key '{orphanedChildReader["wcr_group"].ToKeyDisplayText()}'", "id", "Unique ID", numberOfRowsRead == 0);
                                        numberOfRowsRead++;
                                        if (numberOfRowsRead == 100000)
                                            numberOfRowsRead = 0;
                                    }
                                    orphanedChildReader.Close();
                                }
                            }
                        }

                        HealthCheckerFeedback.LogEndTime($"DHC.Table.{"wcrbnft"},{"wparm"},Orphans");
                    }

                    // This closing timing entry is written whenever the orphan rule is enabled,
                    // whether or not either join ran.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{"wcrbnft"},Orphans");
                }
            }

            // Ends the phase opened at the top of the method on every normal path, including the
            // one where wcrbnft does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
