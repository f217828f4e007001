/*
 * Validates the zxchg table of a SQL Server company database and reports problem rows through
 * HealthCheckerFeedback instead of returning a result. ValidateTable_zxchg opens a feedback phase.
 * If the table exists, it builds three column lists from the table's real field names and the
 * enabled rule types, then streams every row through one SqlDataReader. On each row it tests
 * whether values can be read, looks for very old dates and blank key fields, and checks numeric
 * ranges. A second stage runs only when the Duplicates rule is on and uses GROUP BY queries to
 * find repeated currency codes and ids. Both stages check the shared ProcessCancelled flag, and
 * the phase is closed at the end whether or not the table was present.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{

    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Works as one self-contained phase: the LogPhaseStart at the top is matched by the
        /// LogPhaseEnd at the bottom. Each timed section pairs LogStartTime with LogEndTime under
        /// the same key string. Rule selection comes from DoCheckRule and
        /// IsPreMigrationHealthCheck, so the same table can be checked more or less strictly
        /// depending on how the run is configured.
        /// </summary>
        private void ValidateTable_zxchg()
        {
            // The phase is opened before the existence test, so a missing table still produces a
            // start and an end entry in the feedback, with nothing logged between them.
            HealthCheckerFeedback.LogPhaseStart("Table zxchg", "zxchg", "Exchange Rates");
            // When zxchg is absent, every check is skipped and control falls straight through to
            // LogPhaseEnd. No error is reported for the missing table in this method.
            if (Database.DoesTableExist("zxchg"))
            {
                // Column names are taken from the live table, so a check is added only for a
                // column that exists. Their array positions are also reused as reader ordinals by
                // the typed getters below. That relies on this array listing the columns in the
                // same order as the SELECT * query returns them; if the orders differed, a check
                // would read the wrong column.
                string[] tableFieldNames = Database.GetAllFieldNames("zxchg");

                // Columns whose value is read as text on each row, to bring conversion failures to
                // the surface. A column is added only when the NotEmpty rule is enabled and the
                // column exists. With the rule off, the list stays empty and no readability test
                // runs.
                List<string> checkFieldsNotEmpty = new List<string>();
                // The id column and the numeric columns (the decimals setting and the six rates)
                // are the ones tested for readability. The text and date columns are not put in
                // this list.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("id")) checkFieldsNotEmpty.Add("id");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_dec")) checkFieldsNotEmpty.Add("xc_dec");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_srate")) checkFieldsNotEmpty.Add("xc_srate");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_prate")) checkFieldsNotEmpty.Add("xc_prate");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_nrate")) checkFieldsNotEmpty.Add("xc_nrate");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_esrate")) checkFieldsNotEmpty.Add("xc_esrate");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_eprate")) checkFieldsNotEmpty.Add("xc_eprate");
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotEmpty) && tableFieldNames.Contains("xc_enrate")) checkFieldsNotEmpty.Add("xc_enrate");

                // Pairs of reader ordinal and column name for the old-date test, gated by the
                // NotBlank rule. Storing the ordinal lets the row loop use positional getters such
                // as IsDBNull and GetDateTime without resolving the name again on every row.
                List<KeyValuePair<int, string>> checkFieldsNotBlankDate = new List<KeyValuePair<int, string>>();
                if ((DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotBlank)) && tableFieldNames.Contains("datecreated")) checkFieldsNotBlankDate.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotBlank)) && tableFieldNames.Contains("datemodified")) checkFieldsNotBlankDate.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if ((DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotBlank)) && tableFieldNames.Contains("xc_dldate")) checkFieldsNotBlankDate.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_dldate"), "xc_dldate"));
                if ((DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NotBlank)) && tableFieldNames.Contains("xc_triang")) checkFieldsNotBlankDate.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_triang"), "xc_triang"));

                // Every existing column of interest goes into this list with no rule gate. The
                // switch in the row loop applies the rule test for each case. Because this list is
                // not gated, the row scan runs whenever any of these columns exists, even if every
                // field-level rule is turned off.
                List<KeyValuePair<int, string>> checkFields = new List<KeyValuePair<int, string>>();
                if (tableFieldNames.Contains("id")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("xc_curr")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_curr"), "xc_curr"));
                if (tableFieldNames.Contains("xc_desc")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_desc"), "xc_desc"));
                if (tableFieldNames.Contains("xc_dec")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_dec"), "xc_dec"));
                if (tableFieldNames.Contains("xc_srate")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_srate"), "xc_srate"));
                if (tableFieldNames.Contains("xc_prate")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_prate"), "xc_prate"));
                if (tableFieldNames.Contains("xc_nrate")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_nrate"), "xc_nrate"));
                if (tableFieldNames.Contains("xc_esrate")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_esrate"), "xc_esrate"));
                if (tableFieldNames.Contains("xc_eprate")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_eprate"), "xc_eprate"));
                if (tableFieldNames.Contains("xc_enrate")) checkFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("xc_enrate"), "xc_enrate"));

                // The scan is skipped only when all three lists are empty. xc_dldate and xc_triang
                // appear only in the date list, so a table holding only those columns still gets
                // scanned when NotBlank is enabled.
                if (checkFieldsNotEmpty.Count > 0 || (checkFieldsNotBlankDate.Count > 0) || checkFields.Count > 0)
                {
                    // Progress text for the user, kept separate from the timing entries that
                    // follow.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end times share the key DHC.Table.zxchg,Summary,Invalid
                    // values. LogEndTime sits inside this same block, so an end time is written
                    // only when a start time was.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zxchg,Summary,Invalid values");

                    // One forward-only pass over the whole table serves every per-row check, so no
                    // row is queried twice. A null reader simply skips the scan, but the end time
                    // below is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [zxchg]", "zxchg");
                    if (reader != null)
                    {
                        // count and batch drive the progress messages. readCheck starts true and
                        // is cleared after the first problem logged during the scan, and it is
                        // never set back. Only the first logging call that passes readCheck
                        // therefore receives true; the date checks pass a literal true and do not
                        // change it.
                        int count = 0;
                        bool readCheck = true;
                        int batch = 0;
                        // stringValue is shared across all rows and fields. The text read into it
                        // is never examined afterwards, because the read itself is the test.
                        string stringValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan between rows and the reader is still closed below. Findings already
                        // logged for earlier rows remain.
                        while ((!(HealthCheckerFeedback.Result.ProcessCancelled)) && reader.Read())
                        {
                            // Names of fields whose value could not be read on the current row.
                            // The list is rebuilt for each row, so a read failure on one row does
                            // not suppress the checks on the next.
                            List<string> errorFields = new List<string>();

                            // READ VALUES - CHECKING FOR STRING AND FLOAT/NUMERIC CONVERSIONS
                            foreach (string fieldName in checkFieldsNotEmpty)
                            {
                                // Reading through the indexer and calling ToString forces the
                                // provider to convert the stored value. A value the provider
                                // cannot represent throws here, before any typed check touches it.
                                try
                                {
                                    stringValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This message prefix is matched so that an overflowing
                                    // decimal gets a clearer explanation; any other
                                    // InvalidOperationException passes its own text through. Each
                                    // finding in this section names xc_curr as the identifying
                                    // column, with the caption Currency Code.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Cannot read value from 'zxchg." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "xc_curr", "Currency Code", readCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Cannot read value from 'zxchg." + fieldName + "'. Reason: " + ex.Message + ".", "xc_curr", "Currency Code", readCheck);

                                    // Recording the field makes the switch later in this row skip
                                    // it, so the typed getters do not read the unreadable value a
                                    // second time.
                                    errorFields.Add(fieldName);
                                    readCheck = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to errorFields, so the later checks on
                                    // this row still read it.
                                    HealthCheckerFeedback.LogTableError("zxchg", reader, "Cannot read value from 'zxchg." + fieldName + "'. Reason: " + ex.Message + ".", "xc_curr", "Currency Code", readCheck);
                                    readCheck = false;
                                }

                                // count rises once per field read, not once per row. With all
                                // eight NotEmpty columns present, a batch message appears every
                                // 12,500 rows (100,000 / 8). The count is not reset per row, so it
                                // carries over from row to row.
                                count++;
                                if (count == 100000)
                                {
                                    batch++;
                                    // batch is only ever incremented, so the messages read batch
                                    // 1, batch 2 and so on for the whole scan.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
                                    count = 0;
                                }
                            }

                            // CHECK DATES PRIOR TO 1899 - WARNINGS
                            foreach (KeyValuePair<int, string> field in checkFieldsNotBlankDate)
                            {
                                // Only non-null dates earlier than 1899 are examined. For example,
                                // 31/12/1898 enters this branch while 01/01/1899 does not. The
                                // value is then read a second time to classify it.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime value = reader.GetDateTime(field.Key);
                                    // Dates before 1753, the earliest year a SQL Server datetime
                                    // can hold, are logged as errors, while dates from 1753 to
                                    // 1898 are only warnings. For example, 1752 gives an error and
                                    // 1850 a warning. These calls name id / Unique ID as the
                                    // identifying column.
                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);                                    
                                }
                            }

                            // FIELD LOGGING
                            bool isPosted = (tableFieldNames.Contains("state") && reader["state"].ToString() == "2");
                            // isPosted, set just above from the state column's text being exactly
                            // 2, decides severity in the blank checks: a posted row gets a
                            // warning, any other row an error. If the table has no state column,
                            // every row counts as not posted.
                            foreach (KeyValuePair<int, string> field in checkFields)
                            {
                                // SKIP FIELDS THAT HAVE CAUSED READ VALUE ERRORS
                                if (!errorFields.Contains(field.Value))
                                {
                                    // Each case matches a column name added to checkFields; a name
                                    // with no case would pass through unchecked. Each case tests
                                    // its own rule type, so turning off Blank, NumericMin or
                                    // NumericMax disables the matching checks even though the
                                    // field stays in the list.
                                    switch (field.Value)
                                    {
                                        // BLANK ID
                                        case "id":
                                            #region id
                                            // A null id is reported whenever the Blank rule is on.
                                            // A zero id counts as empty only outside a
                                            // pre-migration check, so before migration a row with
                                            // id 0 passes.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Blank))
                                            {
                                                if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Field 'zxchg.id' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Field 'zxchg.id' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);

                                                    // Cleared after the first logged problem, as in
                                                    // every branch, so the later calls in the scan pass
                                                    // false.
                                                    readCheck = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // BLANK DATE CREATED
                                        case "datecreated":
                                            #region datecreated
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Blank))
                                            {
                                                // A date equal to VariantBlankDate counts as blank
                                                // in the same way as NULL.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Field 'zxchg.datecreated' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Field 'zxchg.datecreated' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);

                                                    readCheck = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // BLANK DATE MODIFIED
                                        case "datemodified":
                                            #region datemodified
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Blank))
                                            {
                                                // Same test as datecreated: NULL or VariantBlankDate
                                                // counts as blank, and severity follows isPosted.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Field 'zxchg.datemodified' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Field 'zxchg.datemodified' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);

                                                    readCheck = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // BLANK STATE
                                        case "state":
                                            #region state
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Blank))
                                            {
                                                // state is read through GetInt16Safe, and zero
                                                // counts as blank. A null or zero state never reads
                                                // as the text 2, so isPosted is false for such a row
                                                // and this finding is always logged as an error,
                                                // never a warning.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Field 'zxchg.state' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Field 'zxchg.state' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);

                                                    readCheck = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // BLANK CURRENCY CODE
                                        case "xc_curr":
                                            #region xc_curr
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Blank))
                                            {
                                                // NULL and an exact empty string are both treated as
                                                // a blank currency code. Severity depends on
                                                // isPosted.
                                                if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Field 'zxchg.xc_curr' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Field 'zxchg.xc_curr' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);

                                                    readCheck = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // BLANK DESCRIPTION
                                        case "xc_desc":
                                            #region xc_desc
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Blank))
                                            {
                                                // The description uses the same blank test as the
                                                // currency code: NULL or an exact empty string.
                                                if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, "Field 'zxchg.xc_desc' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, "Field 'zxchg.xc_desc' value is empty but should have a value", "xc_curr", "Currency Code", readCheck);

                                                    readCheck = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // DECIMALS
                                        case "xc_dec":
                                            #region xc_dec
                                            // xc_dec must lie from 0 to 9, and a breach is an
                                            // error, unlike the rate fields, which only warn. For
                                            // example, -1 fails the minimum and 12 fails the
                                            // maximum. Zero is skipped by the value != 0 guard,
                                            // and NULL skips both tests.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = 0;

                                                    // The message shows the value from GetDecimalSafe,
                                                    // while the comparison itself is made by
                                                    // FieldValueIsLess on the reader field.
                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, String.Format("Field 'zxchg.xc_dec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 9;

                                                    // The maximum test is independent of the minimum
                                                    // test above, so each can log its own error for the
                                                    // same row.
                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zxchg", reader, String.Format("Field 'zxchg.xc_dec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // NUMERIC 10.4 (Source)
                                        case "xc_srate":
                                            #region xc_srate
                                            // The rate fields share these bounds: values below
                                            // -9999999999 or above 99999999999 are reported as
                                            // warnings, not errors. For example, -10000000000 and
                                            // 100000000000 both warn, while 0 and NULL are never
                                            // tested.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = -9999999999;

                                                    // The value != 0 guard means zero is never compared,
                                                    // although zero lies within both bounds in any case.
                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_srate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 99999999999;

                                                    // A warning here clears readCheck just as an error
                                                    // does, so later findings pass false whatever their
                                                    // severity.
                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_srate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // NUMERIC 10.4 (Purchase)
                                        case "xc_prate":
                                            #region xc_prate
                                            // Same bounds and warning level as xc_srate, applied
                                            // to the purchase rate.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = -9999999999;

                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_prate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 99999999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_prate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // NUMERIC 10.4 (Nominal)
                                        case "xc_nrate":
                                            #region xc_nrate
                                            // Same bounds and warning level as xc_srate, applied
                                            // to the nominal rate.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = -9999999999;

                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_nrate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 99999999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_nrate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // NUMERIC 10.4 (Source)
                                        case "xc_esrate":
                                            #region xc_esrate
                                            // The three e-prefixed rates repeat the bounds and
                                            // warning level of the plain rates.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = -9999999999;

                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_esrate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 99999999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_esrate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // NUMERIC 10.4 (Purchase)
                                        case "xc_eprate":
                                            #region xc_eprate
                                            // Same bounds and warning level as the other rates,
                                            // applied to xc_eprate.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = -9999999999;

                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_eprate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 99999999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_eprate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        // NUMERIC 10.4 (Nominal)
                                        case "xc_enrate":
                                            #region xc_enrate
                                            // Same bounds and warning level as the other rates,
                                            // applied to xc_enrate.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMin))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal minValue = -9999999999;

                                                    if ((value != 0) && reader.FieldValueIsLess<Decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_enrate' value '{0}' is less than the expected minimum value '{1}' for this field", value, minValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NumericMax))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(field.Key);
                                                    Decimal maxValue = 99999999999;

                                                    if ((value != 0) && reader.FieldValueIsGreater<Decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zxchg", reader, String.Format("Field 'zxchg.xc_enrate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maxValue), "xc_curr", "Currency Code", readCheck);
                                                        readCheck = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                    }
                                }
                            }
                        }

                        // CLOSE READER
                        reader.Close();
                        // Dropping the reference after Close means the duplicate stage below opens
                        // its own readers and never reuses this one.
                        reader = null;
                    }
                    // Logged even when GetDataReader returned null, so the timer started above is
                    // always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zxchg,Summary,Invalid values");
                }

                // The duplicate checks form a separate timed section. It is gated only by the
                // Duplicates rule and runs whether or not the row scan ran.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zxchg,Summary,Duplicates");
                    // DUPLICATES
                    // DUPLICATE CURRENCY CODES
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("xc_curr"))
                    {
                        // Cancellation is tested once before each query, not inside the loops, so
                        // a duplicate listing that has started runs to its end.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database groups rows by xc_curr and returns only codes that occur
                        // more than once. Each row read here is one duplicated code, not one
                        // record: three rows sharing a code produce a single error. NULL codes
                        // form one group of their own.
                        SqlDataReader readerDuplicatesCharacterCriteria = Database.GetDataReader("SELECT [xc_curr], count(*) FROM [zxchg] GROUP BY [xc_curr] HAVING count(*) > 1", "zxchg");
                        if (readerDuplicatesCharacterCriteria != null)
                        {
                            int count = 0;
                            while (readerDuplicatesCharacterCriteria.Read())
                            {
                                // The last argument is true for the first group and whenever count
                                // has just wrapped. After 100,000 groups count returns to 0, so
                                // the 100,001st group also gets true.
                                HealthCheckerFeedback.LogTableError("zxchg", readerDuplicatesCharacterCriteria, "Duplicate values '" + readerDuplicatesCharacterCriteria.GetExpression("xc_curr") + "' found in 'xc_curr'. This should be unique.", "xc_curr", "Currency Code", (count == 0));
                                count++;
                                if (count == 100000)
                                    count = 0;
                            }
                            // Each duplicate reader is closed before the next query is issued, so
                            // at most one of them is open at a time.
                            readerDuplicatesCharacterCriteria.Close();
                            readerDuplicatesCharacterCriteria = null;
                        }
                    }
                    // DUPLICATE IDS
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        // Duplicate ids are not checked during a pre-migration run, in line with
                        // the id blank check, which also accepts zero ids before migration.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Same grouping approach as for currency codes, but on id. These findings
                        // use id / Id as the identifying column and caption.
                        SqlDataReader readerDuplicatesCharacterCriteria = Database.GetDataReader("SELECT [id], count(*) FROM [zxchg] GROUP BY [id] HAVING count(*) > 1", "zxchg");
                        if (readerDuplicatesCharacterCriteria != null)
                        {
                            int count = 0;
                            while (readerDuplicatesCharacterCriteria.Read())
                            {
                                // The first-group flag follows the same count rule as the currency
                                // code listing and wraps after 100,000 groups.
                                HealthCheckerFeedback.LogTableError("zxchg", readerDuplicatesCharacterCriteria, "Duplicate values '" + readerDuplicatesCharacterCriteria.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                count++;
                                if (count == 100000)
                                    count = 0;
                            }
                            readerDuplicatesCharacterCriteria.Close();
                            readerDuplicatesCharacterCriteria = null;
                        }
                    }
                    // Closes the duplicates timer even when cancellation skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zxchg,Summary,Duplicates");
                }
            }

            // Reached on every path, including a missing table, so the phase opened at the start
            // is always closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
