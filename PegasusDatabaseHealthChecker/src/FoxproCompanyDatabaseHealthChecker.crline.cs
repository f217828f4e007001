/*
 * Scans the crline table of a FoxPro company database through OLE DB and reports bad data to
 * HealthCheckerFeedback. The work runs in up to three passes, each gated by DoCheckRule. The first
 * reads every record to check that numeric values can be read, to flag very old dates, to test
 * required values and to test numeric ranges. The second runs grouped queries that find duplicate
 * keys, and the third runs outer-join queries that find crline rows whose foreign keys have no
 * parent row. Each test first checks that the columns it needs exist, so a table without a column
 * skips that test instead of running a failing query. Each reader is closed before the next pass
 * opens its own.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using HealthCheckerRuleTypes = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// LogPhaseStart and LogPhaseEnd bracket every path through this method, including the one
        /// where the table does not exist, so each phase start always gets a matching end.
        /// </summary>
        private void ValidateTable_crline()
        {
            HealthCheckerFeedback.LogPhaseStart("Table crline", "crline", "R.T.V. Lines");
            // When crline is absent, nothing is checked and control drops straight to LogPhaseEnd;
            // no error is logged here for the missing table.
            if (Database.DoesTableExist("crline"))
            {
                // Should hold all field defintions
                string[] fieldNames = Database.GetAllFieldNames("crline", "");

                // Numeric fields can be NULL
                var numericFields = new List<string>();
                // A numeric field is added only when the AllowNullForNumericFields rule is active
                // and the column exists; with the rule off this list stays empty and the
                // readability check in the record loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("ri_line")) numericFields.Add("ri_line");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("ri_cgline")) numericFields.Add("ri_cgline");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("ri_weight")) numericFields.Add("ri_weight");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("ri_qtyret")) numericFields.Add("ri_qtyret");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("ri_cost")) numericFields.Add("ri_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.AllowNullForNumericFields) && fieldNames.Contains("ri_value")) numericFields.Add("ri_value");

                // Date fields can be NULL
                var dateFields = new List<KeyValuePair<int, string>>();
                // The key stored with each date field is its ordinal in the reader opened below.
                // That query selects RecNo() as its first column, so a field at index 3 of
                // fieldNames is read at ordinal 4. This lines up only if GetAllFieldNames lists
                // the columns in the same order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.AllowBlankForDateFields) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.AllowBlankForDateFields) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.AllowBlankForDateFields) && fieldNames.Contains("ri_retdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_retdate") + 1, "ri_retdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.AllowBlankForDateFields) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.AllowBlankForDateFields) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Primary fields that should have a value
                var primaryFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list does not depend on any rule; the
                // DataRequired, LessThanMinimumData and MoreThanMaximumData rules are tested per
                // field inside the switch below. The keys use the same +1 offset for the leading
                // recno column.
                if (fieldNames.Contains("id")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // An empty state is reported as a missing value; the same column is also read
                // separately in the loop to decide whether a record counts as unapproved.
                if (fieldNames.Contains("state")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("ri_line")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_line") + 1, "ri_line"));
                if (fieldNames.Contains("ri_cgline")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_cgline") + 1, "ri_cgline"));
                if (fieldNames.Contains("ri_weight")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_weight") + 1, "ri_weight"));
                if (fieldNames.Contains("ri_qtyret")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_qtyret") + 1, "ri_qtyret"));
                if (fieldNames.Contains("ri_cost")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_cost") + 1, "ri_cost"));
                if (fieldNames.Contains("ri_value")) primaryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ri_value") + 1, "ri_value"));

                // The record scan runs only when at least one list has something to check; with
                // all three empty, no reader is opened and no Invalid values timing entry is
                // written.
                if (numericFields.Count > 0 || dateFields.Count > 0 || primaryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same timing key is passed to LogEndTime after the scan, and that call is
                    // reached even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crline,Summary,Invalid values");
                    // The whole table is read in one pass with every column. recno is column 0,
                    // which is why every ordinal key built above is shifted by one.
                    var dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM crline", "crline", "");
                    // A null reader skips the scan without logging anything; only the timing
                    // entries are still written.
                    if (dr != null)
                    {
                        // Counts field reads, not records, toward the next progress message.
                        var recCountValues = 0;
                        // Starts true and is passed to the first logging call made by the
                        // numeric-read, required-value and range checks. After any of those calls
                        // it becomes false for the rest of the table, across all later records.
                        // The date checks pass a literal true instead.
                        bool doThrowError = true;
                        // Number of completed 100000-read batches; used only in progress messages.
                        int checkValuesBatchNumber = 0;
                        // Receives the text of the last numeric value read. The read is what
                        // raises an exception when the provider cannot produce a value; the text
                        // itself is never checked.
                        string activeValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancelled run stops
                        // between records and still reaches the Close and LogEndTime calls below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Created fresh for each record. It lists the numeric fields whose
                            // value could not be read in this record, so the primary-field checks
                            // skip them instead of reading the same bad value again.
                            var invalidValuesLogged = new List<string>();

                            // Check numeric fields
                            foreach (var fieldName in numericFields)
                            {
                                // Each numeric column is read through the indexer and turned into
                                // text only to see whether the provider can produce a value.
                                try
                                {
                                    activeValue = dr[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // An InvalidOperationException whose message starts with this
                                    // provider text gets a message saying the value is likely too
                                    // large for the field. Any other InvalidOperationException
                                    // reports its own message. Because the match is on message
                                    // text, a differently worded provider message falls to the
                                    // second branch.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("crline", dr, "Cannot read value from 'crline." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                    else
                                        HealthCheckerFeedback.LogTableError("crline", dr, "Cannot read value from 'crline." + fieldName + "'. Reason: " + ex.Message + ".", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                    // Only this catch records the field, so the switch below will
                                    // not test the required or range rules for this field in this
                                    // record.
                                    invalidValuesLogged.Add(fieldName);
                                    doThrowError = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Any other exception is logged with its own message, but the
                                    // field is not added to invalidValuesLogged, so the primary
                                    // checks below still run on it.
                                    HealthCheckerFeedback.LogTableError("crline", dr, "Cannot read value from 'crline." + fieldName + "'. Reason: " + ex.Message + ".", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                    doThrowError = false;
                                }
                                // The counter advances once per numeric field read, not once per
                                // record. With all seven numeric fields present, the 100000th read
                                // happens during record 14286 (100000 / 7 is about 14285.7), and
                                // the batch 1 message appears then.
                                recCountValues++;
                                // On reaching 100000 the counter resets to zero and the batch
                                // number goes up, so messages read batch 1, batch 2 and so on.
                                if (recCountValues == 100000)
                                {
                                    checkValuesBatchNumber++;
                                    // These progress messages are the only feedback from a long
                                    // scan that finds no bad values.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", checkValuesBatchNumber));
                                    recCountValues = 0;
                                }
                            }

                            // Check date fields
                            foreach (var dateField in dateFields)
                            {
                                // IsDBNull is checked first, and because && short-circuits,
                                // GetDateTime is never called on a null column. Only years before
                                // 1899 go further. For example, 1850 becomes a suspect-date
                                // warning, 1700 becomes an error, and any date in 1899 or later
                                // passes silently.
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    var dateValue = dr.GetDateTime(dateField.Key);
                                    // The 1753 cut-off splits errors from warnings, so years 1753
                                    // through 1898 are only warnings. These calls always pass
                                    // true, not doThrowError, and do not change it.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("crline", dr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("crline", dr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // If the current record is unapproved, log the primary fields as warnings, not errors
                            bool isUnapprovedRecord = fieldNames.Contains("state") && dr["state"].ToString() == "2";

                            // Check primary fields
                            foreach (var primaryField in primaryFields)
                            {
                                // A field whose read failed with InvalidOperationException earlier
                                // in this record is skipped, so one bad value is not reported
                                // twice.
                                if (!invalidValuesLogged.Contains(primaryField.Value))
                                {
                                    // Each case reads its field by the ordinal stored in the key,
                                    // and each rule is re-tested through DoCheckRule for every
                                    // record.
                                    switch (primaryField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataRequired))
                                            {
                                                // By operator precedence this is IsDBNull(...) ||
                                                // (value == 0 && !IsPreMigrationHealthCheck). A null
                                                // id is always reported, while an id of 0 is
                                                // reported only outside a pre-migration check. For
                                                // example, id 0 passes in a pre-migration run and is
                                                // logged in any other run.
                                                if (dr.IsDBNull(primaryField.Key) || dr.GetDecimalSafe(primaryField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Records whose state is 2 get a warning instead of
                                                    // an error. When crline has no state column, no
                                                    // record is treated as unapproved, so every empty
                                                    // required field is an error.
                                                    if (isUnapprovedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", dr, "Field 'crline.id' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", dr, "Field 'crline.id' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    // Set after either the warning or the error, so the
                                                    // first logged issue of any kind uses up the true
                                                    // value.
                                                    doThrowError = false; 
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataRequired))
                                            {
                                                // A non-null date equal to VariantBlankDate counts
                                                // as empty just like a null one. Unlike the id
                                                // check, this test does not depend on
                                                // IsPreMigrationHealthCheck.
                                                if (dr.IsDBNull(primaryField.Key) || dr.GetDateTime(primaryField.Key) == VariantBlankDate)
                                                {
                                                    if (isUnapprovedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", dr, "Field 'crline.datecreated' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", dr, "Field 'crline.datecreated' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    doThrowError = false; 
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataRequired))
                                            {
                                                // Uses the same emptiness test as datecreated: null
                                                // or VariantBlankDate, with unapproved records
                                                // downgraded to a warning.
                                                if (dr.IsDBNull(primaryField.Key) || dr.GetDateTime(primaryField.Key) == VariantBlankDate)
                                                {
                                                    if (isUnapprovedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", dr, "Field 'crline.datemodified' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", dr, "Field 'crline.datemodified' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    doThrowError = false; 
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataRequired))
                                            {
                                                // A state that is null or reads as 0 through
                                                // GetInt16Safe is treated as empty.
                                                if (dr.IsDBNull(primaryField.Key) || dr.GetInt16Safe(primaryField.Key) == 0)
                                                {
                                                    if (isUnapprovedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("crline", dr, "Field 'crline.state' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("crline", dr, "Field 'crline.state' value is empty but should have a value", "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                    doThrowError = false; 
                                                }
                                            }
                                            break;

                                        case "ri_line":
                                            // Range checks apply only to non-null, non-zero
                                            // values, so a zero is never reported as out of range.
                                            // The decimal from GetDecimalSafe is used for the zero
                                            // test and for the message, while the comparison
                                            // itself is made by FieldValueIsLess.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var minValue = new decimal(-999999);
                                                    // Example: an ri_line of -1000000 is below -999999
                                                    // and is logged as an error; -999999 itself is not
                                                    // below the minimum and passes.
                                                    if (valueAsNumber != 0 && dr.FieldValueIsLess(primaryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_line' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            // The maximum check reads the value again on its own,
                                            // so it still runs when the minimum rule is turned
                                            // off.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var maxValue = new decimal(9999999);
                                                    // Example: 10000000 exceeds 9999999 and is logged,
                                                    // while 9999999 passes. The range allows one more
                                                    // digit on the positive side than on the negative.
                                                    if (valueAsNumber != 0 && dr.FieldValueIsGreater(primaryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_line' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            break;

                                        case "ri_cgline":
                                            // Uses the same bounds as ri_line, -999999 to 9999999,
                                            // and the same skipping of null and zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var minValue = new decimal(-999999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsLess(primaryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_cgline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var maxValue = new decimal(9999999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsGreater(primaryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_cgline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            break;

                                        case "ri_weight":
                                            // ri_weight is the only field here whose range
                                            // breaches are logged as warnings rather than errors.
                                            // Its bounds are -99999 to 999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var minValue = new decimal(-99999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsLess(primaryField.Key, minValue))
                                                    {
                                                        // These warnings still use up doThrowError, just as
                                                        // the errors do.
                                                        HealthCheckerFeedback.LogTableWarning("crline", dr, string.Format("Field 'crline.ri_weight' value '{0}' is less than the expected minimum value '-99999' for this field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var maxValue = new decimal(999999);
                                                    // Example: a weight of 1000000 is one above 999999
                                                    // and produces a warning, not an error.
                                                    if (valueAsNumber != 0 && dr.FieldValueIsGreater(primaryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("crline", dr, string.Format("Field 'crline.ri_weight' value '{0}' is greater than the expected maximum value '999999' for this field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            break;

                                        case "ri_qtyret":
                                            // ri_qtyret allows -99999999 to 999999999; as in the
                                            // other cases, a null or zero quantity is not checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var minValue = new decimal(-99999999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsLess(primaryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_qtyret' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var maxValue = new decimal(999999999);
                                                    // Example: a returned quantity of 1000000000 exceeds
                                                    // 999999999 and is logged as an error.
                                                    if (valueAsNumber != 0 && dr.FieldValueIsGreater(primaryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_qtyret' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            break;

                                        case "ri_cost":
                                            // ri_cost has the widest bounds here, -99999999999 to
                                            // 999999999999, which it shares with ri_value. These
                                            // literals are beyond the int range, so the
                                            // decimal(long) constructor is used.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var minValue = new decimal(-99999999999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsLess(primaryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_cost' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var maxValue = new decimal(999999999999);
                                                    // Example: a cost of 1000000000000 is one above the
                                                    // maximum and is logged as an error.
                                                    if (valueAsNumber != 0 && dr.FieldValueIsGreater(primaryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_cost' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            break;

                                        case "ri_value":
                                            // ri_value has the same bounds, severity and zero
                                            // handling as ri_cost.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var minValue = new decimal(-99999999999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsLess(primaryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_value' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumData))
                                            {
                                                if (!dr.IsDBNull(primaryField.Key))
                                                {
                                                    var valueAsNumber = dr.GetDecimalSafe(primaryField.Key);
                                                    var maxValue = new decimal(999999999999);
                                                    if (valueAsNumber != 0 && dr.FieldValueIsGreater(primaryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("crline", dr, string.Format("Field 'crline.ri_value' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", valueAsNumber), "ri_rhref|ri_line", "RTV Reference|Line Number", doThrowError);
                                                        doThrowError = false; 
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing here frees the reader before the duplicate and orphan passes
                        // open their own. It runs whether the loop ended at the last record or
                        // because of cancellation.
                        dr.Close();
                        dr = null;
                    }
                    // Reached whether or not the reader was null, so the start and end timing
                    // entries stay paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crline,Summary,Invalid values");
                }

                // Check for duplicates. There should be no duplicates based on the unique index
                if (DoCheckRule(HealthCheckerRuleTypes.MustBeUnique))
                {
                    // Duplicate timing is written whenever the MustBeUnique rule is active, even
                    // if both queries below are skipped for missing columns or cancellation.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crline,Summary,Duplicates");
                    // The composite-key check needs both ri_rhref and ri_line; if either column is
                    // missing, the query is not run, because it would name an unknown field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ri_rhref") && fieldNames.Contains("ri_line"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Only groups that occur more than once come back, one row per duplicated
                        // key pair. The number of rows is therefore the number of distinct
                        // duplicated keys, not the number of duplicate records.
                        var dr = Database.GetDataReader("SELECT ri_rhref, ri_line, count(*) FROM crline GROUP BY ri_rhref, ri_line HAVING count(*) > 1", "crline", "");
                        if (dr != null)
                        {
                            var recCount = 0;
                            // This loop does not test ProcessCancelled; once it has started, it
                            // reads every duplicate group.
                            while (dr.Read())
                            {
                                // recCount == 0 is true for the first row and again after every
                                // 100000 rows, because the counter resets. Rows 1, 100001 and
                                // 200001 pass true and all others pass false.
                                HealthCheckerFeedback.LogTableError("crline", dr, "Duplicate values '" + dr.GetExpression("ri_rhref|ri_line") + "' found in 'ri_rhref|ri_line'. This should be unique.", "ri_rhref|ri_line", "RTV Reference|Line Number", recCount == 0);
                                recCount++;
                                if (recCount == 100000) recCount = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    // Like the zero-id test in the record loop, this check is turned off by
                    // IsPreMigrationHealthCheck. It also needs the id column to exist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        var dr = Database.GetDataReader("SELECT id, count(*) FROM crline GROUP BY id HAVING count(*) > 1", "crline", "");
                        if (dr != null)
                        {
                            var recCount = 0;
                            while (dr.Read())
                            {
                                // This report locates rows by id alone, while the other crline
                                // messages use the ri_rhref and ri_line pair.
                                HealthCheckerFeedback.LogTableError("crline", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recCount == 0);
                                recCount++;
                                if (recCount == 100000) recCount = 0;
                            }
                            // Closed before the orphan passes start, as with the composite-key
                            // reader above.
                            dr.Close();
                            dr = null;
                        }
                    }
                    // Pairs with the LogStartTime at the top of this block on every path through
                    // it.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crline,Summary,Duplicates");
                }

                // Check for orphaned records (if tables & required fields are present)
                if (DoCheckRule(HealthCheckerRuleTypes.ForeignKeyFieldRequiresIntegrityCheck))
                {
                    // Each orphan test runs only when the crline foreign-key column exists, and
                    // its query runs only when the parent table also has the matching key column.
                    // Otherwise the test writes timing entries but runs no query.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ri_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The field list of pname is fetched so that pn_account is known to exist
                        // before the join names it.
                        var childTableFieldNames = Database.GetAllFieldNames("pname", "crline");
                        if (childTableFieldNames.Contains("pn_account"))
                        {
                            // The LEFT OUTER JOIN keeps every crline row; a row with no pname
                            // match has a null pn_account, which IsNull selects. A blank
                            // ri_account is excluded, so an empty foreign key is not treated as an
                            // orphan. The join uses FoxPro's == comparison.
                            var dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crline child LEFT OUTER JOIN pname parent on child.ri_account == parent.pn_account where IsNull(parent.pn_account) and (child.ri_account != \"\") ", "crline", "");
                            if (dr != null)
                            {
                                var recCount = 0;
                                while (dr.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched key for the message.
                                    // As in the duplicate passes, only the first row of each
                                    // 100000 passes true as the last argument.
                                    HealthCheckerFeedback.LogTableError("crline", dr, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + dr["ri_account"].ToKeyDisplayText() + "'", "ri_rhref|ri_line", "RTV Reference|Line Number", recCount == 0);
                                    recCount++;
                                    if (recCount == 100000) recCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,pname,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ri_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var childTableFieldNames = Database.GetAllFieldNames("cname", "crline");
                        if (childTableFieldNames.Contains("cn_ref"))
                        {
                            // Has the same shape as the pname query, but against cname with
                            // ri_cnref matched to cn_ref; a blank ri_cnref is not reported.
                            var dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crline child LEFT OUTER JOIN cname parent on child.ri_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ri_cnref != \"\") ", "crline", "");
                            if (dr != null)
                            {
                                var recCount = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crline", dr, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dr["ri_cnref"].ToKeyDisplayText() + "'", "ri_rhref|ri_line", "RTV Reference|Line Number", recCount == 0);
                                    recCount++;
                                    if (recCount == 100000) recCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,cname,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ri_retware"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var childTableFieldNames = Database.GetAllFieldNames("cware", "crline");
                        if (childTableFieldNames.Contains("cw_code"))
                        {
                            // Has the same shape against cware, with ri_retware matched to
                            // cw_code; a blank ri_retware is not reported.
                            var dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crline child LEFT OUTER JOIN cware parent on child.ri_retware == parent.cw_code where IsNull(parent.cw_code) and (child.ri_retware != \"\") ", "crline", "");
                            if (dr != null)
                            {
                                var recCount = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crline", dr, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + dr["ri_retware"].ToKeyDisplayText() + "'", "ri_rhref|ri_line", "RTV Reference|Line Number", recCount == 0);
                                    recCount++;
                                    if (recCount == 100000) recCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,cware,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ri_rhref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,crhead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var childTableFieldNames = Database.GetAllFieldNames("crhead", "crline");
                        if (childTableFieldNames.Contains("rh_ref"))
                        {
                            // Has the same shape against crhead, with ri_rhref matched to rh_ref.
                            // Its messages use the same pair of location fields as the other
                            // passes.
                            var dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crline child LEFT OUTER JOIN crhead parent on child.ri_rhref == parent.rh_ref where IsNull(parent.rh_ref) and (child.ri_rhref != \"\") ", "crline", "");
                            if (dr != null)
                            {
                                var recCount = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("crline", dr, "Referential integrity issue. No matching record can be found in 'crhead' for foreign key '" + dr["ri_rhref"].ToKeyDisplayText() + "'", "ri_rhref|ri_line", "RTV Reference|Line Number", recCount == 0);
                                    recCount++;
                                    if (recCount == 100000) recCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,crhead,Orphans");
                    }
                    // This link uses two columns, so both must exist in crline, and ci_chref and
                    // ci_line must both exist in cgline, before the query is built.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ri_cgref") && fieldNames.Contains("ri_cgline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.crline,cgline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var childTableFieldNames = Database.GetAllFieldNames("cgline", "crline");
                        if (childTableFieldNames.Contains("ci_chref") && childTableFieldNames.Contains("ci_line"))
                        {
                            // A row is orphaned when no cgline row matches both parts, which shows
                            // up as a null ci_chref. A row is skipped only when both parts are
                            // empty. For example, a blank ri_cgref with ri_cgline 3 is still
                            // reported, and so is a non-blank ri_cgref with ri_cgline 0.
                            var dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crline child LEFT OUTER JOIN cgline parent on child.ri_cgref == parent.ci_chref and child.ri_cgline == parent.ci_line where IsNull(parent.ci_chref) and (child.ri_cgref != \"\" or child.ri_cgline != 0) ", "crline", "");
                            if (dr != null)
                            {
                                var recCount = 0;
                                while (dr.Read())
                                {
                                    // The message shows the two key parts joined by a pipe, in the
                                    // same order as the join.
                                    HealthCheckerFeedback.LogTableError("crline", dr, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + dr["ri_cgref"].ToKeyDisplayText() + "|" + dr["ri_cgline"].ToKeyDisplayText() + "'", "ri_rhref|ri_line", "RTV Reference|Line Number", recCount == 0);
                                    recCount++;
                                    if (recCount == 100000) recCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.crline,cgline,Orphans");
                    }
                    // Written after all five orphan tests, whether or not any of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crline,Orphans");
                }
            }
            // Reached after all passes, and also straight away when crline does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
