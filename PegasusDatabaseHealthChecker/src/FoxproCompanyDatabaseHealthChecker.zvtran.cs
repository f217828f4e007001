/*
 * Checks the zvtran table of a FoxPro company database for bad data and reports each finding
 * through HealthCheckerFeedback as an error or a warning. A single method does this in a fixed
 * order. It confirms the table exists, loads its field names and builds three lists of fields to
 * test, depending on which rule types DoCheckRule enables. It then streams every record once
 * through an OleDb reader to catch unreadable values, very old dates, empty required fields,
 * unknown codes and out-of-range numbers. After that come a grouped query for duplicate ids and up
 * to five left-join queries for records whose foreign keys have no parent row, each skipped once
 * HealthCheckerFeedback.Result.ProcessCancelled is set.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every zvtran check in sequence and returns nothing; all results leave through
        /// HealthCheckerFeedback. It reads shared instance state (Database, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate) and issues only SELECT statements of its
        /// own. Each rule family is gated by DoCheckRule, so turning a rule type off removes its
        /// checks for every field below without touching the others.
        /// </summary>
        private void ValidateTable_zvtran()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes. Both calls sit outside the
            // existence test, so the start and end stay paired whether or not zvtran is present.
            HealthCheckerFeedback.LogPhaseStart("Table zvtran", "zvtran", "VAT Transactions");

            // When the table is absent every check below is skipped and nothing else is logged for
            // it; no error is raised here for a missing table.
            if (Database.DoesTableExist("zvtran"))
            {
                // Every later Contains test and GetArrayIndex lookup goes through this array.
                // Contains on a string array uses ordinal, case-sensitive equality, so a column
                // stored as 'ID' would not match "id" and its checks would be skipped. The
                // position of each name here is also taken as its position among the table's
                // columns in the SELECT * result further down.
                string[] allFieldNames = Database.GetAllFieldNames("zvtran", "");

                // Fields that are fetched by name inside a try/catch on each record. If the
                // provider cannot produce a value, the failure is logged as a read problem for
                // that record and the scan carries on. The list is filled only when the
                // DataTypeCheck rule is on; with it off the list stays empty and the switch below
                // reads these columns directly.
                List<string> nonNullableFields = new List<string>();

                // All fifteen names added here are later read with GetDecimalSafe in the switch,
                // and each one also appears in fieldsToReadIndex. A name the table lacks is simply
                // not added, so the list can be shorter than fifteen.
                if (DoCheckRule(HealthCheckerRuleTypes.DataTypeCheck))
                {
                    if (allFieldNames.Contains("id"))
                        nonNullableFields.Add("id");
                    if (allFieldNames.Contains("va_fcdec"))
                        nonNullableFields.Add("va_fcdec");
                    if (allFieldNames.Contains("va_setdisc"))
                        nonNullableFields.Add("va_setdisc");
                    if (allFieldNames.Contains("va_trvalue"))
                        nonNullableFields.Add("va_trvalue");
                    if (allFieldNames.Contains("va_fcval"))
                        nonNullableFields.Add("va_fcval");
                    if (allFieldNames.Contains("va_vatval"))
                        nonNullableFields.Add("va_vatval");
                    if (allFieldNames.Contains("va_cost"))
                        nonNullableFields.Add("va_cost");
                    if (allFieldNames.Contains("va_fccost"))
                        nonNullableFields.Add("va_fccost");
                    if (allFieldNames.Contains("va_vatrate"))
                        nonNullableFields.Add("va_vatrate");
                    if (allFieldNames.Contains("va_netmass"))
                        nonNullableFields.Add("va_netmass");
                    if (allFieldNames.Contains("va_suppqty"))
                        nonNullableFields.Add("va_suppqty");
                    if (allFieldNames.Contains("va_ssdval"))
                        nonNullableFields.Add("va_ssdval");
                    if (allFieldNames.Contains("va_ssdfval"))
                        nonNullableFields.Add("va_ssdfval");
                    if (allFieldNames.Contains("va_adjsv"))
                        nonNullableFields.Add("va_adjsv");
                    if (allFieldNames.Contains("va_fcvat"))
                        nonNullableFields.Add("va_fcvat");
                }

                // Pairs of reader ordinal and field name for the old-date test. The key is the
                // name's index in allFieldNames plus one, because the query puts RecNo() as recno
                // at ordinal 0 ahead of the table's own columns. For example, if datecreated is
                // the fourth name (index 3), its column in the reader is ordinal 4.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Filled only when DateRangeCheck is on. Eleven fields can be queued. Nine of
                // them, all beginning va_, get no other test in this method; datecreated and
                // datemodified are also checked for emptiness in the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck))
                {
                    if (allFieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("va_trdate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_trdate") + 1, "va_trdate"));
                    if (allFieldNames.Contains("va_taxdate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_taxdate") + 1, "va_taxdate"));
                    if (allFieldNames.Contains("va_ovrdate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_ovrdate") + 1, "va_ovrdate"));
                    if (allFieldNames.Contains("va_commvat"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_commvat") + 1, "va_commvat"));
                    if (allFieldNames.Contains("va_commesl"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_commesl") + 1, "va_commesl"));
                    if (allFieldNames.Contains("va_commssd"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_commssd") + 1, "va_commssd"));
                    if (allFieldNames.Contains("va_commrc"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_commrc") + 1, "va_commrc"));
                    if (allFieldNames.Contains("va_cmmesl2"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_cmmesl2") + 1, "va_cmmesl2"));
                    if (allFieldNames.Contains("va_snapdt"))
                        dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_snapdt") + 1, "va_snapdt"));
                }

                // Fields that get per-value rules in the switch further down, keyed with the same
                // index-plus-one ordinal as dateFields. Unlike the other two lists it is built
                // regardless of rule settings. Each case in the switch asks DoCheckRule itself, so
                // a field can be visited on every record and still produce nothing when its rules
                // are off.
                List<KeyValuePair<int, string>> fieldsToReadIndex = new List<KeyValuePair<int, string>>();

                // Twenty names can be queued. The order of these statements is the order in which
                // a record's findings appear, because the switch is driven by this list.
                if (allFieldNames.Contains("id"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("va_source"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_source") + 1, "va_source"));
                if (allFieldNames.Contains("va_trtype"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_trtype") + 1, "va_trtype"));
                if (allFieldNames.Contains("va_fcdec"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_fcdec") + 1, "va_fcdec"));
                if (allFieldNames.Contains("va_setdisc"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_setdisc") + 1, "va_setdisc"));
                if (allFieldNames.Contains("va_trvalue"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_trvalue") + 1, "va_trvalue"));
                if (allFieldNames.Contains("va_fcval"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_fcval") + 1, "va_fcval"));
                if (allFieldNames.Contains("va_vatval"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_vatval") + 1, "va_vatval"));
                if (allFieldNames.Contains("va_cost"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_cost") + 1, "va_cost"));
                if (allFieldNames.Contains("va_fccost"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_fccost") + 1, "va_fccost"));
                if (allFieldNames.Contains("va_vatrate"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_vatrate") + 1, "va_vatrate"));
                if (allFieldNames.Contains("va_netmass"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_netmass") + 1, "va_netmass"));
                if (allFieldNames.Contains("va_suppqty"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_suppqty") + 1, "va_suppqty"));
                if (allFieldNames.Contains("va_ssdval"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_ssdval") + 1, "va_ssdval"));
                if (allFieldNames.Contains("va_ssdfval"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_ssdfval") + 1, "va_ssdfval"));
                if (allFieldNames.Contains("va_adjsv"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_adjsv") + 1, "va_adjsv"));
                if (allFieldNames.Contains("va_fcvat"))
                    fieldsToReadIndex.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("va_fcvat") + 1, "va_fcvat"));

                // fieldsToReadIndex ignores rule settings, so this is true whenever the table has
                // any of its twenty names. The scan is skipped only when all twenty are missing
                // and no date field was queued.
                if (nonNullableFields.Count > 0 || dateFields.Count > 0 || fieldsToReadIndex.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogEndTime below receives the same literal and runs even when the reader is
                    // null, so the timing pair stays matched.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,Summary,Invalid values");

                    // Reads every record of zvtran in one pass. RecNo() as recno occupies ordinal
                    // 0 and the table's columns follow in order, which is why both index lists add
                    // one to each field's position in allFieldNames.
                    OleDbDataReader oleDbDataReaderQuery = Database.GetDataReader("SELECT RecNo() as recno, * FROM zvtran", "zvtran", "");

                    // When GetDataReader returns null the whole per-record scan is skipped, and
                    // only the phase message and timing pair are logged for this section.
                    if (oleDbDataReaderQuery != null)
                    {
                        // Counts field reads in the guarded loop, not records: it rises once per
                        // name in nonNullableFields for each record. With all fifteen names
                        // present, the 100,000 mark is reached about every 6,667 records (100,000
                        // / 15).
                        int recordCount = 0;
                        // Passed as the last argument to LogTableError and LogTableWarning for the
                        // guarded reads and the switch rules. It starts true, becomes false after
                        // the first such finding, and nothing sets it back, so only the first
                        // finding of the whole scan passes true. The old-date messages pass a
                        // literal true and leave this flag alone.
                        bool errorLogged = true;
                        // Numbers the progress messages: 1 after the first 100,000 guarded reads,
                        // 2 after the next 100,000, and so on.
                        int batchNumber = 0;
                        // Receives the text of each guarded read only so that the fetch happens;
                        // the text itself is never inspected.
                        string value = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan
                        // between records; the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oleDbDataReaderQuery.Read())
                        {
                            // Names whose guarded read failed with InvalidOperationException on
                            // this record. It is rebuilt for every record, so a bad value
                            // suppresses its field's rules only for the row it sits in.
                            List<string> incompatibleFieldNames = new List<string>();

                            // Reads by column name rather than by ordinal, so this loop does not
                            // depend on the index-plus-one rule used by the other lists.
                            foreach (string fieldName in nonNullableFields)
                            {
                                try
                                {
                                    // Any failure from the provider while fetching this column
                                    // surfaces here and is handled by one of the two catch blocks
                                    // below.
                                    value = oleDbDataReaderQuery[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The message is matched by its English prefix, so the "too
                                    // large" explanation appears only when the provider's text
                                    // starts exactly this way. Any other InvalidOperationException
                                    // gets the provider's own message appended instead.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Cannot read value from 'zvtran.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", errorLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Cannot read value from 'zvtran.{fieldName}'. Reason: {e.Message}.", "id", "Id", errorLogged);

                                    // Marks the field so the switch below skips all of its rules
                                    // for this record, which keeps GetDecimalSafe from reading the
                                    // same unreadable value.
                                    incompatibleFieldNames.Add(fieldName);

                                    errorLogged = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to incompatibleFieldNames, so its rules
                                    // in the switch still run for this record.
                                    HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Cannot read value from 'zvtran.{fieldName}'. Reason: {e.Message}.", "id", "Id", errorLogged);

                                    errorLogged = false;
                                }

                                // With DataTypeCheck off, nonNullableFields is empty, this line is
                                // never reached and no batch progress is logged for the scan.
                                recordCount++;

                                // Only exact equality with 100,000 triggers the message; the
                                // counter then resets to zero, so it fires again after each
                                // further 100,000 reads.
                                if (recordCount == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));

                                    recordCount = 0;
                                }
                            }

                            // The old-date test runs even when a guarded read failed, because no
                            // date field is in nonNullableFields and none can be in
                            // incompatibleFieldNames.
                            foreach (var dateField in dateFields)
                            {
                                // Null dates are skipped here. Whether datecreated or datemodified
                                // is empty is judged separately in the switch.
                                if (!oleDbDataReaderQuery.IsDBNull(dateField.Key))
                                {
                                    // Only years before 1899 are examined. Worked cases:
                                    // 31/12/1898 gives year 1898 and is examined; 01/01/1899
                                    // passes untouched; 15/06/1700 becomes an error; 15/06/1800
                                    // becomes a warning.
                                    if (oleDbDataReaderQuery.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime value2 = oleDbDataReaderQuery.GetDateTime(dateField.Key);

                                        // A year before 1753 is an error, matching the message
                                        // text. Any year from 1753 to 1898 inclusive is logged
                                        // only as a warning about a very old date.
                                        if (value2.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Invalid date '{value2.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Suspect date '{value2.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Computed once per record before the switch. It is true only when the
                            // table has a state column and that column's text is exactly "2"; the
                            // empty-value rules then log a warning instead of an error for this
                            // record. A null state reads as empty text through DBNull.ToString, so
                            // it never counts.
                            bool stateEquals2 = allFieldNames.Contains("state") && oleDbDataReaderQuery["state"].ToString() == "2";

                            // Each entry carries the reader ordinal as Key and the field name as
                            // Value. The ordinal is used for every typed read below, and the name
                            // chooses the case.
                            foreach (KeyValuePair<int, string> fieldToRead in fieldsToReadIndex)
                            {
                                // A field whose guarded read failed on this record is skipped
                                // entirely, so none of its rules run until the next record.
                                if (!incompatibleFieldNames.Contains(fieldToRead.Value))
                                {
                                    // Every one of the twenty names that fieldsToReadIndex can
                                    // hold has its own case here. Each case tests only the rule
                                    // types DoCheckRule enables.
                                    switch (fieldToRead.Value)
                                    {
                                        case "id":
                                            // The id field is read with GetDecimalSafe, so a
                                            // numeric zero is what counts as an empty id here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullRuleCheck))
                                            {
                                                // && binds tighter than ||, so this reads: null id,
                                                // or zero id when this is not a pre-migration check.
                                                // A null id is reported in every mode; an id of 0 is
                                                // reported only outside a pre-migration check.
                                                if (oleDbDataReaderQuery.IsDBNull(fieldToRead.Key) || oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key) == decimal.Zero && !IsPreMigrationHealthCheck)
                                                {
                                                    // stateEquals2 changes only the severity; the
                                                    // message text is the same either way.
                                                    if (stateEquals2)
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.id' value is empty but should have a value", "id", "Id", errorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.id' value is empty but should have a value", "id", "Id", errorLogged);

                                                    errorLogged = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // Same severity rule as id: records whose state text
                                            // is "2" get a warning, all others an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullRuleCheck))
                                            {
                                                // A value equal to VariantBlankDate counts as empty,
                                                // just as a null does. Any other date, however old,
                                                // passes this rule; age is handled by the date test
                                                // above.
                                                if (oleDbDataReaderQuery.IsDBNull(fieldToRead.Key) || oleDbDataReaderQuery.GetDateTime(fieldToRead.Key) == VariantBlankDate)
                                                {
                                                    if (stateEquals2)
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.datecreated' value is empty but should have a value", "id", "Id", errorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.datecreated' value is empty but should have a value", "id", "Id", errorLogged);

                                                    errorLogged = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // Same rule as datecreated, applied to datemodified: a
                                            // null or a value equal to VariantBlankDate is
                                            // reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullRuleCheck))
                                            {
                                                if (oleDbDataReaderQuery.IsDBNull(fieldToRead.Key) || oleDbDataReaderQuery.GetDateTime(fieldToRead.Key) == VariantBlankDate)
                                                {
                                                    if (stateEquals2)
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.datemodified' value is empty but should have a value", "id", "Id", errorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.datemodified' value is empty but should have a value", "id", "Id", errorLogged);

                                                    errorLogged = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // The state field's own emptiness check runs like the
                                            // others, but its severity flag depends on the field
                                            // itself.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullRuleCheck))
                                            {
                                                // A null state or a state of 0 counts as empty.
                                                // Neither has the text "2", so stateEquals2 is false
                                                // for such a record and this case reports through
                                                // the error path.
                                                if (oleDbDataReaderQuery.IsDBNull(fieldToRead.Key) || oleDbDataReaderQuery.GetInt16Safe(fieldToRead.Key) == 0)
                                                {
                                                    if (stateEquals2)
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.state' value is empty but should have a value", "id", "Id", errorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.state' value is empty but should have a value", "id", "Id", errorLogged);

                                                    errorLogged = false;
                                                }
                                            }
                                            break;
                                        case "va_source":
                                            // The code check and the empty check below are
                                            // separate rule types, so either can be turned off
                                            // alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LovCodeValidityCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    // GetStringSafe supplies the text compared below;
                                                    // ToKeyDisplayText is used only to format it for the
                                                    // message.
                                                    string foxproCommonductLovCodeCheck = oleDbDataReaderQuery.GetStringSafe(fieldToRead.Key);
                                                    // Recognised codes are exactly N, P and S, compared
                                                    // with ordinal string equality. Any other text,
                                                    // including an empty string or a lower-case letter
                                                    // as returned by GetStringSafe, produces a warning.
                                                    // The pname and sname orphan checks further down
                                                    // also rely on these P and S values.
                                                    if (foxproCommonductLovCodeCheck != "N" && foxproCommonductLovCodeCheck != "P" && foxproCommonductLovCodeCheck != "S")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Unrecognized code '{foxproCommonductLovCodeCheck.ToKeyDisplayText()}' in field 'zvtran.{fieldToRead.Value}'. Recognized codes are 'N, P, S'", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            // Because this runs independently of the code check
                                            // above, an empty va_source gets both an
                                            // unrecognised-code warning and an empty-value report
                                            // when both rules are on. A null va_source skips the
                                            // code check and gets only the empty-value report.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullRuleCheck))
                                            {
                                                if (oleDbDataReaderQuery.IsDBNull(fieldToRead.Key) || oleDbDataReaderQuery.GetStringSafe(fieldToRead.Key) == "")
                                                {
                                                    if (stateEquals2)
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.va_source' value is empty but should have a value", "id", "Id", errorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.va_source' value is empty but should have a value", "id", "Id", errorLogged);

                                                    errorLogged = false;
                                                }
                                            }
                                            break;
                                        case "va_trtype":
                                            // va_trtype has only a code check here. A null value
                                            // is skipped, and there is no empty-value rule for
                                            // this field.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LovCodeValidityCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    string foxproTransactionLovCodeCheck = oleDbDataReaderQuery.GetStringSafe(fieldToRead.Key);
                                                    // Nine recognised single-letter codes, tested in a
                                                    // different order from the alphabetical list in the
                                                    // message. Adding a code means editing both this
                                                    // condition and the message text.
                                                    if (foxproTransactionLovCodeCheck != "I" && foxproTransactionLovCodeCheck != "C" && foxproTransactionLovCodeCheck != "A" && foxproTransactionLovCodeCheck != "R" && foxproTransactionLovCodeCheck != "D" && foxproTransactionLovCodeCheck != "P" && foxproTransactionLovCodeCheck != "F" && foxproTransactionLovCodeCheck != "B" && foxproTransactionLovCodeCheck != "J")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Unrecognized code '{foxproTransactionLovCodeCheck.ToKeyDisplayText()}' in field 'zvtran.{fieldToRead.Value}'. Recognized codes are 'A, B, C, D, F, I, J, P, R'", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range 0 to 9, reported as errors. Every range test in
                                        // this switch first skips a value of exactly zero. With a
                                        // minimum of 0, only negatives can fail the lower bound:
                                        // -1 is reported, 0 is not, and 10 lies above the maximum.
                                        case "va_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    // value3 serves only the zero test and the message
                                                    // text. The comparison with the bound is done by
                                                    // FieldValueIsLess on the reader, given the ordinal
                                                    // and minValue.
                                                    decimal value3 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // default(int) is 0, converted implicitly to
                                                    // decimal.
                                                    decimal minValue = default(int);
                                                    if (value3 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        // Range messages worded "allowed" go to
                                                        // LogTableError and those worded "expected" to
                                                        // LogTableWarning. Six fields use the error form:
                                                        // va_fcdec, va_fcval, va_fccost, va_ssdfval,
                                                        // va_adjsv and va_fcvat. The other eight range
                                                        // fields use the warning form.
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value3}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            // The maximum is a separate rule type and reads the
                                            // value again on its own, so either bound can be
                                            // enabled without the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value4 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxValue = new decimal(9);
                                                    if (value4 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value4}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_setdisc bounds are -999,999,999 to 9,999,999,999,
                                        // reported as warnings. The minimum has nine digits and
                                        // the maximum ten.
                                        case "va_setdisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value5 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // This bound fits in an int; the maximum below uses
                                                    // the decimal(long) constructor because
                                                    // 9,999,999,999 exceeds int.MaxValue.
                                                    decimal minValue = new decimal(-999999999);
                                                    if (value5 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value5}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value6 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // A value such as 10,000,000,000 lies above this
                                                    // bound. Zero is never compared, whatever the
                                                    // bounds.
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (value6 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value6}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_trvalue bounds are -99,999,999,999 to
                                        // 999,999,999,999, reported as warnings. va_vatval,
                                        // va_cost, va_netmass, va_suppqty and va_ssdval use the
                                        // same pair and severity.
                                        case "va_trvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value7 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven digits below zero; a value such as
                                                    // -100,000,000,000 lies beyond it.
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (value7 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value7}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value8 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Twelve digits, one more than the minimum's
                                                    // magnitude, so the limits are not mirror images:
                                                    // 500,000,000,000 passes while -500,000,000,000 lies
                                                    // below the minimum.
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (value8 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value8}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_fcval bounds are -9,999,999,999 to 99,999,999,999,
                                        // reported as errors. va_fccost, va_ssdfval and va_fcvat
                                        // share this pair, which is one digit narrower on each
                                        // side than the va_trvalue group.
                                        case "va_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value9 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Ten digits below zero; -10,000,000,000 lies beyond
                                                    // this minimum.
                                                    decimal minValue = new decimal(-9999999999);
                                                    if (value9 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value9}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value10 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven digits; 100,000,000,000 lies above this
                                                    // maximum and would be reported as an error rather
                                                    // than a warning.
                                                    decimal maxValue = new decimal(99999999999);
                                                    if (value10 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value10}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and warning severity as va_trvalue.
                                        case "va_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value11 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Changing this bound affects only va_vatval,
                                                    // because each case declares its own minValue.
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (value11 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value11}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value12 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Same twelve-digit maximum as va_trvalue, reported
                                                    // as a warning.
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (value12 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value12}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_cost uses the va_trvalue bounds and warning severity.
                                        case "va_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value13 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Declared per case, like every other minValue in
                                                    // this switch; there is no shared table of limits.
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (value13 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value13}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value14 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // A cost of 1,000,000,000,000 lies above this bound.
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (value14 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value14}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_fccost uses the va_fcval bounds and error severity.
                                        case "va_fccost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value15 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Ten-digit minimum, as for va_fcval.
                                                    decimal minValue = new decimal(-9999999999);
                                                    if (value15 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value15}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value16 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven-digit maximum, reported as an error.
                                                    decimal maxValue = new decimal(99999999999);
                                                    if (value16 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value16}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The narrowest warning range in the method: -9,999 to
                                        // 99,999. Worked cases: 20 lies inside it, 100,000 lies
                                        // above the maximum, -10,000 lies below the minimum, and 0
                                        // is skipped.
                                        case "va_vatrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value17 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // decimal(int) constructor; -9,999 fits easily in an
                                                    // int.
                                                    decimal minValue = new decimal(-9999);
                                                    if (value17 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value17}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value18 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // The maximum is five digits while the minimum is
                                                    // four.
                                                    decimal maxValue = new decimal(99999);
                                                    if (value18 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value18}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_netmass uses the va_trvalue bounds and warning
                                        // severity.
                                        case "va_netmass":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value19 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven-digit minimum, as for va_trvalue.
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (value19 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value19}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value20 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Twelve-digit maximum, reported as a warning.
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (value20 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value20}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_suppqty uses the va_trvalue bounds and warning
                                        // severity.
                                        case "va_suppqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value21 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven-digit minimum for this field too.
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (value21 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value21}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value22 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Twelve-digit maximum, reported as a warning.
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (value22 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value22}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_ssdval uses the va_trvalue bounds and warning
                                        // severity, while its counterpart va_ssdfval below uses
                                        // the narrower error bounds.
                                        case "va_ssdval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value23 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven-digit minimum.
                                                    decimal minValue = new decimal(-99999999999);
                                                    if (value23 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value23}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value24 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Twelve-digit maximum.
                                                    decimal maxValue = new decimal(999999999999);
                                                    if (value24 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value24}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_ssdfval uses the va_fcval bounds and error severity.
                                        case "va_ssdfval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value25 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Ten-digit minimum, reported as an error.
                                                    decimal minValue = new decimal(-9999999999);
                                                    if (value25 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value25}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value26 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven-digit maximum, reported as an error.
                                                    decimal maxValue = new decimal(99999999999);
                                                    if (value26 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value26}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Three rules overlap here: the codes 0, 1 and 2 as a
                                        // warning, and the range 0 to 9 as errors. Worked cases: 1
                                        // gives nothing; 5 gives only the code warning; 12 gives
                                        // the code warning and lies above the range maximum; -1
                                        // gives the code warning and lies below the minimum. Zero
                                        // passes both the code list and the zero skip.
                                        case "va_adjsv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LovCodeValidityCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal decimalSafe2 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Comparing a decimal with int literals uses the
                                                    // implicit int-to-decimal conversion, so 1.0 equals
                                                    // 1 while 1.5 is reported as unrecognised.
                                                    if (decimalSafe2 != 0 && decimalSafe2 != 1 && decimalSafe2 != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zvtran", oleDbDataReaderQuery, "Unrecognized code '" + decimalSafe2.ToKeyDisplayText() + "' in field 'zvtran." + fieldToRead.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value27 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // default(int), so the minimum is 0, as for
                                                    // va_fcdec.
                                                    decimal minValue = default(int);
                                                    if (value27 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value27}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value28 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Single-digit maximum; any value from 3 to 9 gets
                                                    // only the code warning above.
                                                    decimal maxValue = new decimal(9);
                                                    if (value28 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value28}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // va_fcvat uses the va_fcval bounds and error severity.
                                        case "va_fcvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value29 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Ten-digit minimum, reported as an error.
                                                    decimal minValue = new decimal(-9999999999);
                                                    if (value29 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsLess(fieldToRead.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value29}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueRangeCheck))
                                            {
                                                if (!oleDbDataReaderQuery.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal value30 = oleDbDataReaderQuery.GetDecimalSafe(fieldToRead.Key);
                                                    // Eleven-digit maximum, reported as an error.
                                                    decimal maxValue = new decimal(99999999999);
                                                    if (value30 != decimal.Zero && oleDbDataReaderQuery.FieldValueIsGreater(fieldToRead.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery, $"Field 'zvtran.{fieldToRead.Value}' value '{value30}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Id", errorLogged);
                                                        errorLogged = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Reached after the last record or on cancellation; the local is then
                        // cleared and not used again.
                        oleDbDataReaderQuery.Close();
                        oleDbDataReaderQuery = null;
                    }

                    // Runs even when the reader was null, closing the timing key opened above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,Summary,Invalid values");
                }

                // The timing pair is logged whenever this rule is on, even when the check itself
                // is skipped because of cancellation, a pre-migration run or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not looked for in a pre-migration check, consistent
                        // with the id rule above, which also ignores a zero id in that mode.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (allFieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Groups by id and keeps only groups with more than one record.
                                // The reader therefore returns one row per repeated id value, not
                                // one per record: three records sharing the same id produce a
                                // single row and a single message.
                                OleDbDataReader oleDbDataReaderQuery2 = Database.GetDataReader("SELECT id, count(*) FROM zvtran GROUP BY id HAVING count(*) > 1", "zvtran", "");

                                if (oleDbDataReaderQuery2 != null)
                                {
                                    int errorCount = 0;

                                    while (oleDbDataReaderQuery2.Read())
                                    {
                                        // GetExpression("id") supplies the id text for the
                                        // message. errorCount == 0 passes true for the first row
                                        // and again after each reset.
                                        HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery2, "Duplicate values '" + oleDbDataReaderQuery2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", errorCount == 0);
                                        errorCount++;

                                        // Resets after 100,000 messages, so the 1st, 100,001st and
                                        // 200,001st rows pass true; every orphan loop below uses
                                        // the same counter pattern.
                                        if (errorCount == 100000) errorCount = 0;
                                    }

                                    oleDbDataReaderQuery2.Close();
                                    oleDbDataReaderQuery2 = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,Summary,Duplicates");
                }

                // orphaned record check
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
                {
                    // Five parent checks follow, each behind its own cancellation test, so a
                    // cancel partway through leaves the later ones unrun. Each runs only when the
                    // child column exists in zvtran and the parent's key column exists in the
                    // parent table.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // va_commod is the child key for the vcomm check; without it neither the
                        // timing pair nor the query is logged.
                        if (allFieldNames.Contains("va_commod"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,vcomm,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // Field names of the parent table. If vcomm lacks vc_commod the query
                            // is not run, but the timing pair around it is still logged.
                            string[] parentFields = Database.GetAllFieldNames("vcomm", "zvtran");

                            if (parentFields.Contains("vc_commod"))
                            {
                                // The left outer join keeps every zvtran record, and parent
                                // columns come back null where no vcomm row matches;
                                // IsNull(parent.vc_commod) keeps only those. Blank va_commod
                                // values are excluded, so an empty key is never reported as an
                                // orphan. In this SQL dialect == is exact string equality.
                                OleDbDataReader oleDbDataReaderQuery3 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zvtran child LEFT OUTER JOIN vcomm parent on child.va_commod == parent.vc_commod where IsNull(parent.vc_commod) and (child.va_commod != \"\") ", "zvtran", "");
                                {
                                    if (oleDbDataReaderQuery3 != null)
                                    {
                                        int recordCount = 0;

                                        // One message per orphaned record, so several records with
                                        // the same missing key each get their own message. Unlike
                                        // the full scan, this loop does not check for cancellation
                                        // between rows.
                                        while (oleDbDataReaderQuery3.Read())
                                        {
                                            HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery3, $"Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '{oleDbDataReaderQuery3["va_commod"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                            recordCount++;

                                            if (recordCount == 100000) recordCount = 0;
                                        }

                                        oleDbDataReaderQuery3.Close();
                                        oleDbDataReaderQuery3 = null;
                                    }
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,vcomm,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Same pattern against vcntry, matching va_country to vt_country.
                        if (allFieldNames.Contains("va_country"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,vcntry,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] parentFields = Database.GetAllFieldNames("vcntry", "zvtran");

                            if (parentFields.Contains("vt_country"))
                            {
                                // Blank va_country values are excluded, so only non-empty country
                                // codes with no vcntry row are reported.
                                OleDbDataReader oleDbDataReaderQuery4 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zvtran child LEFT OUTER JOIN vcntry parent on child.va_country == parent.vt_country where IsNull(parent.vt_country) and (child.va_country != \"\") ", "zvtran", "");
                                {
                                    if (oleDbDataReaderQuery4 != null)
                                    {
                                        int recordCount = 0;

                                        while (oleDbDataReaderQuery4.Read())
                                        {
                                            HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery4, $"Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '{oleDbDataReaderQuery4["va_country"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                            recordCount++;

                                            if (recordCount == 100000) recordCount = 0;
                                        }

                                        oleDbDataReaderQuery4.Close();
                                        oleDbDataReaderQuery4 = null;
                                    }
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,vcntry,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Same pattern against zxchg, matching va_fcurr to xc_curr.
                        if (allFieldNames.Contains("va_fcurr"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,zxchg,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] parentFields = Database.GetAllFieldNames("zxchg", "zvtran");

                            if (parentFields.Contains("xc_curr"))
                            {
                                // Blank va_fcurr values are excluded, so only non-empty codes with
                                // no zxchg row are reported.
                                OleDbDataReader oleDbDataReaderQuery5 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zvtran child LEFT OUTER JOIN zxchg parent on child.va_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.va_fcurr != \"\") ", "zvtran", "");
                                {
                                    if (oleDbDataReaderQuery5 != null)
                                    {
                                        int recordCount = 0;

                                        while (oleDbDataReaderQuery5.Read())
                                        {
                                            HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery5, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{oleDbDataReaderQuery5["va_fcurr"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                            recordCount++;

                                            if (recordCount == 100000) recordCount = 0;
                                        }

                                        oleDbDataReaderQuery5.Close();
                                        oleDbDataReaderQuery5 = null;
                                    }
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,zxchg,Orphans");
                        }
                    }
                    
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Needs both va_account and va_source, because this check applies only to
                        // records whose va_source is P.
                        if (allFieldNames.Contains("va_account") && allFieldNames.Contains("va_source"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,pname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] parentFields = Database.GetAllFieldNames("pname", "zvtran");

                            if (parentFields.Contains("pn_account"))
                            {
                                // va_source == "P" appears in both the ON and WHERE clauses. In
                                // the ON clause alone it would only stop non-P records from
                                // matching, leaving them with null parent columns that IsNull
                                // would then keep. The WHERE copy removes them, so only P records
                                // with a non-blank account and no pname row are reported. Records
                                // with source N are tested against neither pname nor sname.
                                OleDbDataReader oleDbDataReaderQuery6 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zvtran child LEFT OUTER JOIN pname parent on child.va_account == parent.pn_account and child.va_source == \"P\" where IsNull(parent.pn_account) and (child.va_account != \"\" and child.va_source != \"\") and (child.va_source == \"P\")", "zvtran", "");
                                {
                                    if (oleDbDataReaderQuery6 != null)
                                    {
                                        int recordCount = 0;

                                        while (oleDbDataReaderQuery6.Read())
                                        {
                                            // The reported key is the account and source joined by
                                            // a vertical bar, each formatted with
                                            // ToKeyDisplayText.
                                            HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery6, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{oleDbDataReaderQuery6["va_account"].ToKeyDisplayText()}|{oleDbDataReaderQuery6["va_source"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                            recordCount++;

                                            if (recordCount == 100000) recordCount = 0;
                                        }

                                        oleDbDataReaderQuery6.Close();
                                        oleDbDataReaderQuery6 = null;
                                    }
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,pname,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Mirrors the pname check for records whose va_source is S.
                        if (allFieldNames.Contains("va_account") && allFieldNames.Contains("va_source"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zvtran,sname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] parentFields = Database.GetAllFieldNames("sname", "zvtran");

                            if (parentFields.Contains("sn_account"))
                            {
                                // Same join shape as the pname query with S in place of P. A P
                                // record is never tested against sname, and an S record is never
                                // tested against pname.
                                OleDbDataReader oleDbDataReaderQuery7 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zvtran child LEFT OUTER JOIN sname parent on child.va_account == parent.sn_account and child.va_source == \"S\" where IsNull(parent.sn_account) and (child.va_account != \"\" and child.va_source != \"\") and (child.va_source == \"S\")", "zvtran", "");
                                {
                                    if (oleDbDataReaderQuery7 != null)
                                    {
                                        int recordCount = 0;

                                        while (oleDbDataReaderQuery7.Read())
                                        {
                                            // Same message shape as the pname check, naming sname
                                            // as the missing parent.
                                            HealthCheckerFeedback.LogTableError("zvtran", oleDbDataReaderQuery7, $"Referential integrity issue. No matching record can be found in 'sname' for foreign key '{oleDbDataReaderQuery7["va_account"].ToKeyDisplayText()}|{oleDbDataReaderQuery7["va_source"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                            recordCount++;

                                            if (recordCount == 100000) recordCount = 0;
                                        }

                                        oleDbDataReaderQuery7.Close();
                                        oleDbDataReaderQuery7 = null;
                                    }
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,sname,Orphans");
                        }
                    }

                    // Logged once after the five parent checks whenever the orphan rule is on,
                    // whether or not any of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvtran,Orphans");
                }
            }

            // Closes the phase opened at the top, including when zvtran was missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
