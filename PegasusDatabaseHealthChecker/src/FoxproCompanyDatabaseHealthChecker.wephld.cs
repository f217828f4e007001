/*
 * Checks the records of table wephld and reports each problem it finds through
 * HealthCheckerFeedback. From the table's actual field names it first builds three lists: fields
 * to read only to prove they can be read, date fields, and fields with per-field rules. Each list
 * is filtered by the rule types that DoCheckRule enables, except the third, where each field's own
 * case tests its rules. One reader pass over every record then applies the readability, date,
 * empty, code and range checks. Separate queries follow for repeated ids and for records whose
 * wph_prntid has no matching id in wepen, and the run stops early once cancellation is flagged.
 */
#pragma warning disable 1591

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker
    {
        #region Wephld - Private Methods

        /// <summary>
        /// The stages run in a fixed order: record pass, then duplicates, then orphans. Each stage
        /// opens its own reader and closes it before the next stage starts. The method relies on
        /// shared members of the class: Database, HealthCheckerFeedback, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate.
        /// </summary>
        private void ValidateTable_wephld()
        {
            // The phase is opened before the existence test and closed by LogPhaseEnd at the very
            // end, so a missing table still shows up as an empty phase in the feedback.
            HealthCheckerFeedback.LogPhaseStart("Table wephld", "wephld", "Emp Pen Held Contrib");

            // When the table is absent nothing is checked and no error is logged here; only the
            // phase start and end are recorded.
            if (Database.DoesTableExist("wephld"))
            {
                // Every list below is built from this array. A field the table lacks therefore
                // drops its check silently instead of failing later when the reader is indexed by
                // that name.
                string[] allFields = Database.GetAllFieldNames("wephld");

                // These fields are read through the reader's string indexer only to catch values
                // the provider cannot read, such as a decimal too large for its column. Each entry
                // needs both the RequiredValue rule and the field's presence in the table.
                List<string> requiredValuesFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("id"))
                    requiredValuesFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("wph_eepen"))
                    requiredValuesFields.Add("wph_eepen");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("wph_erpen"))
                    requiredValuesFields.Add("wph_erpen");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("wph_penbl"))
                    requiredValuesFields.Add("wph_penbl");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("wph_lprel"))
                    requiredValuesFields.Add("wph_lprel");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("wph_tprel"))
                    requiredValuesFields.Add("wph_tprel");
                // wph_prntid is read here only to test that it is readable. It has no entry in
                // clarionFields, so its sole other check is the orphan query against wepen.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue) && allFields.Contains("wph_prntid"))
                    requiredValuesFields.Add("wph_prntid");

                // Keys are column ordinals in the record reader, not indexes into allFields. The
                // query puts recno first, so index + 1 skips over it: if datecreated sits at index
                // 1 of allFields, it is read from ordinal 2. This depends on SELECT * returning
                // columns in the order GetAllFieldNames lists them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date field is listed only when the BadDates rule is enabled and the column
                // exists.
                if (DoCheckRule(HealthCheckerRuleTypes.BadDates) && allFields.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDates) && allFields.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDates) && allFields.Contains("wph_epstdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_epstdt") + 1, "wph_epstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDates) && allFields.Contains("wph_ependt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_ependt") + 1, "wph_ependt"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDates) && allFields.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.BadDates) && allFields.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Unlike the two lists above, these entries are not gated by any rule. Each case
                // in the switch below tests its own rule flags, so a field can sit in this list
                // with none of its checks enabled.
                List<KeyValuePair<int, string>> clarionFields = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("wph_ref"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_ref") + 1, "wph_ref"));
                if (allFields.Contains("wph_payfrq"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_payfrq") + 1, "wph_payfrq"));
                if (allFields.Contains("wph_eepen"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_eepen") + 1, "wph_eepen"));
                if (allFields.Contains("wph_erpen"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_erpen") + 1, "wph_erpen"));
                if (allFields.Contains("wph_penbl"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_penbl") + 1, "wph_penbl"));
                if (allFields.Contains("wph_lprel"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_lprel") + 1, "wph_lprel"));
                if (allFields.Contains("wph_tprel"))
                    clarionFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wph_tprel") + 1, "wph_tprel"));

                // Only read records if one or more checks are required
                if (requiredValuesFields.Count > 0 || dateFields.Count > 0 || clarionFields.Count > 0)
                {
                    // clarionFields ignores the rule settings, so this pass runs whenever any of
                    // its fields exist, even if every rule is disabled.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end marks share the same key. The end mark is logged even when
                    // the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wephld,Summary,Invalid values");

                    // RecNo() supplies the physical record number as column 0. The +1 offsets
                    // stored in dateFields and clarionFields rely on it being first.
                    OleDbDataReader drwephld = Database.GetDataReader("SELECT RecNo() as recno, * FROM wephld", "wephld");
                    // A null reader skips the whole record pass without logging anything further.
                    // The duplicate and orphan stages still run afterwards.
                    if (drwephld != null)
                    {
                        // batchCounter and batchNumber exist only to pace the progress messages
                        // written during the pass.
                        int batchCounter = 0;
                        bool firstFailureOnLine = true;
                        int batchNumber = 0;
                        string checkValue = string.Empty;

                        // Cancellation is tested before each record, so a cancel stops the pass
                        // between records. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && drwephld.Read())
                        {
                            // Check Required Fields
                            List<string> nonFixableFields = new List<string>();
                            // For these fields only the act of reading matters. A value that reads
                            // without throwing is accepted whatever it holds, including an empty
                            // one.
                            foreach (string field in requiredValuesFields)
                            {
                                try
                                {
                                    // The indexer read is the step that can throw; ToString then
                                    // turns whatever was read into text.
                                    checkValue = drwephld[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion failure is recognised by
                                    // the start of its message and reported with a plainer
                                    // explanation. Any other InvalidOperationException is reported
                                    // with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Cannot read value from 'wephld." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstFailureOnLine);
                                    else
                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Cannot read value from 'wephld." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFailureOnLine);

                                    // Adding the field here makes the switch below skip it for the
                                    // rest of this record, so the same unreadable value is not
                                    // read again through a typed getter.
                                    nonFixableFields.Add(field);
                                    firstFailureOnLine = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged the same way but do not add
                                    // the field to nonFixableFields. The switch below still reads
                                    // that field for this record.
                                    HealthCheckerFeedback.LogTableError("wephld", drwephld, "Cannot read value from 'wephld." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFailureOnLine);
                                    firstFailureOnLine = false;
                                }

                                // Feedback
                                batchCounter++;
                                // The counter advances once per required-field read, not once per
                                // record. With all seven required fields present, the first batch
                                // message appears during record 14286, because 14286 × 7 = 100002.
                                if (batchCounter == 100000)
                                {
                                    // batchNumber only ever grows, so the messages count completed
                                    // blocks of 100000 reads, starting from batch 1.
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCounter = 0;
                                }
                            }

                            // Check Date Fields
                            foreach (KeyValuePair<int, string> kvp in dateFields)
                            {
                                // Only non-null dates with a year before 1899 go further. The
                                // value is read once for this test and again below for the
                                // message.
                                if (!drwephld.IsDBNull(kvp.Key) && drwephld.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime dateFieldValue = drwephld.GetDateTime(kvp.Key);
                                    // Years before 1753 are logged as errors, and years 1753 to
                                    // 1898 as warnings. For example, 15/06/1700 gives an error,
                                    // 01/01/1850 a warning and 31/12/1899 nothing. These calls
                                    // pass true as the last argument and leave firstFailureOnLine
                                    // unchanged.
                                    if (dateFieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Invalid date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Suspect date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check Clarion Fields
                            bool treatErrorsAsWarnings = (allFields.Contains("state") && ((drwephld["state"]).ToString() == "2"));
                            // treatErrorsAsWarnings is true only when a state column exists and
                            // this record's state reads as the text "2". It downgrades only the
                            // empty-value findings to warnings; the range errors on wph_lprel and
                            // wph_tprel stay errors.
                            foreach (KeyValuePair<int, string> kvp in clarionFields)
                            {
                                // A field whose read threw InvalidOperationException above is
                                // skipped entirely here for this record.
                                if (!nonFixableFields.Contains(kvp.Value))
                                {
                                    // Cases match on the field name. Each case tests its own rule
                                    // flags, so an entry whose rules are all disabled produces
                                    // nothing.
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // A null id always counts as empty. Zero counts as
                                                // empty only outside a pre-migration check, so id 0
                                                // is logged in a normal run but passes in a
                                                // pre-migration run.
                                                if (drwephld.IsDBNull(kvp.Key) || (drwephld.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (treatErrorsAsWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Field 'wephld.id' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Field 'wephld.id' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    firstFailureOnLine = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // datecreated counts as empty when null or equal to
                                                // VariantBlankDate. Any other value passes here,
                                                // however old; very old dates are left to the date
                                                // checks above.
                                                if (drwephld.IsDBNull(kvp.Key) || drwephld.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (treatErrorsAsWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Field 'wephld.datecreated' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Field 'wephld.datecreated' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    firstFailureOnLine = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // datemodified follows the same empty rule as
                                                // datecreated: null or VariantBlankDate.
                                                if (drwephld.IsDBNull(kvp.Key) || drwephld.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (treatErrorsAsWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Field 'wephld.datemodified' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Field 'wephld.datemodified' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    firstFailureOnLine = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // A state of 0 counts as empty. Only a state that
                                                // reads as "2" sets treatErrorsAsWarnings, and null
                                                // or 0 never does, so an empty state is always
                                                // logged at error level.
                                                if (drwephld.IsDBNull(kvp.Key) || drwephld.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (treatErrorsAsWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Field 'wephld.state' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Field 'wephld.state' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    firstFailureOnLine = false;
                                                }
                                            }
                                            break;
                                        case "wph_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck))
                                            {
                                                // Empty means null or a string equal to "" exactly
                                                // as GetStringSafe returns it.
                                                if (drwephld.IsDBNull(kvp.Key) || drwephld.GetStringSafe(kvp.Key) == "")
                                                {
                                                    if (treatErrorsAsWarnings)
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Field 'wephld.wph_ref' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Field 'wephld.wph_ref' value is empty but should have a value", "id", "Unique ID", firstFailureOnLine);
                                                    firstFailureOnLine = false;
                                                }
                                            }
                                            break;
                                        case "wph_payfrq":
                                            // wph_payfrq is tested under CodeCheck, not
                                            // EmptyCheck, and a null value is skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    string value = drwephld.GetStringSafe(kvp.Key);
                                                    // The comparison is case-sensitive, so "m" is
                                                    // reported as unrecognised while "M" passes.
                                                    if (value != "2" && value != "4" && value != "M" && value != "W")
                                                    {
                                                        // Code findings are warnings whatever the record's
                                                        // state.
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wephld." + kvp.Value + "'. Recognized codes are '2, 4, M, W'", "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wph_eepen":
                                            // The three amount fields share the bounds -999999999
                                            // and 9999999999, and zero never triggers either
                                            // bound. For example, -1000000000 warns below the
                                            // minimum, 10000000000 warns above the maximum, and
                                            // 5000 passes both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal minimumValue = (decimal) -999999999.0;
                                                    // The comparison runs through FieldValueIsLess on
                                                    // the column itself. value is used only for the zero
                                                    // test and the message text.
                                                    if (value != 0 && drwephld.FieldValueIsLess<decimal>(kvp.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, string.Format("Field 'wephld.wph_eepen' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            // Minimum and maximum are separate rule flags, so
                                            // either can be enabled alone. The field is read again
                                            // for each check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal maximumValue = (decimal) 9999999999.0;
                                                    if (value != 0 && drwephld.FieldValueIsGreater<decimal>(kvp.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, string.Format("Field 'wephld.wph_eepen' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wph_erpen uses the same bounds, zero exemption and
                                        // warning level as wph_eepen.
                                        case "wph_erpen":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal minimumValue = (decimal) -999999999.0;
                                                    if (value != 0 && drwephld.FieldValueIsLess<decimal>(kvp.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, string.Format("Field 'wephld.wph_erpen' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal maximumValue = (decimal) 9999999999.0;
                                                    if (value != 0 && drwephld.FieldValueIsGreater<decimal>(kvp.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, string.Format("Field 'wephld.wph_erpen' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wph_penbl uses the same bounds, zero exemption and
                                        // warning level as wph_eepen.
                                        case "wph_penbl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal minimumValue = (decimal) -999999999.0;
                                                    if (value != 0 && drwephld.FieldValueIsLess<decimal>(kvp.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, string.Format("Field 'wephld.wph_penbl' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal maximumValue = (decimal) 9999999999.0;
                                                    if (value != 0 && drwephld.FieldValueIsGreater<decimal>(kvp.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, string.Format("Field 'wephld.wph_penbl' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wph_lprel":
                                            // wph_lprel gets a code check for 0, 1 and 2 as a
                                            // warning, then a 0 to 9 range check as errors. For
                                            // example, 5 warns as unrecognised but is in range; 12
                                            // warns and also errors above the maximum; -1 warns
                                            // and errors below the minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    if (value != 0 && value != 1 && value != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wephld." + kvp.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal minimumValue = (decimal) 0;
                                                    // With zero excluded and a minimum of 0, only a
                                                    // negative value can trip this. Unlike the amount
                                                    // checks, a breach here is logged as an error.
                                                    if (value != 0 && drwephld.FieldValueIsLess<decimal>(kvp.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, string.Format("Field 'wephld.wph_lprel' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal maximumValue = (decimal) 9;
                                                    // 9 passes and 10 fails. A fractional value such as
                                                    // 9.5 also fails here, and it is already flagged by
                                                    // the code check above.
                                                    if (value != 0 && drwephld.FieldValueIsGreater<decimal>(kvp.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, string.Format("Field 'wephld.wph_lprel' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wph_tprel":
                                            // wph_tprel repeats the wph_lprel rules exactly: code
                                            // check for 0, 1 and 2, then range 0 to 9 as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    if (value != 0 && value != 1 && value != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wephld", drwephld, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wephld." + kvp.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal minimumValue = (decimal) 0;
                                                    if (value != 0 && drwephld.FieldValueIsLess<decimal>(kvp.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, string.Format("Field 'wephld.wph_tprel' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValuesCheck))
                                            {
                                                if (!drwephld.IsDBNull(kvp.Key))
                                                {
                                                    decimal value = drwephld.GetDecimalSafe(kvp.Key);
                                                    decimal maximumValue = (decimal) 9;
                                                    if (value != 0 && drwephld.FieldValueIsGreater<decimal>(kvp.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, string.Format("Field 'wephld.wph_tprel' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", firstFailureOnLine);
                                                        firstFailureOnLine = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Every name currently added to clarionFields has its own
                                        // case, so default is reached only if the list gains a
                                        // name without one.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether it finished or was
                        // cancelled. This happens before the duplicate and orphan stages open
                        // their own readers on wephld.
                        drwephld.Close();
                        drwephld = null;
                    }

                    // This end mark closes the timing started before the reader was opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wephld,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Timing starts even if the run is cancelled or is a pre-migration check, so
                    // the stage is recorded with nothing done.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wephld,Summary,Duplicates");
                    // Duplicate ids are not checked in pre-migration runs, just as a zero id is
                    // not treated as empty in those runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row per id that occurs more than once. Three
                            // records with id 42 produce one row and one error, not three.
                            OleDbDataReader drwephld = Database.GetDataReader("SELECT id, count(*) FROM wephld GROUP BY id HAVING count(*) > 1", "wephld");
                            if (drwephld != null)
                            {
                                int batchCounter = 0;
                                // There is no cancellation test inside this loop, so once the
                                // query returns, every duplicate row is logged.
                                while (drwephld.Read())
                                {
                                    // The last argument is true for the first row, and again each
                                    // time the counter wraps to 0 below. That is rows 1, 100001,
                                    // 200001 and so on.
                                    HealthCheckerFeedback.LogTableError("wephld", drwephld, "Duplicate values '" + drwephld.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                drwephld.Close();
                                drwephld = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wephld,Summary,Duplicates");
                }

                // Check for orphans after the main read is complete (to stop excess locking on the main file)
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Orphans are checked only when the child key column exists here and the
                        // parent table's field list contains id.
                        if (allFields.Contains("wph_prntid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wephld,wepen,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // This reads the field names of wepen. If wepen has no id, the orphan
                            // query is skipped but this stage's timing is still logged.
                            string[] detailFields = Database.GetAllFieldNames("wepen", "wephld");
                            if (detailFields.Contains("id"))
                            {
                                // The left outer join keeps every child record, and a child
                                // without a parent gets a null parent.id. A wph_prntid of 0 is
                                // excluded, so zero means no parent rather than an orphan. For
                                // example, wph_prntid 17 with no wepen id 17 is reported, while
                                // wph_prntid 0 is not.
                                OleDbDataReader drwephld = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wephld child LEFT OUTER JOIN wepen parent on child.wph_prntid == parent.id where IsNull(parent.id) and (child.wph_prntid != 0) ", "wephld");
                                if (drwephld != null)
                                {
                                    int batchCounter = 0;
                                    while (drwephld.Read())
                                    {
                                        // One error is logged per orphaned child record, showing
                                        // its foreign key through ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError("wephld", drwephld, "Referential integrity issue. No matching record can be found in 'wepen' for foreign key '" + drwephld["wph_prntid"].ToKeyDisplayText() + "'", "id", "Unique ID", batchCounter == 0);
                                        batchCounter++;
                                        if (batchCounter == 100000)
                                            batchCounter = 0;
                                    }
                                    drwephld.Close();
                                    drwephld = null;
                                }
                            }
                            // This end mark pairs with the Orphans timing started for wepen, and
                            // it is reached only when wph_prntid exists.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.wephld,wepen,Orphans");
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wephld,Orphans");
                }
            }
            // The phase opened at the top is closed here whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }



        #endregion
    }
}
