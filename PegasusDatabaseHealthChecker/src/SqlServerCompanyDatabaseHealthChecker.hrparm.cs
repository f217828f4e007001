/*
 * Validates the rows of the hrparm table in a SQL Server database and reports each problem through
 * HealthCheckerFeedback as an error or a warning. ValidateTable_hrparm first confirms the table
 * exists, then builds three lists of checks from the columns the table actually has and from the
 * rule types that DoCheckRule enables. One forward pass over SELECT * applies readability,
 * date-age, empty-value and range checks to every row, and stops between rows if the run is
 * cancelled. A second query, skipped for pre-migration checks, reports id values that occur more
 * than once. The whole run is wrapped in LogPhaseStart and LogPhaseEnd, and each of the two passes
 * in LogStartTime and LogEndTime calls with matching keys.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Personnel module
        #region Table hrparm
        /// <summary>
        /// Reports through feedback calls only and returns nothing. A check is added only when its
        /// column is present, so a table that lacks a column skips that column's checks instead of
        /// failing on it. The three lists are all built before the single row pass, so each row is
        /// read once and every check shares the same reader. The duplicate check that follows does
        /// not depend on whether the row pass ran.
        /// </summary>
        private void ValidateTable_hrparm()
        {
            // Opens the phase for this table. The matching LogPhaseEnd at the bottom sits outside
            // the existence test, so the two calls stay paired even when hrparm is absent.
            HealthCheckerFeedback.LogPhaseStart("Table hrparm",
                                                "hrparm",
                                                "Personnel Options");

            // When the table is missing, nothing is read or reported for it; only the phase start
            // and end are logged.
            if (Database.DoesTableExist("hrparm"))
            {
                // Holds the column names as the table reports them. Their positions become
                // ordinals into the SELECT * reader further down, so the date and not-empty checks
                // rely on this array listing the columns in the same order the query returns them.
                // If the orders differed, the ordinal reads would look at the wrong column.
                string[] lstFields = Database.GetAllFieldNames("hrparm", "");

                // Lists the columns that are tested only for being readable. The row pass reads
                // each one by name and turns it into text, and the check fails only when that read
                // throws. An entry needs both the mustBeIntegerOrEmpty rule and the column. With
                // the rule off, this list stays empty for all eight candidates.
                List<string> lstIntegerFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("id"))
                    lstIntegerFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_keepr"))
                    lstIntegerFields.Add("hm_keepr");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_keept"))
                    lstIntegerFields.Add("hm_keept");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_hours"))
                    lstIntegerFields.Add("hm_hours");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_payno"))
                    lstIntegerFields.Add("hm_payno");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_holsrt"))
                    lstIntegerFields.Add("hm_holsrt");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_basno"))
                    lstIntegerFields.Add("hm_basno");
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeIntegerOrEmpty) && lstFields.Contains("hm_hcdays"))
                    lstIntegerFields.Add("hm_hcdays");

                // Holds each date column as an (ordinal, name) pair. The ordinal is passed to
                // IsDBNull and GetDateTime in the row pass, and the name only goes into the
                // message text. All five candidates are gated on mustBeValidDate as well as on the
                // column being present.
                List<KeyValuePair<int, string>> lstDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeValidDate) && lstFields.Contains("datecreated"))
                    lstDateFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("datecreated"),
                                                                          "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeValidDate) && lstFields.Contains("datemodified"))
                    lstDateFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("datemodified"),
                                                                          "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeValidDate) && lstFields.Contains("hm_hcdate"))
                    lstDateFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_hcdate"),
                                                                          "hm_hcdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeValidDate) && lstFields.Contains("sq_crdate"))
                    lstDateFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("sq_crdate"),
                                                                          "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeValidDate) && lstFields.Contains("sq_amdate"))
                    lstDateFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("sq_amdate"),
                                                                          "sq_amdate"));

                // Built without any rule test: each case of the switch below tests its own rule
                // per row. Despite the list's name, only id, datecreated, datemodified and state
                // get emptiness tests, under mustNotBeEmpty. The hm_ columns instead drive range
                // checks under mustBeGreaterThanValue and mustBeLessThanValue. A column missing
                // from the table never enters the list, so its case never runs.
                List<KeyValuePair<int, string>> lstNotEmptyFields = new List<KeyValuePair<int, string>>();

                if (lstFields.Contains("id"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("id"),
                                                                              "id"));
                if (lstFields.Contains("datecreated"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("datecreated"),
                                                                              "datecreated"));
                if (lstFields.Contains("datemodified"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("datemodified"),
                                                                              "datemodified"));
                if (lstFields.Contains("state"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("state"),
                                                                              "state"));

                // From here on, each entry feeds range checks rather than an emptiness test. Every
                // hm_ column added below is also in the integer list. So if reading one of them
                // throws InvalidOperationException on a row, its range checks are skipped for that
                // row.
                if (lstFields.Contains("hm_keepr"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_keepr"),
                                                                              "hm_keepr"));
                if (lstFields.Contains("hm_keept"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_keept"),
                                                                              "hm_keept"));
                if (lstFields.Contains("hm_hours"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_hours"),
                                                                              "hm_hours"));
                if (lstFields.Contains("hm_payno"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_payno"),
                                                                              "hm_payno"));
                if (lstFields.Contains("hm_holsrt"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_holsrt"),
                                                                              "hm_holsrt"));
                if (lstFields.Contains("hm_basno"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_basno"),
                                                                              "hm_basno"));
                if (lstFields.Contains("hm_hcdays"))
                    lstNotEmptyFields.Add(new KeyValuePair<int, string>(lstFields.GetArrayIndex("hm_hcdays"),
                                                                              "hm_hcdays"));

                // The row pass runs only if at least one list has an entry, which avoids a
                // full-table read when there is nothing to check. The not-empty list ignores rule
                // settings, so a table with any of its eleven candidate columns is still read even
                // when every rule is switched off.
                if (lstIntegerFields.Count > 0 ||
                    lstDateFields.Count > 0 ||
                    lstNotEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The key string must match the one passed to LogEndTime after the pass so the
                    // timing pairs up. LogEndTime is reached even when no reader could be
                    // obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hrparm,Summary,Invalid values");

                    // A single forward-only reader over every column of every row. The integer
                    // checks read from it by name and the other checks by ordinal.
                    SqlDataReader rdrValue = Database.GetDataReader("SELECT * FROM [hrparm]", "hrparm", "");
                    // When GetDataReader gives back null, the whole row pass is skipped and
                    // nothing is logged about it here. The end time is still recorded below.
                    if (rdrValue != null)
                    {
                        // Counts integer-field reads, not rows. It drives the progress message and
                        // is reset each time it reaches the batch size.
                        int i = 0;

                        // Decides whether a logged problem carries full record details. It starts
                        // true and is switched off by the first read failure, empty value or range
                        // breach. It is never switched back, so within one run only that first
                        // finding passes true. Date findings always pass true and do not change
                        // it.
                        bool bShowRecordDetails = true;

                        int iBatches = 0;

                        string sValue = string.Empty;

                        // Cancellation is checked before each row is fetched, so a cancel takes
                        // effect between rows, never part-way through one. On either kind of exit
                        // the reader is closed and the end time logged below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdrValue.Read())
                        {
                            // Created fresh for each row. It gathers the integer columns whose
                            // read failed with InvalidOperationException, so the switch further
                            // down skips those columns for this row only.
                            List<string> lstSkipFields = new List<string>();

                            // The integer reads run first on each row because the skip list they
                            // fill is checked by the not-empty switch later in the same row.
                            foreach (string integerField in lstIntegerFields)
                            {
                                try
                                {
                                    // Reading by name and converting to text is the entire test.
                                    // The resulting text is not examined any further.
                                    sValue = rdrValue[integerField].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // An exception whose message starts with this text is reported
                                    // with a plainer explanation about a value too large for the
                                    // field. Any other InvalidOperationException is reported with
                                    // its own message included.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                            rdrValue,
                                                                            $"Cannot read value from 'hrparm.{integerField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                            "id",
                                                                            "Unique ID",
                                                                            bShowRecordDetails);
                                    else
                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                            rdrValue,
                                                                            $"Cannot read value from 'hrparm.{integerField}'. Reason: {ioe.Message}.",
                                                                            "id",
                                                                            "Unique ID",
                                                                            bShowRecordDetails);

                                    // Marks the column so that the switch below does not read the
                                    // same value again for range checks on this row.
                                    lstSkipFields.Add(integerField);

                                    bShowRecordDetails = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is reported with its message. The
                                    // column is not added to lstSkipFields here, so its switch
                                    // case still runs for this row.
                                    HealthCheckerFeedback.LogTableError("hrparm",
                                                                        rdrValue,
                                                                        $"Cannot read value from 'hrparm.{integerField}'. Reason: {ex.Message}.",
                                                                        "id",
                                                                        "Unique ID",
                                                                        bShowRecordDetails);

                                    bShowRecordDetails = false;
                                }

                                // The counter moves once per integer field per row, so batches
                                // count reads rather than rows. With all eight integer fields
                                // checked, 100000 reads come to 12500 rows. With one field, they
                                // come to 100000 rows. A table with no integer fields never
                                // produces a batch message.
                                i++;
                                if (i == 100000)
                                {
                                    iBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iBatches}");

                                    // Resetting to zero keeps the equality test firing at every
                                    // multiple of 100000, while iBatches keeps the running count
                                    // for the message.
                                    i = 0;
                                }
                            }

                            // Date columns are read by ordinal and are not filtered by
                            // lstSkipFields, since only integer columns are ever added to that
                            // list.
                            foreach (KeyValuePair<int, string> dateField in lstDateFields)
                            {
                                // The null test comes first, so GetDateTime is never called on a
                                // DBNull value. Only years before 1899 go on to the inner test;
                                // 1899 and later pass without comment.
                                if (!rdrValue.IsDBNull(dateField.Key) && rdrValue.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Reads the value again for the message text. The condition
                                    // above has already shown that it is not null and falls before
                                    // 1899.
                                    DateTime d = rdrValue.GetDateTime(dateField.Key);
                                    // For example, a year of 1700 is logged as an error, 1800 is
                                    // logged as a suspect-date warning, and 1950 never gets this
                                    // far. The date is shown in the message as day/month/year.
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                            rdrValue,
                                                                            $"Invalid date '{d.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.",
                                                                            "id",
                                                                            "Unique ID",
                                                                            true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                              rdrValue,
                                                                              $"Suspect date '{d.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.",
                                                                              "id",
                                                                              "Unique ID",
                                                                              true);

                                }
                            }

                            // Worked out once per row, before the not-empty checks. When the table
                            // has a state column and its value reads as the text "2", every
                            // emptiness finding on this row is logged as a warning instead of an
                            // error. Range findings are unaffected. A null state turns into empty
                            // text, so it does not count as 2.
                            bool bIsSQ = lstFields.Contains("state") && rdrValue["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> notEmptyField in lstNotEmptyFields)
                            {
                                // Skips columns whose integer read has already failed on this row,
                                // so the same value is not read a second time.
                                if (!lstSkipFields.Contains(notEmptyField.Value))
                                {
                                    // Each case label must match the name added to
                                    // lstNotEmptyFields exactly. A column whose name matches no
                                    // label passes through the switch with no check at all. Each
                                    // case looks up its own rule through DoCheckRule on every row.
                                    switch (notEmptyField.Value)
                                    {
                                        #region id
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustNotBeEmpty))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only outside a pre-migration check, so during
                                                // pre-migration 0 is accepted but null is not. The
                                                // short-circuit keeps GetInt32Safe from being
                                                // reached when the value is null.
                                                if (rdrValue.IsDBNull(notEmptyField.Key) ||
                                                    (rdrValue.GetInt32Safe(notEmptyField.Key) == 0 &&
                                                     !IsPreMigrationHealthCheck))
                                                {
                                                    // The message is the same either way; only the
                                                    // severity follows bIsSQ.
                                                    if (bIsSQ)
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              "Field 'hrparm.id' value is empty but should have a value",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            "Field 'hrparm.id' value is empty but should have a value",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                    // After the first finding, later findings are logged
                                                    // without record details, as described for
                                                    // bShowRecordDetails above.
                                                    bShowRecordDetails = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region datecreated
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustNotBeEmpty))
                                            {
                                                // A value counts as empty when it is null or equal
                                                // to VariantBlankDate. Any other date, however old,
                                                // passes here and is left to the date-age check
                                                // above. The null test is written first so that
                                                // GetDateTime is never reached on DBNull.
                                                if (rdrValue.IsDBNull(notEmptyField.Key) ||
                                                    rdrValue.GetDateTime(notEmptyField.Key) == VariantBlankDate)
                                                {
                                                    if (bIsSQ)
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              "Field 'hrparm.datecreated' value is empty but should have a value",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            "Field 'hrparm.datecreated' value is empty but should have a value",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                    bShowRecordDetails = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region datemodified
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustNotBeEmpty))
                                            {
                                                // Uses the same rule as datecreated: null or
                                                // VariantBlankDate counts as empty, and bIsSQ
                                                // decides the severity.
                                                if (rdrValue.IsDBNull(notEmptyField.Key) ||
                                                    rdrValue.GetDateTime(notEmptyField.Key) == VariantBlankDate)
                                                {
                                                    if (bIsSQ)
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              "Field 'hrparm.datemodified' value is empty but should have a value",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            "Field 'hrparm.datemodified' value is empty but should have a value",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                    bShowRecordDetails = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region state
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustNotBeEmpty))
                                            {
                                                // Null or zero counts as empty for state. The null
                                                // test again comes first, so GetInt16Safe is only
                                                // reached for a stored value.
                                                if (rdrValue.IsDBNull(notEmptyField.Key) ||
                                                    rdrValue.GetInt16Safe(notEmptyField.Key) == 0)
                                                {
                                                    if (bIsSQ)
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              "Field 'hrparm.state' value is empty but should have a value",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            "Field 'hrparm.state' value is empty but should have a value",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                    bShowRecordDetails = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region hm_keepr
                                        case "hm_keepr":
                                            // The range check has two independent halves, each
                                            // under its own rule, so either half can be enabled
                                            // without the other. Null skips both halves. A zero
                                            // value is excluded before either comparison, so 0
                                            // always passes. The comparison itself is done by
                                            // FieldValueIsLess on the reader's column; d is used
                                            // only for the zero test and the message text.
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    // Lower bound for hm_keepr. When FieldValueIsLess
                                                    // reports the stored value below it, say a stored
                                                    // -12, the error quotes both -12 and -9.
                                                    decimal dMinVal = -9;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_keepr' value '{d}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            // Upper half, checked separately from the lower. It
                                            // reads the value again, so a row that broke the lower
                                            // bound is still tested here, though both halves
                                            // cannot fail for the same value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    // Upper bound for hm_keepr, so the messages describe
                                                    // an allowed range of -9 to 99. A stored 150 that
                                                    // FieldValueIsGreater reports as above 99 gets an
                                                    // error quoting 150.
                                                    decimal dMaxVal = 99;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_keepr' value '{d}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region hm_keept
                                        // Same bounds and severity as hm_keepr: -9 to 99, with
                                        // breaches reported as errors.
                                        case "hm_keept":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMinVal = -9;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_keept' value '{d}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMaxVal = 99;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_keept' value '{d}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region hm_hours
                                        // Unlike most columns here, breaches for hm_hours are
                                        // logged as warnings, and the messages speak of expected
                                        // limits rather than allowed ones. The range is -99999 to
                                        // 999999, with zero excluded before either comparison as
                                        // elsewhere.
                                        case "hm_hours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMinVal = -99999;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              $"Field 'hrparm.hm_hours' value '{d}' is less than the expected minimum value '-99999' for this field",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMaxVal = 999999;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              $"Field 'hrparm.hm_hours' value '{d}' is greater than the expected maximum value '999999' for this field",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region hm_payno
                                        // Breaches are logged as errors, with bounds of -99 and
                                        // 999.
                                        case "hm_payno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMinVal = -99;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_payno' value '{d}' is less than the allowed minimum value '-99' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMaxVal = 999;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_payno' value '{d}' is greater than the allowed maximum value '999' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region hm_holsrt
                                        // Bounds of -9 and 99, reported as errors, the same as
                                        // hm_keepr.
                                        case "hm_holsrt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMinVal = -9;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_holsrt' value '{d}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMaxVal = 99;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_holsrt' value '{d}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region hm_basno
                                        // Bounds of -99 and 999, reported as errors, the same as
                                        // hm_payno.
                                        case "hm_basno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMinVal = -99;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_basno' value '{d}' is less than the allowed minimum value '-99' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMaxVal = 999;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                                            rdrValue,
                                                                                            $"Field 'hrparm.hm_basno' value '{d}' is greater than the allowed maximum value '999' that should be stored in the database field",
                                                                                            "id",
                                                                                            "Unique ID",
                                                                                            bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region hm_hcdays
                                        // Like hm_hours, this column logs warnings. Its expected
                                        // range is -9999 to 99999.
                                        case "hm_hcdays":
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeGreaterThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMinVal = -9999;
                                                    if (d != 0 && rdrValue.FieldValueIsLess(notEmptyField.Key, dMinVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              $"Field 'hrparm.hm_hcdays' value '{d}' is less than the expected minimum value '-9999' for this field",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.mustBeLessThanValue))
                                            {
                                                if (!rdrValue.IsDBNull(notEmptyField.Key))
                                                {
                                                    decimal d = rdrValue.GetDecimalSafe(notEmptyField.Key);
                                                    decimal dMaxVal = 99999;
                                                    if (d != 0 && rdrValue.FieldValueIsGreater(notEmptyField.Key, dMaxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hrparm",
                                                                                              rdrValue,
                                                                                              $"Field 'hrparm.hm_hcdays' value '{d}' is greater than the expected maximum value '99999' for this field",
                                                                                              "id",
                                                                                              "Unique ID",
                                                                                              bShowRecordDetails);
                                                        bShowRecordDetails = false;
                                                    }
                                                }
                                            }
                                            break;
                                            #endregion
                                    }
                                }
                            }
                        }

                        // The reader is closed here, before the duplicate check opens its own, so
                        // the two readers are never open at the same time in this method.
                        rdrValue.Close();
                        rdrValue = null;
                    }
                    // Logged even when GetDataReader returned null, which keeps the start and end
                    // pair balanced.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hrparm,Summary,Invalid values");
                }

                #region must be blank (checking for duplicates)
                // The duplicate pass depends only on the mustBeBlank rule, not on whether the row
                // pass ran. Its start and end times are logged whenever the rule is on, even if
                // the conditions below then skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.mustBeBlank))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hrparm,Summary,Duplicates");

                    // Cancellation is checked once, before the query. Once the query has run,
                    // every duplicate row is reported without checking for cancellation again.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Pre-migration checks skip duplicate detection altogether. The id
                        // emptiness test above also relaxes its zero rule for pre-migration runs.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (lstFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // The database does the grouping and returns one row per id value
                                // that appears more than once, with its count, so only offending
                                // values are read. For example, ids 5, 5, 5 and 7 give a single
                                // row for 5 with a count of 3. Null ids form one group of their
                                // own, so several nulls also give a row.
                                SqlDataReader rdrDuplicateValue = Database.GetDataReader("SELECT [id], count(*) FROM [hrparm] GROUP BY [id] HAVING count(*) > 1",
                                                                                         "hrparm",
                                                                                         "");
                                if (rdrDuplicateValue != null)
                                {
                                    // Sets record details for the duplicate findings. The first
                                    // duplicate and every 100000th after it are logged with
                                    // details on, and the rest with them off. This is separate
                                    // from bShowRecordDetails.
                                    int iBatch = 0;

                                    while (rdrDuplicateValue.Read())
                                    {
                                        // Logs one error per duplicated value, not per duplicate
                                        // row. The count from the query is not included in the
                                        // message.
                                        HealthCheckerFeedback.LogTableError("hrparm",
                                                                            rdrDuplicateValue,
                                                                            $"Duplicate values '{rdrDuplicateValue.GetExpression("id")}' found in 'id'. This should be unique.",
                                                                            "id",
                                                                            "Unique ID",
                                                                            (iBatch == 0));
                                        iBatch++;
                                        // Wrapping back to zero makes the next duplicate pass true
                                        // again, so details reappear at the 1st, 100001st,
                                        // 200001st finding and so on.
                                        if (iBatch == 100000)
                                            iBatch = 0;
                                    }

                                    rdrDuplicateValue.Close();
                                    rdrDuplicateValue = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hrparm,Summary,Duplicates");
                }
                #endregion
            }
            // Runs whether or not hrparm exists, closing the phase opened at the top of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #endregion
    }
}
