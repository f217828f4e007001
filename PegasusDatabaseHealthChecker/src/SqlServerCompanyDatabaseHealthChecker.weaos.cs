/*
 * Checks the weaos table of a SQL Server company database and reports every finding through
 * HealthCheckerFeedback. A logging phase is opened first and closed last, even when the table does
 * not exist. One forward pass over SELECT * tests each row for unreadable values, dates before
 * 1899, empty key columns, unrecognized codes and out-of-range numbers, using column ordinals
 * taken from the field-name list. Separate queries then report duplicated id values and weaos rows
 * whose wao_group or wao_ref has no match in wparm or wname. Each group of checks runs only when
 * DoCheckRule enables its rule type, and cancellation stops the row scan between rows.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs the checks in a fixed order: the combined row scan, then duplicates, then orphans.
        /// Nothing is returned; all results leave through HealthCheckerFeedback calls. The
        /// firstError flag exists only inside the row scan. Each later query works out its own
        /// first-row flag from a local counter, so the flag never carries over from one query to
        /// the next.
        /// </summary>
        void ValidateTable_weaos()
        {
            // The phase opens unconditionally, and the matching LogPhaseEnd at the bottom sits
            // outside the table-exists test. A company database with no weaos table therefore
            // still produces an opened and closed phase with no findings and no message about the
            // table being absent.
            HealthCheckerFeedback.LogPhaseStart("Table weaos", "weaos", "Emp Attach Orders");

            // Every check below depends on the table existing. When DoesTableExist returns false,
            // control goes straight to LogPhaseEnd, skipping the field lookup, the scan, the
            // duplicate query and the orphan queries alike.
            if (Database.DoesTableExist("weaos"))
            {
                // get all fields*******************************************************************
                string[] fields = Database.GetAllFieldNames("weaos");

                // build a list of mandatory fields--zzvfld MD
                List<string> mandatoryFields = new List<string>();

                // Each of the 18 candidate columns is added only when the MandatoryValues rule is
                // enabled and the column exists. An absent column is skipped silently rather than
                // reported as missing. With the rule disabled the list stays empty, the
                // read-failure loop in the scan does nothing, and the batch progress counter never
                // advances.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    // id is added first, so within one row a read failure on id is logged before
                    // failures on any other mandatory column. The list order sets the order of
                    // these messages.
                    if (fields.Contains("id")) mandatoryFields.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    // wao_type also appears in keyFields. If reading it here throws
                    // InvalidOperationException, it is recorded in fieldErrorList, and its code
                    // and range checks in the switch are skipped for that row.
                    if (fields.Contains("wao_type")) mandatoryFields.Add("wao_type");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_prioty")) mandatoryFields.Add("wao_prioty");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_normrt")) mandatoryFields.Add("wao_normrt");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_proter")) mandatoryFields.Add("wao_proter");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_tottbp")) mandatoryFields.Add("wao_tottbp");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_tcfded")) mandatoryFields.Add("wao_tcfded");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_tcfprt")) mandatoryFields.Add("wao_tcfprt");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_ttotd")) mandatoryFields.Add("wao_ttotd");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_tadmf")) mandatoryFields.Add("wao_tadmf");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_lcfded")) mandatoryFields.Add("wao_lcfded");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_lcfprt")) mandatoryFields.Add("wao_lcfprt");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_ltotd")) mandatoryFields.Add("wao_ltotd");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_ladmf")) mandatoryFields.Add("wao_ladmf");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_latetp")) mandatoryFields.Add("wao_latetp");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_rsn1")) mandatoryFields.Add("wao_rsn1");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    if (fields.Contains("wao_rsn2")) mandatoryFields.Add("wao_rsn2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                {
                    // wao_deotyp closes the list. Every name in this list also appears in
                    // keyFields, and that overlap is what lets fieldErrorList suppress the later
                    // checks for a column that could not be read.
                    if (fields.Contains("wao_deotyp")) mandatoryFields.Add("wao_deotyp");
                }

                // build a list of date fields to check *******************************************
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date column is kept as a pair: its ordinal from GetArrayIndex on fields,
                // and its name. The ordinal is used for IsDBNull and GetDateTime; the name is used
                // only in messages. All six candidates are gated by the InvalidDates rule and by
                // the column being present.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    // datecreated and datemodified are examined twice per row. Here they are
                    // checked for age. In the switch they are checked for being NULL or equal to
                    // VariantBlankDate. The two checks are independent and can both report on the
                    // same row.
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    // wao_issudt, sq_crdate, sq_amdate and wao_cmpldt are checked only for age.
                    // They are not in keyFields, so a NULL or blank value in them is never
                    // reported as empty.
                    if (fields.Contains("wao_issudt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_issudt"), "wao_issudt"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                {
                    if (fields.Contains("wao_cmpldt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_cmpldt"), "wao_cmpldt"));
                }

                // build a list of fields to check - this is used in conjunction with fields with invalid values to identify the key and description for error identification
                List<KeyValuePair<int, string>> keyFields = new List<KeyValuePair<int, string>>();
                // keyFields is built without any DoCheckRule gate; the rule tests happen per field
                // inside the switch. Any of these 22 columns that exists is therefore always
                // listed, even when every rule type is disabled. The order here sets the order in
                // which one row's findings are logged.
                if (fields.Contains("id")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                // state is checked in the switch for being empty. recordDeleted reads the same
                // column separately by name, whether or not this entry is present.
                if (fields.Contains("state")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                // wao_ref appears here only for the empty-value check. It is not in
                // mandatoryFields, so it can never be added to fieldErrorList, and its check
                // always runs.
                if (fields.Contains("wao_ref")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_ref"), "wao_ref"));
                if (fields.Contains("wao_type")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_type"), "wao_type"));
                if (fields.Contains("wao_prioty")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_prioty"), "wao_prioty"));
                if (fields.Contains("wao_normrt")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_normrt"), "wao_normrt"));
                if (fields.Contains("wao_proter")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_proter"), "wao_proter"));
                if (fields.Contains("wao_tottbp")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_tottbp"), "wao_tottbp"));
                if (fields.Contains("wao_tcfded")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_tcfded"), "wao_tcfded"));
                if (fields.Contains("wao_tcfprt")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_tcfprt"), "wao_tcfprt"));
                if (fields.Contains("wao_ttotd")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_ttotd"), "wao_ttotd"));
                if (fields.Contains("wao_tadmf")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_tadmf"), "wao_tadmf"));
                if (fields.Contains("wao_lcfded")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_lcfded"), "wao_lcfded"));
                if (fields.Contains("wao_lcfprt")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_lcfprt"), "wao_lcfprt"));
                if (fields.Contains("wao_ltotd")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_ltotd"), "wao_ltotd"));
                if (fields.Contains("wao_ladmf")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_ladmf"), "wao_ladmf"));
                if (fields.Contains("wao_latetp")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_latetp"), "wao_latetp"));
                if (fields.Contains("wao_rsn1")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_rsn1"), "wao_rsn1"));
                if (fields.Contains("wao_rsn2")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_rsn2"), "wao_rsn2"));
                if (fields.Contains("wao_deotyp")) keyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wao_deotyp"), "wao_deotyp"));

                // keyFields receives every listed column that exists, so this condition is true as
                // soon as one of the 22 is present. The full-table scan therefore runs even when
                // MandatoryValues and InvalidDates are both disabled. The EmptyValues,
                // AllowedValues, MinimumValues and MaximumValues tests inside the switch still
                // need it.
                if ((mandatoryFields.Count > 0) || (dateFields.Count > 0) || (keyFields.Count > 0))
                {
                    // get a data reader for all records and fields
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing markers share one key string built from the table
                    // name. The matching LogEndTime is reached even when the reader comes back
                    // null, so the pair stays balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "weaos" + ",Summary,Invalid values");
                    // A single forward-only reader over every row and every column feeds all the
                    // per-row checks. The result is cast to SqlDataReader. A null result skips the
                    // whole scan but not the timing end marker.
                    SqlDataReader rdr = (SqlDataReader)Database.GetDataReader("SELECT * FROM [weaos]", "weaos");

                    if (rdr != null)
                    {
                        // recCount and batchNo only drive progress messages; neither affects what
                        // is reported or whether a row is checked.
                        int recCount = 0;
                        // firstError is declared outside the row loop. It is true only until the
                        // first read-failure or key-field finding in the whole table, and it is
                        // not reset for each row. The date checks pass true literally instead of
                        // this flag and leave it unchanged.
                        bool firstError = true;
                        // rdrData receives each mandatory column as text only so that a failing
                        // conversion surfaces as an exception. The string is overwritten on every
                        // read and never inspected.
                        string rdrData = string.Empty;
                        int batchNo = 0;

                        // Cancellation is tested before each Read, so a cancel request takes
                        // effect only after the current row's checks finish. After the loop exits,
                        // execution falls through to the Close call below.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (rdr.Read()))
                        {
                            // check for mandatory fields
                            List<String> fieldErrorList = new List<String>(); 

                            // fieldErrorList is rebuilt empty for every row. It collects columns
                            // whose read threw InvalidOperationException, so the switch can skip
                            // them for this row only; the next row starts clean. Each mandatory
                            // column is read by name through the reader's indexer.
                            foreach (string field in mandatoryFields)
                            {
                                try
                                {
                                    // Reading the value through the indexer and converting it to
                                    // text is what exposes a conversion failure for this column.
                                    // Only the exception matters here; the text is discarded.
                                    rdrData = rdr[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The message prefix is matched to recognize the provider's
                                    // decimal conversion failure, which is replaced with a plain
                                    // explanation about the value being too large. Any other
                                    // InvalidOperationException has its own text placed in the
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // No recovery from error so log it.
                                        HealthCheckerFeedback.LogTableError("weaos", rdr, "Cannot read value from 'weaos." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    }
                                    else
                                    {
                                        // No recovery from error so log it.
                                        HealthCheckerFeedback.LogTableError("weaos", rdr, "Cannot read value from 'weaos." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    }
                                    // Recording the column here makes the keyFields loop skip it
                                    // for this row, so the switch does not read the same value
                                    // again.
                                    fieldErrorList.Add(field);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // No recovery from error so log it.
                                    HealthCheckerFeedback.LogTableError("weaos", rdr, "Cannot read value from 'weaos." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    // A failure of any other exception type is logged, but the
                                    // column is not added to fieldErrorList. Its key-field checks
                                    // in the switch therefore still run for this row.
                                    firstError = false;
                                }

                                // recCount counts mandatory column reads, not rows. With all 18
                                // mandatory columns present, it reaches 100000 during row 5556,
                                // since 18 × 5555 = 99990. With an empty mandatory list it never
                                // advances, so no batch message appears however many rows are
                                // scanned.
                                recCount++;
                                if (recCount == 100000)
                                {
                                    batchNo++;
                                    // batchNo is never reset, so messages number the batches 1, 2,
                                    // 3 and so on across the whole scan, while recCount restarts
                                    // at zero for the next batch.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    recCount = 0;
                                }
                            }  

                            // check for invalid dates
                            foreach (KeyValuePair<int, string> date in dateFields)
                            {
                                // NULL dates are skipped here. Whether datecreated and
                                // datemodified are empty is judged separately in the switch, so a
                                // NULL in either can still be reported there.
                                if (rdr.IsDBNull(date.Key) == false)
                                {
                                    // Only years below 1899 are examined further, so any date from
                                    // 01/01/1899 onward is accepted here without comment. For an
                                    // old date, the value is read again below and kept for the
                                    // message text.
                                    if (rdr.GetDateTime(date.Key).Year < 1899)
                                    {
                                        DateTime invalidDate = rdr.GetDateTime(date.Key);
                                        // Years 1753 to 1898 give a warning; anything earlier
                                        // gives an error. For example, 15/06/1850 yields the
                                        // Suspect date warning, while 01/01/1700 yields the
                                        // Invalid date error. Both messages format the date as
                                        // dd/MM/yyyy.
                                        if (invalidDate.Year < 1753)
                                        {
                                            // This will causes Opera 3 to crash or the data may show 1 day early! ie 31/12/1899
                                            HealthCheckerFeedback.LogTableError("weaos", rdr, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // Date findings pass true as the last argument rather
                                            // than firstError, and they do not clear firstError. A
                                            // date warning therefore does not change the flag that
                                            // the next key-field finding receives.
                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // The fields.Contains test runs first, so the name indexer is never
                            // used on a table without a state column; such rows are never treated
                            // as deleted. The column is compared as text with 2. A row with state
                            // 2 has its empty-value errors in the cases below logged as warnings
                            // instead.
                            bool recordDeleted = fields.Contains("state") && rdr["state"].ToString() == "2";

                            // check values against CODE rules
                            foreach (var field in keyFields)
                            {
                                // A column that failed to read in the mandatory loop is skipped
                                // entirely for this row. Columns that are never mandatory, such as
                                // state, wao_ref, datecreated and datemodified, are always
                                // examined.
                                if (fieldErrorList.Contains(field.Value) == false)
                                {
                                    // Dispatch is by column name, so a name in keyFields needs a
                                    // matching case to be checked; a name without one falls
                                    // through the switch with no effect. Each case holds its own
                                    // DoCheckRule tests, which keeps rule selection per field.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            {
                                                // NULL always counts as an empty id. 0 counts as
                                                // empty only outside a pre-migration check. For
                                                // example, id 0 is reported in a normal run but
                                                // passes when IsPreMigrationHealthCheck is true.
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    if (rdr.IsDBNull(field.Key) || (rdr.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                    {
                                                        // The same empty finding is a warning on a row whose
                                                        // state is 2 and an error on any other row.
                                                        // firstError is cleared in both branches.
                                                        if (recordDeleted)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Field 'weaos.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, "Field 'weaos.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // The || short-circuits, so GetDateTime is called
                                                    // only on non-NULL values and never throws on a
                                                    // NULL. A stored value equal to VariantBlankDate
                                                    // counts as empty, just like NULL.
                                                    if ((rdr.IsDBNull(field.Key)) || (rdr.GetDateTime(field.Key) == VariantBlankDate))
                                                    {
                                                        if (recordDeleted)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Field 'weaos.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, "Field 'weaos.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // Same rule as datecreated: NULL or VariantBlankDate
                                                    // is empty, and the finding is downgraded to a
                                                    // warning on rows whose state is 2.
                                                    if ((rdr.IsDBNull(field.Key)) || (rdr.GetDateTime(field.Key) == VariantBlankDate))
                                                    {
                                                        if (recordDeleted)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Field 'weaos.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, "Field 'weaos.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // NULL and 0 both count as an empty state.
                                                    // GetInt16Safe is reached only when the value is not
                                                    // NULL, because of the short-circuit.
                                                    if (rdr.IsDBNull(field.Key) || rdr.GetInt16Safe(field.Key) == 0)
                                                    {
                                                        if (recordDeleted)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Field 'weaos.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, "Field 'weaos.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_ref":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                                {
                                                    // NULL and an empty string from GetStringSafe both
                                                    // count as an empty wao_ref. This check runs
                                                    // whenever EmptyValues is enabled, regardless of the
                                                    // orphan check against wname further down.
                                                    if (rdr.IsDBNull(field.Key) || rdr.GetStringSafe(field.Key) == "")
                                                    {
                                                        if (recordDeleted)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Field 'weaos.wao_ref' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, "Field 'weaos.wao_ref' value is empty but should have a value", "id", "Unique ID", firstError);
                                                        }
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_type":
                                            {
                                                // wao_type gets three independent checks that can
                                                // all fire on one row: an allowed-code test that
                                                // logs a warning, and minimum and maximum tests that
                                                // log errors. Each check does its own NULL test and
                                                // reads the value again with GetDecimalSafe.
                                                if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        // Only the whole numbers 1 to 11 pass. 0, negatives,
                                                        // fractions such as 2.5, and anything above 11 are
                                                        // all unrecognized. The message lists the codes in
                                                        // text order, which is why 10 and 11 follow 1.
                                                        if (value != 1 && value != 2 && value != 3 && value != 4 && value != 5 && value != 6 && value != 7 && value != 8 && value != 9 && value != 10 && value != 11)
                                                        {
                                                            // This is a warning and does not depend on the range
                                                            // rules. A value can be reported here and again by
                                                            // the minimum or maximum check below.
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'weaos." + field.Value + "'. Recognized codes are '1, 10, 11, 2, 3, 4, 5, 6, 7, 8, 9'", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -9;
                                                        // Zero is excluded before the comparison, so 0 never
                                                        // produces a range finding, even though the
                                                        // allowed-code test above reports it. The comparison
                                                        // itself is made by FieldValueIsLess on the column
                                                        // ordinal, not on the local value, which serves only
                                                        // the message.
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            // Range findings on wao_type are errors, while its
                                                            // unrecognized codes are only warnings. A value of
                                                            // 12 draws only the warning, because it lies inside
                                                            // -9 to 99.
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_type' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 99;

                                                        // Worked case: a stored 150 is not zero, so
                                                        // FieldValueIsGreater compares it with 99. When that
                                                        // reports it greater, this error is logged in
                                                        // addition to the unrecognized-code warning from
                                                        // above.
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_type' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_prioty":
                                            {
                                                // wao_prioty has no allowed-code list, only the -9
                                                // to 99 range. As elsewhere, zero is skipped and a
                                                // breach is logged as an error.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -9;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_prioty' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 99;

                                                        // A stored 0 in wao_prioty is never reported, not
                                                        // even as empty, because no empty-value case exists
                                                        // for this column.
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_prioty' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_normrt":
                                            {
                                                // From wao_normrt through wao_latetp, the 12 amount
                                                // columns use the wider bounds -999999999 and
                                                // 9999999999. A breach is logged only as a warning,
                                                // worded as an expected range rather than an allowed
                                                // one.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        // The minimum has nine digits after the sign while
                                                        // the maximum has ten, so the range is not
                                                        // symmetric. -1000000000 is flagged when
                                                        // FieldValueIsLess reports it below the bound, while
                                                        // +1000000000 lies inside the maximum and is
                                                        // accepted.
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_normrt' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        // The literal 9999999999 is too large for int, so it
                                                        // is a long that converts implicitly to decimal
                                                        // without loss. The bound is therefore exact when
                                                        // passed to FieldValueIsGreater.
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_normrt' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_proter":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        // MinimumValues and MaximumValues are tested
                                                        // separately, so disabling one rule type still
                                                        // leaves the other bound checked for wao_proter and
                                                        // the other amount columns.
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_proter' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_proter' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_tottbp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        // For wao_tottbp, as for the other amount columns,
                                                        // NULL and zero are both exempt from range checks;
                                                        // only non-zero stored values are compared.
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tottbp' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tottbp' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // The columns from wao_tcfded to wao_ladmf share the wide
                                        // warning-only range with identical wording apart from the
                                        // column name, so the messages for these columns differ
                                        // only in that name and the value.
                                        case "wao_tcfded":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tcfded' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tcfded' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_tcfprt":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tcfprt' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tcfprt' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_ttotd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        // The value is read again here after its own NULL
                                                        // test, although the minimum check just above may
                                                        // already have read it for the same row and column.
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_ttotd' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_ttotd' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_tadmf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tadmf' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_tadmf' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // wao_lcfded and the other l-prefixed columns follow
                                        // exactly the same pattern as the matching t-prefixed
                                        // columns above.
                                        case "wao_lcfded":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_lcfded' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_lcfded' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_lcfprt":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_lcfprt' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_lcfprt' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_ltotd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_ltotd' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_ltotd' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "wao_ladmf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_ladmf' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_ladmf' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // wao_latetp closes the run of amount columns. Unlike
                                        // wao_rsn1 and wao_rsn2 below, it has no allowed-code
                                        // list, so only its range is checked.
                                        case "wao_latetp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -999999999;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_latetp' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9999999999;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, string.Format("Field 'weaos.wao_latetp' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // wao_rsn1 accepts the codes 0 to 8, so 0 passes the code
                                        // test. Its range checks still skip zero and use the
                                        // narrow -9 to 99 bounds, logging errors. A value of 9
                                        // draws only the code warning. 120 draws the warning and,
                                        // when FieldValueIsGreater reports it above 99, the
                                        // maximum error as well.
                                        case "wao_rsn1":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        if (value != 0 && value != 1 && value != 2 && value != 3 && value != 4 && value != 5 && value != 6 && value != 7 && value != 8)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'weaos." + field.Value + "'. Recognized codes are '0, 1, 2, 3, 4, 5, 6, 7, 8'", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -9;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_rsn1' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 99;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_rsn1' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // wao_rsn2 applies the same rules as wao_rsn1: codes 0 to
                                        // 8, range -9 to 99, code findings as warnings and range
                                        // findings as errors.
                                        case "wao_rsn2":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        if (value != 0 && value != 1 && value != 2 && value != 3 && value != 4 && value != 5 && value != 6 && value != 7 && value != 8)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'weaos." + field.Value + "'. Recognized codes are '0, 1, 2, 3, 4, 5, 6, 7, 8'", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = -9;
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_rsn2' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 99;

                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_rsn2' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // wao_deotyp has the tightest rules: codes 0 to 3 and a
                                        // range of 0 to 9. A stored 5 draws only the code warning.
                                        // -1 draws the code warning and, if FieldValueIsLess
                                        // reports it below 0, the minimum error as well.
                                        case "wao_deotyp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        if (value != 0 && value != 1 && value != 2 && value != 3)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("weaos", rdr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'weaos." + field.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal minimumValue = 0;
                                                        // With a minimum of 0 and zero itself excluded, only
                                                        // negative non-zero values can reach this error.
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_deotyp' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                                {
                                                    if (!(rdr.IsDBNull(field.Key)))
                                                    {
                                                        decimal value = rdr.GetDecimalSafe(field.Key);
                                                        decimal maximumValue = 9;

                                                        // A stored 10 is non-zero and, when reported above
                                                        // 9, logs this error in addition to the code warning
                                                        // from above.
                                                        if ((value != decimal.Zero) &&
                                                            rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("weaos", rdr, string.Format("Field 'weaos.wao_deotyp' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed here, after the row loop and before the duplicate
                        // and orphan queries open their own readers.
                        rdr.Close();
                        rdr = null;
                    }
                    // This end marker uses the same key as the LogStartTime before the reader was
                    // opened, and it runs whether or not a reader was obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "weaos" + ",Summary,Invalid values");
                }

                // The duplicate check has its own DoCheckRule gate and runs after the scan, even
                // when the scan was skipped. Its timing markers are written even when cancellation
                // or a pre-migration run suppresses the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "weaos" + ",Summary,Duplicates");

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        // Pre-migration runs skip the duplicate query entirely, just as the id
                        // check above stops treating 0 as empty in that mode.
                        if (IsPreMigrationHealthCheck == false)
                        {
                            if (fields.Contains("id"))
                            {
                                // look for duplicate values
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // The server does the grouping, so each returned row is one id
                                // value that occurs more than once. For example, three rows with
                                // id 7 yield a single result row and one logged error. The count
                                // column is unnamed and never read.
                                SqlDataReader data = (SqlDataReader)Database.GetDataReader("SELECT [id], count(*) FROM [weaos] GROUP BY [id] HAVING count(*) > 1", "weaos");

                                if (data != null)
                                {
                                    int recCount = 0;
                                    while (data.Read())
                                    {
                                        // The last argument is true for the first duplicate
                                        // reported and false afterwards. The id shown in the
                                        // message comes from GetExpression on the returned row.
                                        HealthCheckerFeedback.LogTableError("weaos", data, "Duplicate values '" + data.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (recCount == 0));
                                        recCount++;
                                        // Resetting at 100000 makes the flag true again for the
                                        // 100001st, 200001st and later result rows. This counter
                                        // is separate from the one used in the row scan.
                                        if (recCount == 100000) recCount = 0;
                                    }
                                    data.Close();
                                    data = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "weaos" + ",Summary,Duplicates");
                }

                // The orphan checks find weaos rows whose key has no partner in a parent table:
                // wao_group against wparm.wp_group, then wao_ref against wname.wn_ref. Each check
                // is skipped when cancellation is already set, when the weaos column is absent, or
                // when the parent table lacks its key column.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fields.Contains("wao_group"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table." + "weaos" + ",wparm,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent's column list is fetched with weaos as a second argument.
                            // If wparm has no wp_group column, no query runs, but the timing
                            // markers for this check are still written.
                            string[] fields2 = Database.GetAllFieldNames("wparm", "weaos");
                            if (fields2.Contains("wp_group"))
                            {
                                // The LEFT OUTER JOIN keeps every child row and leaves the parent
                                // columns NULL where no match exists, so filtering on a NULL
                                // wp_group selects the unmatched rows. The <> '' test drops blank
                                // keys, and under SQL comparison rules a NULL wao_group fails it
                                // too. A child with wao_group A1 and no wparm row A1 is returned;
                                // a blank one is not.
                                SqlDataReader data = (SqlDataReader)Database.GetDataReader("SELECT child.* FROM [weaos] child LEFT OUTER JOIN [wparm] parent on child.[wao_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[wao_group] <> '') ", "weaos");
                                if (data != null)
                                {
                                    int recCount = 0;
                                    while (data.Read())
                                    {
                                        // child.* returns only weaos columns, so the message can
                                        // read wao_group by name, and LogTableError can still be
                                        // pointed at the id column to identify the row.
                                        HealthCheckerFeedback.LogTableError("weaos", data, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + data["wao_group"].ToKeyDisplayText() + "'", "id", "Unique ID", (recCount == 0));
                                        recCount++;
                                        if (recCount == 100000) recCount = 0;
                                    }
                                    data.Close();
                                    data = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table." + "weaos" + ",wparm,Orphans");
                        }
                    }
                    // The cancellation flag is tested again here, so a cancel request raised while
                    // the wparm query was being read stops the wname check before it starts.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (fields.Contains("wao_ref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table." + "weaos" + ",wname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] fields2 = Database.GetAllFieldNames("wname", "weaos");
                            if (fields2.Contains("wn_ref"))
                            {
                                // Same join pattern against wname. Unmatched, non-blank wao_ref
                                // values are returned one row per weaos row, so several rows that
                                // share the same missing reference are each reported separately.
                                SqlDataReader data = (SqlDataReader)Database.GetDataReader("SELECT child.* FROM [weaos] child LEFT OUTER JOIN [wname] parent on child.[wao_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wao_ref] <> '') ", "weaos");
                                if (data != null)
                                {
                                    int recCount = 0;
                                    while (data.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("weaos", data, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + data["wao_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (recCount == 0));
                                        recCount++;
                                        // As in the other result loops, the counter wraps at
                                        // 100000, so the first-row flag passed above is true again
                                        // at the start of each block of 100000 orphans.
                                        if (recCount == 100000) recCount = 0;
                                    }
                                    data.Close();
                                    data = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table." + "weaos" + ",wname,Orphans");
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "weaos" + ",Orphans");
                }
            }

            // Closes the phase opened at the start on every path, including a missing table, a
            // null reader and a cancelled scan.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
