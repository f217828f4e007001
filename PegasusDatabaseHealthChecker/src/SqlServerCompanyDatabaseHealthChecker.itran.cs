/*
 * Checks the itran table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as table errors and warnings. The method first works out which of a fixed
 * set of columns exist, then makes one forward pass over every row with a data reader. On each row
 * it probes numeric reads, flags very old dates, and checks for empty key values, out-of-range
 * numbers and unrecognised status codes. A grouped query then finds repeated id values, and one
 * left-join query per parent table finds rows whose link has no parent. Each group of checks is
 * gated by DoCheckRule, and the run is bracketed by a phase start and end, with timing labels
 * around each stage.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Runs the itran checks in a fixed order: the row value scan, then duplicate ids, then
		/// orphan lookups. Each stage is a separate query. The value scan tests the cancel flag
		/// before every row. The duplicate and orphan stages test it only before they start, so
		/// once reading they run to the last result row. Nothing is returned; every finding goes to
		/// HealthCheckerFeedback. The reporting flag and batch counters are locals, so each call
		/// starts with them fresh.
		/// </summary>
		private void ValidateTable_itran()
        {
            // Opens the itran phase. The LogPhaseEnd call at the bottom closes it whether or not
            // the table exists, so a missing table still yields an opened and closed phase with
            // nothing in between.
            HealthCheckerFeedback.LogPhaseStart("Table itran", "itran", "Transactions");

            // A missing table is not reported as a problem here. The method then issues no query
            // at all and logs only the phase start and end.
            if (Database.DoesTableExist("itran"))
            {
                // This array drives every later test. A column is only checked if its name is
                // found here, and the index GetArrayIndex returns for a name in it is later passed
                // to the reader as a column ordinal. The code therefore relies on this array
                // listing columns in the same order as SELECT * returns them: the name at index 5
                // here must be the column the reader returns at ordinal 5.
                string[] fieldNames = Database.GetAllFieldNames("itran");
                // Holds the columns to be probe-read on each row. Only names found in fieldNames
                // are added, so a table without, for example, it_servper simply has one probe
                // fewer instead of failing on an unknown column name when the reader is indexed by
                // that name.
                List<string> nonNullFieldNames = new List<string>();
                // With the NonNullableFields rule off, this list stays empty. That also means no
                // probe reads, no entries in the per-row skip list, and no batch progress messages
                // during the scan, because the batch counter is only advanced inside the probe
                // loop.
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullableFields))
                {
                    // id is probed here and also has an empty-value case in the switch. If its
                    // probe throws InvalidOperationException on a row, that row's empty-id check
                    // is skipped. The next row is checked normally.
                    if (fieldNames.Contains("id"))
                        nonNullFieldNames.Add("id");
                    if (fieldNames.Contains("it_quan"))
                        nonNullFieldNames.Add("it_quan");
                    if (fieldNames.Contains("it_price"))
                        nonNullFieldNames.Add("it_price");
                    if (fieldNames.Contains("it_disc"))
                        nonNullFieldNames.Add("it_disc");
                    if (fieldNames.Contains("it_lineval"))
                        nonNullFieldNames.Add("it_lineval");
                    if (fieldNames.Contains("it_recno"))
                        nonNullFieldNames.Add("it_recno");
                    if (fieldNames.Contains("it_exvat"))
                        nonNullFieldNames.Add("it_exvat");
                    if (fieldNames.Contains("it_discval"))
                        nonNullFieldNames.Add("it_discval");
                    if (fieldNames.Contains("it_sett1"))
                        nonNullFieldNames.Add("it_sett1");
                    if (fieldNames.Contains("it_sett2"))
                        nonNullFieldNames.Add("it_sett2");
                    if (fieldNames.Contains("it_overall"))
                        nonNullFieldNames.Add("it_overall");
                    if (fieldNames.Contains("it_vatval"))
                        nonNullFieldNames.Add("it_vatval");
                    if (fieldNames.Contains("it_vatpct"))
                        nonNullFieldNames.Add("it_vatpct");
                    if (fieldNames.Contains("it_cost"))
                        nonNullFieldNames.Add("it_cost");
                    if (fieldNames.Contains("it_priorty"))
                        nonNullFieldNames.Add("it_priorty");
                    if (fieldNames.Contains("it_qtyallc"))
                        nonNullFieldNames.Add("it_qtyallc");
                    if (fieldNames.Contains("it_qtypick"))
                        nonNullFieldNames.Add("it_qtypick");
                    if (fieldNames.Contains("it_qtydelv"))
                        nonNullFieldNames.Add("it_qtydelv");
                    if (fieldNames.Contains("it_qtyinv"))
                        nonNullFieldNames.Add("it_qtyinv");
                    if (fieldNames.Contains("it_fcrate"))
                        nonNullFieldNames.Add("it_fcrate");
                    if (fieldNames.Contains("it_fcdec"))
                        nonNullFieldNames.Add("it_fcdec");
                    if (fieldNames.Contains("it_supunit"))
                        nonNullFieldNames.Add("it_supunit");
                    if (fieldNames.Contains("it_ntmass"))
                        nonNullFieldNames.Add("it_ntmass");
                    if (fieldNames.Contains("it_qtyover"))
                        nonNullFieldNames.Add("it_qtyover");
                    if (fieldNames.Contains("it_qtyorig"))
                        nonNullFieldNames.Add("it_qtyorig");
                    if (fieldNames.Contains("it_bscost"))
                        nonNullFieldNames.Add("it_bscost");
                    if (fieldNames.Contains("it_poline"))
                        nonNullFieldNames.Add("it_poline");
                    if (fieldNames.Contains("it_uline"))
                        nonNullFieldNames.Add("it_uline");
                    if (fieldNames.Contains("it_pprice"))
                        nonNullFieldNames.Add("it_pprice");
                    if (fieldNames.Contains("it_pfcrate"))
                        nonNullFieldNames.Add("it_pfcrate");
                    if (fieldNames.Contains("it_pdisc"))
                        nonNullFieldNames.Add("it_pdisc");
                    if (fieldNames.Contains("it_pqty"))
                        nonNullFieldNames.Add("it_pqty");
                    if (fieldNames.Contains("it_lineno"))
                        nonNullFieldNames.Add("it_lineno");
                    if (fieldNames.Contains("it_fundec"))
                        nonNullFieldNames.Add("it_fundec");
                    if (fieldNames.Contains("it_pfundec"))
                        nonNullFieldNames.Add("it_pfundec");
                    // it_jlineid, it_plineid, it_jwiprid, it_activid, it_servitm and it_servper
                    // are only probe-read. They have no case in the value switch, so a value in
                    // them that reads without error produces no report from the scan. The first
                    // three are also matched against parent tables in the orphan stage.
                    if (fieldNames.Contains("it_jlineid"))
                        nonNullFieldNames.Add("it_jlineid");
                    if (fieldNames.Contains("it_plineid"))
                        nonNullFieldNames.Add("it_plineid");
                    if (fieldNames.Contains("it_jwiprid"))
                        nonNullFieldNames.Add("it_jwiprid");
                    if (fieldNames.Contains("it_rcvat"))
                        nonNullFieldNames.Add("it_rcvat");
                    if (fieldNames.Contains("it_activid"))
                        nonNullFieldNames.Add("it_activid");
                    if (fieldNames.Contains("it_lc"))
                        nonNullFieldNames.Add("it_lc");
                    if (fieldNames.Contains("it_servitm"))
                        nonNullFieldNames.Add("it_servitm");
                    // The order of these additions is the order in which probes run on each row.
                    // For that reason it is also the order in which several read failures on one
                    // row appear in the feedback.
                    if (fieldNames.Contains("it_servper"))
                        nonNullFieldNames.Add("it_servper");
                }

                // Each entry pairs the ordinal taken from fieldNames with the column name used in
                // messages. Because the ordinal is resolved once here, each row's date columns are
                // read by index rather than looked up by name again.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Only columns present in the table are listed. With the MinimumRecommendedDates
                // rule off, the per-row date loop has nothing to visit.
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumRecommendedDates))
                {
                    // datecreated and datemodified appear both here and in the value list below.
                    // Here they get the very-old-date test; below they get the empty test against
                    // VariantBlankDate. One row can therefore produce two separate reports for the
                    // same column.
                    if (fieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldNames.Contains("it_date"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_date"), "it_date"));
                    if (fieldNames.Contains("it_due"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_due"), "it_due"));
                    if (fieldNames.Contains("it_dteallc"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_dteallc"), "it_dteallc"));
                    if (fieldNames.Contains("it_dtepick"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_dtepick"), "it_dtepick"));
                    if (fieldNames.Contains("it_dtedelv"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_dtedelv"), "it_dtedelv"));
                    if (fieldNames.Contains("it_dteinv"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_dteinv"), "it_dteinv"));
                    if (fieldNames.Contains("it_exdate"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_exdate"), "it_exdate"));
                    if (fieldNames.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                    if (fieldNames.Contains("it_taxpoin"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_taxpoin"), "it_taxpoin"));
                }

                // Unlike the two lists above, this one is filled without asking any rule. Instead,
                // each switch case asks its own rule again for every row. The full-table scan
                // therefore runs whenever any of these columns exists, even if every value rule is
                // disabled; in that case it reads every row and reports nothing from this list.
                List<KeyValuePair<int, string>> invalidFieldValueLengths = new List<KeyValuePair<int, string>>();
                // The key is passed straight to the reader's typed getters and IsDBNull as the
                // column ordinal. The value is the name the switch matches on and the name
                // compared against the per-row skip list.
                if (fieldNames.Contains("id"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is used twice on each row: by its own empty check in the switch, and by
                // the offline-posting test, which reads it by name before the switch runs.
                if (fieldNames.Contains("state"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // it_doc is only checked for being empty here. Whether it points at an existing
                // ihead row is tested separately in the orphan stage.
                if (fieldNames.Contains("it_doc"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_doc"), "it_doc"));
                if (fieldNames.Contains("it_quan"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_quan"), "it_quan"));
                if (fieldNames.Contains("it_price"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_price"), "it_price"));
                if (fieldNames.Contains("it_disc"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_disc"), "it_disc"));
                if (fieldNames.Contains("it_lineval"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_lineval"), "it_lineval"));
                // it_status is the only column in this list that gets a code-list check instead of
                // a numeric range or an empty test.
                if (fieldNames.Contains("it_status"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_status"), "it_status"));
                if (fieldNames.Contains("it_recno"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_recno"), "it_recno"));
                if (fieldNames.Contains("it_exvat"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_exvat"), "it_exvat"));
                if (fieldNames.Contains("it_discval"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_discval"), "it_discval"));
                if (fieldNames.Contains("it_sett1"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_sett1"), "it_sett1"));
                if (fieldNames.Contains("it_sett2"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_sett2"), "it_sett2"));
                if (fieldNames.Contains("it_overall"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_overall"), "it_overall"));
                if (fieldNames.Contains("it_vatval"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_vatval"), "it_vatval"));
                if (fieldNames.Contains("it_vatpct"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_vatpct"), "it_vatpct"));
                if (fieldNames.Contains("it_cost"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_cost"), "it_cost"));
                if (fieldNames.Contains("it_priorty"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_priorty"), "it_priorty"));
                if (fieldNames.Contains("it_qtyallc"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyallc"), "it_qtyallc"));
                if (fieldNames.Contains("it_qtypick"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtypick"), "it_qtypick"));
                if (fieldNames.Contains("it_qtydelv"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtydelv"), "it_qtydelv"));
                if (fieldNames.Contains("it_qtyinv"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyinv"), "it_qtyinv"));
                if (fieldNames.Contains("it_fcrate"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_fcrate"), "it_fcrate"));
                if (fieldNames.Contains("it_fcdec"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_fcdec"), "it_fcdec"));
                if (fieldNames.Contains("it_supunit"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_supunit"), "it_supunit"));
                if (fieldNames.Contains("it_ntmass"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_ntmass"), "it_ntmass"));
                if (fieldNames.Contains("it_qtyover"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyover"), "it_qtyover"));
                if (fieldNames.Contains("it_qtyorig"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyorig"), "it_qtyorig"));
                if (fieldNames.Contains("it_bscost"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_bscost"), "it_bscost"));
                if (fieldNames.Contains("it_poline"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_poline"), "it_poline"));
                if (fieldNames.Contains("it_uline"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_uline"), "it_uline"));
                if (fieldNames.Contains("it_pprice"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_pprice"), "it_pprice"));
                if (fieldNames.Contains("it_pfcrate"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_pfcrate"), "it_pfcrate"));
                if (fieldNames.Contains("it_pdisc"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_pdisc"), "it_pdisc"));
                if (fieldNames.Contains("it_pqty"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_pqty"), "it_pqty"));
                if (fieldNames.Contains("it_lineno"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_lineno"), "it_lineno"));
                if (fieldNames.Contains("it_fundec"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_fundec"), "it_fundec"));
                if (fieldNames.Contains("it_pfundec"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_pfundec"), "it_pfundec"));
                // it_rcvat and it_lc close the list. The switch gives both of them warning-level
                // range checks, so neither produces errors.
                if (fieldNames.Contains("it_rcvat"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_rcvat"), "it_rcvat"));
                if (fieldNames.Contains("it_lc"))
                    invalidFieldValueLengths.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_lc"), "it_lc"));

                // The scan costs one full read of itran, so it is skipped when all three lists are
                // empty, for example a table holding none of the listed columns. The phase message
                // and timing label for this stage sit inside this block, so they only appear when
                // the scan actually runs.
                if ((nonNullFieldNames.Count > 0) || (dateFields.Count > 0) || (invalidFieldValueLengths.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Opens the timing label that LogEndTime closes after the reader block. The
                    // end call sits outside the null-reader test, so the label is closed even when
                    // no reader is obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.itran,Summary,Invalid values");

                    // SELECT * is needed because the ordinals stored in dateFields and
                    // invalidFieldValueLengths are positions in the full column list. Selecting
                    // fewer columns, or the same columns in another order, would make each ordinal
                    // read a different column than the one named in the message.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [itran]", "itran");
                    // A null reader skips the whole scan. Nothing is logged about it in this
                    // block; only the timing label is closed after it.
                    if (reader != null)
                    {
                        // Counts finished blocks of 100000 probe reads. It is used only to number
                        // the progress messages.
                        int batchCount = 0;
                        // Starts true and becomes false after the first problem reported by the
                        // probe loop or the switch, then stays false for every later row of the
                        // scan. It is the last argument of each LogTableError and LogTableWarning
                        // call in the probe loop and the switch. The date checks always pass true
                        // instead.
                        bool hideNullWarning = true;
                        // Counts probe reads, not rows, and is reset to zero each time it reaches
                        // 100000.
                        int batch = 0;
                        string currentFieldValue = string.Empty;

                        // The cancel flag is tested before each Read, so a cancellation stops the
                        // scan between rows. All checks on the current row always finish first.
                        // Because of the && order, no further row is fetched once the flag is set.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Created fresh for each row. It collects the names whose probe threw
                            // InvalidOperationException on this row, so the switch below does not
                            // read them again. A column that fails on one row is still checked
                            // normally on the next.
                            List<string> invalidFieldDataLengthFieldNames = new List<string>();
                            // Probes must run before the date loop and the switch, because the
                            // switch consults the skip list that this loop fills for the current
                            // row.
                            foreach (var fieldName in nonNullFieldNames)
                            {
                                try
                                {
                                    // Reading the column by name and turning it into text forces
                                    // the provider to produce a CLR value. The text itself is
                                    // never checked; only whether the read throws matters. A null
                                    // column reads as DBNull and converts to empty text without
                                    // error, so nulls are never reported by this loop.
                                    currentFieldValue = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This usually indicates that the data in the SQL table is different to the
                                    // type declared for the field
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("itran", reader, "Cannot read value from '" + "itran" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", hideNullWarning);
                                    else
                                        HealthCheckerFeedback.LogTableError("itran", reader, "Cannot read value from '" + "itran" + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", hideNullWarning);
                                    // Only this exception type puts the column on the skip list.
                                    // The switch then leaves that column alone for the rest of
                                    // this row and does not read it a second time.
                                    invalidFieldDataLengthFieldNames.Add(fieldName);
                                    hideNullWarning = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported with its own message, but
                                    // the column is not added to the skip list. The switch below
                                    // may therefore still read that column on this row.
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Cannot read value from '" + "itran" + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", hideNullWarning);
                                    hideNullWarning = false;
                                }

                                // The counter grows once for each probed column, so how often
                                // progress is reported depends on how many probe columns exist.
                                // With 40 of them, the counter reaches 100000 after 2500 rows and
                                // a message follows every 2500 rows after that. It advances
                                // whether the read succeeded or threw.
                                if (++batch == 100000)
                                {
                                    // The pre-increment numbers the first message 1, the next 2,
                                    // and so on. batchCount is never reset during the scan.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCount));
                                    batch = 0;
                                }
                            }

                            // Date checks do not consult the skip list. None of the date columns
                            // is among the probed columns, so a failed probe never affects them.
                            foreach (var dateField in dateFields)
                            {
                                // IsDBNull is tested first and && stops there, so GetDateTime is
                                // never called on a null value. Only dates with a year of 1898 or
                                // earlier go further; a date in 1899 or later passes silently.
                                if (!reader.IsDBNull(dateField.Key) && (reader.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    // The date is read again into a local, so the year test and
                                    // the formatted message below both use this one value.
                                    DateTime currentDate = reader.GetDateTime(dateField.Key);
                                    // Years before 1753 are errors and years 1753 to 1898 are
                                    // warnings. For example, 1700-03-01 logs an error and
                                    // 1850-06-01 logs a warning. 1753 is the lowest year that SQL
                                    // Server's datetime type accepts.
                                    if (currentDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("itran", reader, "Invalid date '" + currentDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Suspect date '" + currentDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as offline-posted when state reads as the text "2". A
                            // null state reads as DBNull, whose text is empty, so it is not
                            // offline. If the table has no state column, the && stops before the
                            // reader is indexed by that name. The flag changes only the five
                            // empty-value cases below, turning their error into a warning.
                            bool fromOfflinePosting = fieldNames.Contains("state") && (reader["state"].ToString() == "2");

                            // Columns are visited in the order they were added to
                            // invalidFieldValueLengths, which is the fixed order of the checks
                            // above, not the table's column order.
                            foreach (var fieldValueLength in invalidFieldValueLengths)
                            {
                                // Skips any column whose probe threw InvalidOperationException on
                                // this row. Only probed columns can ever be in that list, so
                                // datecreated, datemodified, state, it_doc and it_status are never
                                // skipped here.
                                if (!invalidFieldDataLengthFieldNames.Contains(fieldValueLength.Value))
                                {
                                    // Cases are matched by column name. A name added to
                                    // invalidFieldValueLengths without a matching case is ignored,
                                    // because there is no default branch. A case whose column is
                                    // not in that list is never reached.
                                    switch (fieldValueLength.Value)
                                    {
                                        // The five empty-value cases (id, datecreated,
                                        // datemodified, state and it_doc) all sit under the
                                        // EmptyFieldValues rule and drop to warnings on
                                        // offline-posted rows. The numeric and code cases further
                                        // down never look at that flag.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // A null id is always reported. An id of 0 is
                                                // reported only outside a pre-migration check: a row
                                                // with id 0 logs an empty-value issue in a normal
                                                // run, but logs nothing from this case when
                                                // IsPreMigrationHealthCheck is set.
                                                if (reader.IsDBNull(fieldValueLength.Key) || (reader.GetInt32Safe(fieldValueLength.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The same message text goes out as a warning for
                                                    // offline-posted rows (state "2") and as an error
                                                    // otherwise. Only the severity differs.
                                                    if ( fromOfflinePosting )
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Field 'itran.id' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    else
                                                    HealthCheckerFeedback.LogTableError("itran", reader, "Field 'itran.id' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    hideNullWarning = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // datecreated counts as empty when it is null or
                                                // equal to VariantBlankDate. That value comes from
                                                // outside this method. Any other date, however old,
                                                // passes this case and is left to the date loop
                                                // above.
                                                if (reader.IsDBNull(fieldValueLength.Key) || (reader.GetDateTime(fieldValueLength.Key) == VariantBlankDate))
                                                {
                                                    if ( fromOfflinePosting )
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Field 'itran.datecreated' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    else
                                                    HealthCheckerFeedback.LogTableError("itran", reader, "Field 'itran.datecreated' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    hideNullWarning = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // Same rule as datecreated, checked against the same
                                                // VariantBlankDate. The two columns are reported
                                                // independently, so a row missing both gets two
                                                // messages.
                                                if (reader.IsDBNull(fieldValueLength.Key) || (reader.GetDateTime(fieldValueLength.Key) == VariantBlankDate))
                                                {
                                                    if ( fromOfflinePosting )
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Field 'itran.datemodified' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    else
                                                    HealthCheckerFeedback.LogTableError("itran", reader, "Field 'itran.datemodified' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    hideNullWarning = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // state counts as empty when it is null or 0.
                                                // Offline posting needs state "2", so a row whose
                                                // state is empty is never treated as offline. An
                                                // empty state is therefore always logged as an
                                                // error, never a warning.
                                                if (reader.IsDBNull(fieldValueLength.Key) || (reader.GetInt16Safe(fieldValueLength.Key) == 0))
                                                {
                                                    if ( fromOfflinePosting )
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Field 'itran.state' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    else
                                                    HealthCheckerFeedback.LogTableError("itran", reader, "Field 'itran.state' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    hideNullWarning = false;
                                                }
                                            }
                                            break;
                                        case "it_doc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValues))
                                            {
                                                // it_doc counts as empty when it is null or when
                                                // GetStringSafe returns exactly the empty string.
                                                // Any other text passes, and its link to ihead is
                                                // left to the orphan stage.
                                                if (reader.IsDBNull(fieldValueLength.Key) || (reader.GetStringSafe(fieldValueLength.Key) == ""))
                                                {
                                                    if ( fromOfflinePosting )
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Field 'itran.it_doc' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    else
                                                    HealthCheckerFeedback.LogTableError("itran", reader, "Field 'itran.it_doc' value is empty but should have a value", "id", "Unique ID", hideNullWarning);
                                                    hideNullWarning = false;
                                                }
                                            }
                                            break;
                                        // First of the numeric range cases, which all share one
                                        // shape. Each bound is its own rule, and null values are
                                        // skipped before reading. A stored 0 is never reported,
                                        // because the fieldValue != 0 test comes first and &&
                                        // stops before the helper is called. The comparison itself
                                        // is done by FieldValueIsLess or FieldValueIsGreater on
                                        // the column. The GetDecimalSafe value is used only for
                                        // the zero test and the message. it_quan is tested against
                                        // -99999999 and 999999999 and reported as an error.
                                        case "it_quan":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    // The negative bound has eight 9s and the positive
                                                    // bound nine. Every case here whose minimum is not 0
                                                    // follows this pattern: the minimum's magnitude is
                                                    // one digit shorter than the maximum.
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            // The maximum rule is tested separately from the
                                            // minimum, so turning off
                                            // MinimumDatabaseFieldValuesDM2 still leaves the upper
                                            // check running. The value is read again for this rule
                                            // rather than reused from the block above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_price is tested against -999999999 and 9999999999 and
                                        // reported as an error. The upper literal is beyond the
                                        // range of int, so C# types it as long and the
                                        // decimal(long) constructor is used, which holds the value
                                        // exactly.
                                        case "it_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_price' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_price' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_disc is tested against -99999 and 999999. Unlike the
                                        // columns with error-level limits, it logs warnings, and
                                        // its message speaks of an expected limit rather than an
                                        // allowed one. An out-of-range value here is not counted
                                        // as an error.
                                        case "it_disc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_disc' value '{0}' is less than the expected minimum value '-99999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_disc' value '{0}' is greater than the expected maximum value '999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_lineval shares the -999999999 and 9999999999 bounds
                                        // of it_price and is reported as an error. Thanks to the
                                        // zero guard, a line value of 0 passes without either
                                        // helper being called.
                                        case "it_lineval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_lineval' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_lineval' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_status":
                                            // it_status falls under the InvalidDatabaseValues rule
                                            // rather than the range rules. A null value is skipped
                                            // by the IsDBNull test and never reported, so only
                                            // stored codes are checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidDatabaseValues))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    string fieldValue = reader.GetStringSafe(fieldValueLength.Key);
                                                    // Only the exact codes A, D, E and X pass. C# string
                                                    // inequality is case-sensitive, so a stored "a" is
                                                    // reported as unrecognised, as a warning.
                                                    if ((fieldValue != "A") && (fieldValue != "D") && (fieldValue != "E") && (fieldValue != "X"))
                                                    {
                                                        // The stored code passes through ToKeyDisplayText
                                                        // before going into the message. The recognised list
                                                        // quoted in the text has to be kept in step with the
                                                        // four comparisons above by hand.
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'itran." + fieldValueLength.Value + "'. Recognized codes are 'A, D, E, X'", "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_recno is bounded by -999999 and 9999999 and reported
                                        // as an error. The same bounds and severity are used for
                                        // it_poline and it_uline. Narrower limits in this switch
                                        // belong only to it_disc, it_vatpct, it_lineno and the
                                        // columns limited to 0 through 9.
                                        case "it_recno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_recno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_recno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_exvat is tested against -999999999 and 9999999999 and
                                        // reported as an error. The same pair is used for
                                        // it_price, it_lineval, it_discval, it_sett1, it_sett2,
                                        // it_overall, it_vatval and it_cost. Each case holds its
                                        // own literals, so changing one of these limits leaves the
                                        // others as they are.
                                        case "it_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_exvat' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_exvat' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_discval has far wider limits than it_disc and is
                                        // reported as an error rather than a warning. The two
                                        // columns are checked independently, so a row can be out
                                        // of range in one and fine in the other.
                                        case "it_discval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_discval' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_discval' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_sett1 and it_sett2 carry identical bounds and
                                        // severity. Each case repeats its own literals and message
                                        // text, so an edit to one must be copied to the other by
                                        // hand if they are to stay equal.
                                        case "it_sett1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_sett1' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_sett1' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -999999999 and 9999999999 test as it_sett1, with
                                        // its own message naming it_sett2. A row with both columns
                                        // out of range gets two separate reports.
                                        case "it_sett2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_sett2' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_sett2' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_overall is reported as an error outside -999999999
                                        // and 9999999999. A stored 0 skips both helpers, as in
                                        // every range case.
                                        case "it_overall":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_overall' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_overall' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_vatval uses the same error-level pair, -999999999 and
                                        // 9999999999. It is unrelated in this code to it_vatpct,
                                        // whose narrower limits only raise warnings.
                                        case "it_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_vatval' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_vatval' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_vatpct is tested against -9999 and 99999 and reported
                                        // only as a warning. Thanks to the zero guard, a row with
                                        // a rate of 0 is never reported, whatever the helpers
                                        // would return.
                                        case "it_vatpct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-9999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_vatpct' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(99999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_vatpct' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_cost is the last column in this switch with the
                                        // -999999999 to 9999999999 error pair. Its case is
                                        // otherwise the same as the it_exvat case.
                                        case "it_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_cost' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_cost' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_priorty is limited to 0 through 9 and reported as an
                                        // error. A stored 0 skips both helpers. Any other value is
                                        // compared with 0 below and 9 above, so -1 and 12 both
                                        // reach a helper, while 5 is compared and passes only if
                                        // the helpers agree it is inside.
                                        case "it_priorty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(0);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_priorty' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_priorty' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_qtyallc, it_qtypick, it_qtydelv, it_qtyinv,
                                        // it_qtyover, it_qtyorig and it_pqty all share it_quan's
                                        // bounds of -99999999 and 999999999, and all of them
                                        // report errors.
                                        case "it_qtyallc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyallc' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyallc' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_qtypick follows the quantity pattern: eight 9s for
                                        // the minimum, nine for the maximum, error severity, and
                                        // no report for 0 or null.
                                        case "it_qtypick":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtypick' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtypick' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same test for it_qtydelv. Each of these columns is
                                        // compared on its own, with no check that one quantity
                                        // fits with another.
                                        case "it_qtydelv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtydelv' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtydelv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_qtyinv uses the same error-level pair, -99999999 and
                                        // 999999999, as the other quantity columns.
                                        case "it_qtyinv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyinv' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyinv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_fcrate has wide bounds, -9999999999 to 99999999999,
                                        // both beyond int range and so built through the long
                                        // constructor. It is reported only as a warning;
                                        // it_pfcrate uses the same pair and severity.
                                        case "it_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(99999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_fcdec must lie from 0 through 9 and is reported as an
                                        // error. it_fundec and it_pfundec use the same limits and
                                        // severity, each in its own case.
                                        case "it_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(0);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_supunit is tested against -9999999 and 99999999 and
                                        // reported as a warning. it_ntmass uses the same numbers
                                        // and severity.
                                        case "it_supunit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-9999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_supunit' value '{0}' is less than the expected minimum value '-9999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_supunit' value '{0}' is greater than the expected maximum value '99999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_ntmass shares it_supunit's warning-level bounds of
                                        // -9999999 and 99999999. A null or 0 value is never
                                        // reported.
                                        case "it_ntmass":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-9999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_ntmass' value '{0}' is less than the expected minimum value '-9999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_ntmass' value '{0}' is greater than the expected maximum value '99999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_qtyover takes the quantity bounds, -99999999 and
                                        // 999999999, at error level.
                                        case "it_qtyover":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyover' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyover' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_qtyorig takes the same quantity bounds and error
                                        // level as the other it_qty columns. Its case is
                                        // independent of theirs.
                                        case "it_qtyorig":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyorig' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_qtyorig' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_bscost has the widest range in the switch,
                                        // -999999999999 to 9999999999999, and is reported only as
                                        // a warning.
                                        case "it_bscost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_bscost' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_bscost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_poline is tested against -999999 and 9999999 at error
                                        // level, the same pair used for it_recno and it_uline.
                                        case "it_poline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_poline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_poline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_uline repeats it_poline's bounds and severity in its
                                        // own case, with its own message.
                                        case "it_uline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_uline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_uline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_pprice is tested against -99999999999 and
                                        // 999999999999 and reported as an error. it_rcvat has the
                                        // same numbers but only warns, so the two cases differ in
                                        // severity, not in limits.
                                        case "it_pprice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_pprice' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_pprice' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_pfcrate mirrors it_fcrate: -9999999999 to
                                        // 99999999999, warning only.
                                        case "it_pfcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_pfcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(99999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_pfcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_pdisc uses the same numbers as it_price, -999999999
                                        // and 9999999999, but logs warnings where it_price logs
                                        // errors.
                                        case "it_pdisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_pdisc' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_pdisc' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_pqty is checked with the quantity bounds, -99999999
                                        // and 999999999, at error level.
                                        case "it_pqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_pqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_pqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_lineno is tested against -9999 and 99999 and reported
                                        // as an error. it_vatpct uses the same numbers but only
                                        // warns.
                                        case "it_lineno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-9999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_lineno' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(99999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_lineno' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_fundec shares the 0 through 9 limits and error level
                                        // with it_fcdec and it_pfundec.
                                        case "it_fundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(0);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_fundec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_fundec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_pfundec is the third column limited to 0 through 9.
                                        // Its case is a separate copy of the same test.
                                        case "it_pfundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(0);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_pfundec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", reader, string.Format("Field 'itran.it_pfundec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // it_rcvat is tested against -99999999999 and 999999999999
                                        // and reported only as a warning. The same bounds are
                                        // error-level for it_pprice.
                                        case "it_rcvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_rcvat' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_rcvat' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Last case: it_lc is tested against -999999999 and
                                        // 9999999999 at warning level. Any column name in the list
                                        // without a case here falls out of the switch with no
                                        // action.
                                        case "it_lc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(fieldValueLength.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_lc' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumDatabaseFieldValuesDM2))
                                            {
                                                if (!reader.IsDBNull(fieldValueLength.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldValueLength.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(fieldValueLength.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", reader, string.Format("Field 'itran.it_lc' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "id", "Unique ID", hideNullWarning);
                                                        hideNullWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached after the last row, or after a cancellation ends the loop. The
                        // reader is closed here, before the duplicate and orphan stages open
                        // readers of their own.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the value-scan timing label. It is logged whether or not a reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.itran,Summary,Invalid values");
                }

                // Duplicate ids are found by the server in one grouped query, not during the row
                // scan. This stage runs even when the value scan was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatePrimaryKeyValues))
                {
                    // The start and end times are logged whenever the rule is on, even if the
                    // query inside is skipped because of cancellation, a pre-migration run or the
                    // lack of an id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.itran,Summary,Duplicates");
                    // Check for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // Runs only outside a pre-migration check. The empty-id case in the scan
                        // also relaxes its test for zero ids in that mode.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one id value that occurs more than once, so three
                        // rows sharing id 42 give a single report for 42, not three. Rows with a
                        // null id form one group as well, so two or more null ids also produce a
                        // report.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [itran] GROUP BY [id] HAVING count(*) > 1", "itran");
                        if (reader != null)
                        {
                            // Counts reported duplicates only to decide the last argument passed
                            // to LogTableError. It is reset each time it reaches 100000.
                            int batch = 0;
                            while (reader.Read())
                            {
                                // batch == 0 is true for the first result row and for the row
                                // after each reset. Rows 1, 100001, 200001 and so on pass true;
                                // all others pass false.
                                HealthCheckerFeedback.LogTableError("itran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batch == 0);
                                if (++batch == 100000)
                                    batch = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // Closes the duplicate-stage timing label. There is no cancellation test
                    // inside the read loop above, so the label is only closed after every
                    // duplicate row has been reported.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.itran,Summary,Duplicates");
                }

                // Each orphan check below is independent. It needs the child column in itran and
                // the key column in the parent table, and it tests the cancel flag only before
                // starting, not while reading rows.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
						// Checks itran rows whose it_doc has no matching ih_doc in ihead. The
						// timing label names both tables and is only opened when itran has an
						// it_doc column.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_doc"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,ihead,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent's columns are looked up before the join, so the query is
						// attempted only when ih_doc exists. Without it the check is skipped and
						// nothing is reported.
						string[] parentFieldNames = Database.GetAllFieldNames("ihead", "itran");
						if (parentFieldNames.Contains("ih_doc"))
						{
							// The left join keeps every itran row and leaves the parent columns
							// null where no ihead row has the same document value; those rows are
							// the orphans. Blank it_doc values are excluded. A NULL it_doc makes
							// the <> '' test unknown rather than true, so null values are excluded
							// as well.
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [ihead] parent on child.[it_doc] = parent.[ih_doc] where parent.[ih_doc] is null and (child.[it_doc] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									// The query returns child rows, not distinct keys. Several
									// itran lines that share one missing document are each
									// reported separately, with the same key text.
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'ihead' for foreign key '" + reader["it_doc"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							// Closes this check's timing label once the child column exists,
							// whether or not the parent key column was found.
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,ihead,Orphans");
					}
						// it_anal is matched against ss_acode in ssale. The same blank and null
						// exclusions apply, so only non-empty codes with no ssale row are
						// reported.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_anal"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,ssale,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("ssale", "itran");
						if (parentFieldNames.Contains("ss_acode"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [ssale] parent on child.[it_anal] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[it_anal] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + reader["it_anal"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,ssale,Orphans");
					}
						// it_cntorig is matched against vt_country in vcntry. In SQL Server the
						// equality follows the columns' collation, so whether differently cased
						// codes match is decided by the database, not by this code.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_cntorig"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,vcntry,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("vcntry", "itran");
						if (parentFieldNames.Contains("vt_country"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [vcntry] parent on child.[it_cntorig] = parent.[vt_country] where parent.[vt_country] is null and (child.[it_cntorig] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + reader["it_cntorig"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,vcntry,Orphans");
					}
						// it_comcode is matched against vc_commod in vcomm. The check runs only if
						// both columns exist, and a blank or null code is never treated as an
						// orphan.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_comcode"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,vcomm,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("vcomm", "itran");
						if (parentFieldNames.Contains("vc_commod"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [vcomm] parent on child.[it_comcode] = parent.[vc_commod] where parent.[vc_commod] is null and (child.[it_comcode] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '" + reader["it_comcode"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,vcomm,Orphans");
					}
						// it_cwcode is matched against cw_code in cware, with the same string-key
						// pattern: left join, parent key null, child value not blank.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_cwcode"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,cware,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("cware", "itran");
						if (parentFieldNames.Contains("cw_code"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [cware] parent on child.[it_cwcode] = parent.[cw_code] where parent.[cw_code] is null and (child.[it_cwcode] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["it_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,cware,Orphans");
					}
						// it_fcurr is matched against xc_curr in zxchg. A row with a blank
						// currency is excluded by the <> '' filter and so is never reported here.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_fcurr"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,zxchg,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("zxchg", "itran");
						if (parentFieldNames.Contains("xc_curr"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [zxchg] parent on child.[it_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[it_fcurr] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["it_fcurr"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,zxchg,Orphans");
					}
						// it_stock is matched against cn_ref in cname. Like every orphan check,
						// this reads all matching child columns because the query selects child.*.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_stock"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("cname", "itran");
						if (parentFieldNames.Contains("cn_ref"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [cname] parent on child.[it_stock] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[it_stock] <> '') ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["it_stock"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,cname,Orphans");
					}
						// The numeric link columns use <> (0) instead of <> '', so an id of 0
						// means no link and is not reported. Null values are excluded by the same
						// three-valued logic as in the string checks.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_jwiprid"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,jwipr,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("jwipr", "itran");
						if (parentFieldNames.Contains("id"))
						{
							// it_jwiprid is joined to jwipr's id. Only the existence of id in
							// jwipr is checked before the query runs.
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [jwipr] parent on child.[it_jwiprid] = parent.[id] where parent.[id] is null and (child.[it_jwiprid] <> (0)) ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'jwipr' for foreign key '" + reader["it_jwiprid"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,jwipr,Orphans");
					}
						// it_jlineid is joined to jcline's id, with the same zero and null
						// exclusions as the jwipr check.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_jlineid"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,jcline,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("jcline", "itran");
						if (parentFieldNames.Contains("id"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [jcline] parent on child.[it_jlineid] = parent.[id] where parent.[id] is null and (child.[it_jlineid] <> (0)) ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + reader["it_jlineid"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,jcline,Orphans");
					}
						// it_plineid is also joined to jcline's id, as a second, separate pass
						// over itran. It reuses the jcline timing label of the it_jlineid check,
						// so both runs are logged under one label.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_plineid"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.itran,jcline,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFieldNames = Database.GetAllFieldNames("jcline", "itran");
						if (parentFieldNames.Contains("id"))
						{
							SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [itran] child LEFT OUTER JOIN [jcline] parent on child.[it_plineid] = parent.[id] where parent.[id] is null and (child.[it_plineid] <> (0)) ", "itran");
							if (reader != null)
							{
								int batch = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + reader["it_plineid"].ToKeyDisplayText() + "'", "id", "Unique ID", batch == 0);
									if (++batch == 100000)
										batch = 0;
								}
								reader.Close();
								reader = null;
							}
						}
							HealthCheckerFeedback.LogEndTime("DHC.Table.itran,jcline,Orphans");
					}
                    // Closes the orphan-stage label after all child checks have run or been
                    // skipped. It is logged whenever the OrphanedRecords rule is on.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.itran,Orphans");
                }
            }
            // Closes the phase opened at the top. This call is reached whether or not itran
            // exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
	}
}
