/*
 * Checks the arline table of a company database on SQL Server and reports each problem row through
 * HealthCheckerFeedback as an error or a warning. When the table exists, ValidateTable_arline
 * reads its column names once and builds three lists from them: columns whose stored value must be
 * readable, date columns to test for very old years, and columns that have per-field rules. One
 * SELECT * scan then walks the rows, trying the raw reads first so that the typed checks later
 * skip any column that failed to read. Separate queries afterwards look for repeated id values and
 * for arline rows whose keys have no parent in arhead, njob, apname or nproj. Each step is gated
 * by DoCheckRule for its rule type, and the scan and each later query test the cancel flag before
 * going on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation for: arline
        
            /// <summary>
            /// Runs every check for arline in a fixed order: the row scan, then duplicates, then
            /// orphans. Each stage opens its own reader and closes it before the next stage starts.
            /// The phase start and end are logged even when the table is absent, so the feedback
            /// log always gets a matching pair for this table.
            /// </summary>
            private void ValidateTable_arline()
        {

            HealthCheckerFeedback.LogPhaseStart("Table arline", "arline", "Recurring Trans");
            // If the table is missing, none of the checks run, and only the phase start and end
            // are logged.
            if (Database.DoesTableExist(@"arline"))
            {
// The list of column names is used in two ways: as a set for the Contains tests, and through
// GetArrayIndex to give the ordinals that are later passed to the reader. Those ordinals only
// point at the right column if this list is in the same order as the columns returned by SELECT *
// on the same table.
var filedArray = Database.GetAllFieldNames(@"arline", "");
 var checkExpression = new List<string>();

 // These are the columns whose raw value is read inside a try block during the scan. A column is
 // listed only when the InvalidValues rule is on and the column exists, so an old schema without
 // one of these columns just yields a shorter list.
 if (base.DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && filedArray.Contains(@"id")) checkExpression.Add("id");
 if (base.DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && filedArray.Contains(@"at_line")) checkExpression.Add("at_line");
 if (base.DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && filedArray.Contains(@"at_fcdec")) checkExpression.Add("at_fcdec");
 if (base.DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && filedArray.Contains(@"at_value")) checkExpression.Add("at_value");
 if (base.DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && filedArray.Contains(@"at_disc")) checkExpression.Add("at_disc");
 if (base.DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && filedArray.Contains(@"at_vatval")) checkExpression.Add("at_vatval");

 // Each entry pairs a column's ordinal with its name. The ordinal is used for IsDBNull and
 // GetDateTime on the reader, and the name is used in the message text.
 var dateFieldsList = new List<KeyValuePair<int, string>>();

 if (base.DoCheckRule(HealthCheckerRuleTypes.Dates) && filedArray.Contains(@"datecreated")) dateFieldsList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("datecreated"), @"datecreated"));
 if (base.DoCheckRule(HealthCheckerRuleTypes.Dates) && filedArray.Contains(@"datemodified")) dateFieldsList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("datemodified"), @"datemodified"));
 if (base.DoCheckRule(HealthCheckerRuleTypes.Dates) && filedArray.Contains(@"at_ccddate")) dateFieldsList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_ccddate"), @"at_ccddate"));
 if (base.DoCheckRule(HealthCheckerRuleTypes.Dates) && filedArray.Contains(@"sq_crdate")) dateFieldsList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("sq_crdate"), @"sq_crdate"));
 if (base.DoCheckRule(HealthCheckerRuleTypes.Dates) && filedArray.Contains(@"sq_amdate")) dateFieldsList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("sq_amdate"), @"sq_amdate"));

 // Unlike the two lists above, this list is filled from the columns that exist, whatever rules are
 // enabled. The switch further down checks each rule on its own, so a column can be listed here
 // and still get no check for a row.
 var fieldList = new List<KeyValuePair<int, string>>();

 if (filedArray.Contains(@"id")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("id"), @"id"));
 if (filedArray.Contains(@"datecreated")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("datecreated"), @"datecreated"));
 if (filedArray.Contains(@"datemodified")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("datemodified"), @"datemodified"));
 if (filedArray.Contains(@"state")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("state"), @"state"));
 if (filedArray.Contains(@"at_entry")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_entry"), @"at_entry"));
 if (filedArray.Contains(@"at_line")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_line"), @"at_line"));
 if (filedArray.Contains(@"at_acnt")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_acnt"), @"at_acnt"));
 if (filedArray.Contains(@"at_cbtype")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_cbtype"), @"at_cbtype"));
 if (filedArray.Contains(@"at_fcdec")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_fcdec"), @"at_fcdec"));
 if (filedArray.Contains(@"at_value")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_value"), @"at_value"));
 if (filedArray.Contains(@"at_disc")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_disc"), @"at_disc"));
 if (filedArray.Contains(@"at_vatval")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_vatval"), @"at_vatval"));
 if (filedArray.Contains(@"at_sort")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_sort"), @"at_sort"));
 if (filedArray.Contains(@"at_bic")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_bic"), @"at_bic"));
 if (filedArray.Contains(@"at_iban")) fieldList.Add(new KeyValuePair<int, string>(filedArray.GetArrayIndex("at_iban"), @"at_iban")); 
// The full table scan is skipped only when all three lists are empty. Because fieldList only
// depends on which columns exist, in practice the scan runs whenever any of the listed columns is
// present.
if (checkExpression.Count > 0
        || dateFieldsList.Count > 0
        || fieldList.Count > 0)
        {
            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
            HealthCheckerFeedback.LogStartTime("DHC.Table.arline,Summary,Invalid values");
            // All columns are fetched so that both name lookups (reader[field]) and ordinal
            // lookups (field.Key) work against the same row. A null reader skips the scan, but the
            // end time below is still logged.
            SqlDataReader reader = Database.GetDataReader("SELECT * FROM [arline]", "arline", "");
 if(reader != null)
            {
// The counter drives the batch progress messages. headerHasBeenLogged is passed as the last
// argument of the log calls; it starts true and turns false after the first reported problem, so
// only the first call in this scan receives true.
var counter = 0;
var headerHasBeenLogged = true;var batch = 0;
string readValue = string.Empty;
                // The cancel flag is tested before each row, so a cancel stops the scan between
                // rows and leaves the rest of the table unchecked.
                while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                {
                    // This holds the columns of the current row whose raw read threw. It is
                    // rebuilt for each row, so a bad value in one row does not suppress checks on
                    // the next row.
                    var invalidFieldList = new List<string>();

                    // Check that the value in the column can be read
                    foreach (var field in checkExpression)
                    {
                        // Converting the value to a string forces the provider to materialise it.
                        // readValue itself is not used afterwards; only the exception matters
                        // here.
                        try
                        {
                            // Reading the value from the record will throw an error if invalid
                            readValue = reader[field].ToString();
                        }
                        catch (InvalidOperationException ex)
                        {
                            // The decimal read failure gets its own, clearer message. Every other
                            // InvalidOperationException, and any other exception, is reported with
                            // the exception's own message text.
                            if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                HealthCheckerFeedback.LogTableError(@"arline", reader, "Cannot read value from '" + "arline" + "." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", headerHasBeenLogged);
                            else
                                HealthCheckerFeedback.LogTableError(@"arline", reader, "Cannot read value from '" + "arline" + "." + field + "'. Reason: " + ex.Message + ".", "id", "Id", headerHasBeenLogged);
                            // Recording the column here makes the switch below skip it for this
                            // row, so GetDecimalSafe and the other typed getters are not called on
                            // a value that already failed to read.
                            invalidFieldList.Add(field);
                            headerHasBeenLogged = false;
                        }
                        catch(Exception ex)
                        {
                            HealthCheckerFeedback.LogTableError(@"arline", reader, "Cannot read value from '" + "arline" + "." + field + "'. Reason: " + ex.Message + ".", "id", "Id", headerHasBeenLogged);
                            invalidFieldList.Add(field);
                            headerHasBeenLogged = false;
                        }

            // The counter advances once for each column read attempt, not once for each row. With
            // six listed columns, for example, the first batch message appears after about 16,667
            // rows (100000 attempts) rather than after 100000 rows.
            counter++;
            if (counter == 100000)
            {
                batch++;
                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                counter = 0;
            }
                    }

                    // for DateTime fields
                    foreach(var field in dateFieldsList)
                    {
                        // Suspect if the date is before 1899, invalid if before 1753
                        var primaryKey = field;
                        // Only non-null dates with a year below 1899 go further, so the inner test
                        // splits them into two outcomes. For example, a year of 1800 gives a
                        // warning, while a year of 1700 gives an error. The 1753 limit matches the
                        // earliest year that SQL Server's datetime type can store.
                        if (!reader.IsDBNull(primaryKey.Key) && (reader.GetDateTime(primaryKey.Key).Date.Year < 1899))
                        {
// These calls always pass true as the last argument and leave headerHasBeenLogged unchanged. As a
// result, date findings do not affect how the first error of the scan is flagged.
var dateValue = reader.GetDateTime(primaryKey.Key).Date;
if (dateValue.Year < 1753)
                                HealthCheckerFeedback.LogTableError("arline", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                            else
                                HealthCheckerFeedback.LogTableWarning("arline", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                        }
                    }
// A state value of 2 marks the row as deleted. For such rows, every "empty but should have a
// value" finding below is logged as a warning instead of an error. Tables without a state column
// never take this path.
var fieldStateExists = filedArray.Contains(@"state");
var isDeletedRecord = fieldStateExists && reader[@"state"].ToString() == @"2";
                    // for all listed fields
                    foreach(var field in fieldList)
                    {
                        // This skips columns whose raw read failed earlier in the same row, so one
                        // bad value produces a single read error rather than a second failure from
                        // the typed getter.
                        if (invalidFieldList.Contains(field.Value)) continue;
                        switch (field.Value)
                        {
                            case "id":
                                // A null id is always flagged when NoNulls is on. An id of zero is
                                // flagged only outside a pre-migration check, so zero ids are
                                // accepted before migration.
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.id' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.id' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        // Whichever branch logged, the flag is cleared, so a
                                        // deleted row's warning also counts as the first reported
                                        // problem of the scan.
                                        headerHasBeenLogged = false;
                                }
                                break;
case "datecreated":
                                // A datecreated equal to VariantBlankDate counts as empty, just
                                // like a null, so a placeholder blank date does not pass as a real
                                // value.
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.datecreated' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.datecreated' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                }
                                break;
case "datemodified":
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.datemodified' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.datemodified' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                }
                                break;
case "state":
                                // Zero counts as an empty state. A deleted row has state 2, so it
                                // can never reach the warning branch here. Only a null or zero
                                // state on a live row is reported, and it is always reported as an
                                // error.
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.state' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.state' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                }
                                break;
case "at_entry":
                                // An empty string counts the same as null. Whether padded blanks
                                // also count as empty depends on what GetStringSafe returns, so
                                // that is decided there and not here.
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == ""))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.at_entry' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.at_entry' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                }
                                break;
case "at_line":
                                // Zero is exempt from both range tests. The comparison itself goes
                                // through FieldValueIsLess and FieldValueIsGreater on the reader
                                // rather than the decimal read here, and that decimal is used only
                                // in the message. The allowed range is -99999 to 999999, so, for
                                // example, 1000000 is reported as too large.
                                if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMin)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(-99999);
                                    if (valueToCheck != 0 && reader.FieldValueIsLess(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_line' value '{valueToCheck}' is less than the allowed minimum value '-99999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
// The minimum and maximum tests are independent. Each rechecks its own rule and null state, so
// turning off DecimalFieldMin still leaves the upper bound checked.
if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMax)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(999999);
                                    if (valueToCheck != 0 && reader.FieldValueIsGreater(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_line' value '{valueToCheck}' is greater than the allowed maximum value '999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
case "at_acnt":
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == ""))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.at_acnt' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.at_acnt' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                }
                                break;
case "at_cbtype":
                                if ((DoCheckRule(HealthCheckerRuleTypes.NoNulls)) &&
                                        (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == ""))
                                {
                                    if (isDeletedRecord)
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.at_cbtype' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Field 'arline.at_cbtype' value is empty but should have a value", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                }
                                break;
// at_fcdec must lie between 0 and 9. For example, -1 fails the minimum and 10 fails the maximum,
// while 0 is skipped by the zero exemption.
case "at_fcdec":
                                if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMin)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(0);
                                    if (valueToCheck != 0 && reader.FieldValueIsLess(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_fcdec' value '{valueToCheck}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMax)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(9);
                                    if (valueToCheck != 0 && reader.FieldValueIsGreater(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_fcdec' value '{valueToCheck}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
// at_value, at_disc and at_vatval all share the same limits of -99999999999 to 999999999999. The
// negative bound has one digit fewer than the positive one, so -100000000000 is reported while
// 100000000000 passes.
case "at_value":
                                if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMin)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(-99999999999L);
                                    if (valueToCheck != 0 && reader.FieldValueIsLess(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_value' value '{valueToCheck}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMax)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(999999999999L);
                                    if (valueToCheck != 0 && reader.FieldValueIsGreater(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_value' value '{valueToCheck}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
case "at_disc":
                                if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMin)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(-99999999999L);
                                    if (valueToCheck != 0 && reader.FieldValueIsLess(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_disc' value '{valueToCheck}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMax)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(999999999999L);
                                    if (valueToCheck != 0 && reader.FieldValueIsGreater(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_disc' value '{valueToCheck}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
case "at_vatval":
                                if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMin)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(-99999999999L);
                                    if (valueToCheck != 0 && reader.FieldValueIsLess(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_vatval' value '{valueToCheck}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
if ((DoCheckRule(HealthCheckerRuleTypes.DecimalFieldMax)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
                                    var valueToCheck = reader.GetDecimalSafe(field.Key);
                                    var checkValue = new Decimal(999999999999L);
                                    if (valueToCheck != 0 && reader.FieldValueIsGreater(field.Key, checkValue))

                                    {
                                        HealthCheckerFeedback.LogTableError(@"arline", reader, $"Field 'arline.at_vatval' value '{valueToCheck}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
// The pattern has no anchors, so it only needs to appear somewhere in the value. For example,
// "12-34-56" and "x12-34-56y" both pass, while "123456" is reported. Mismatches here and for
// at_bic and at_iban are logged as warnings, not errors.
case "at_sort":
                                if ((DoCheckRule(HealthCheckerRuleTypes.RegexMatch)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
var fieldValue = reader.GetStringSafe(field.Key);
                                    // RegEx match for '[0-9]{2}-[0-9]{2}-[0-9]{2}'
                                    if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, @"[0-9]{2}-[0-9]{2}-[0-9]{2}"))
                                    {
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.at_sort' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
// The pattern is six capital letters, then one of A–Z or 2–9, then one of A–N, P–Z or 0–9, then an
// optional block of three more characters and any trailing spaces. For example, "ABCDEF2X" passes,
// while "ABCDEF1X" and lower-case input fail.
case "at_bic":
                                if ((DoCheckRule(HealthCheckerRuleTypes.RegexMatch)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
var fieldValue = reader.GetStringSafe(field.Key);
                                    // RegEx match for '^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$'
                                    if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                    {
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.at_bic' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
// The pattern is two capital letters and two digits, followed by 1 to 30 letters or digits and any
// trailing spaces. For example, "XX12ABC" passes, "xx12ABC" fails on case, and "XX12" fails
// because nothing follows the digits.
case "at_iban":
                                if ((DoCheckRule(HealthCheckerRuleTypes.RegexMatch)) &&
                                        (!reader.IsDBNull(field.Key)))
                                {
var fieldValue = reader.GetStringSafe(field.Key);
                                    // RegEx match for '^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$'
                                    if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                    {
                                        HealthCheckerFeedback.LogTableWarning(@"arline", reader, "Field 'arline.at_iban' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Id", headerHasBeenLogged);
                                        headerHasBeenLogged = false;
                                    }
                                }
                                break;
                        }
                    }
                }
                // The reader is closed here, before the duplicate and orphan stages each open
                // their own reader.
                reader.Close();
                reader = null;
            }
HealthCheckerFeedback.LogEndTime("DHC.Table.arline,Summary,Invalid values");
        }
// The duplicate stage is skipped entirely before migration and when the table has no id column,
// but the start and end times are still logged whenever the rule is on.
if (base.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
            HealthCheckerFeedback.LogStartTime("DHC.Table.arline,Summary,Duplicates");
            if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && filedArray.Contains(@"id"))
            {
                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                // Grouping by id returns one row for each repeated value, not one row for each
                // copy. For example, three rows sharing id 7 give a single report.
                var reader = Database.GetDataReader("SELECT [id], count(*) FROM [arline] GROUP BY [id] HAVING count(*) > 1", "arline", "");
                if (reader != null)
                {
                    var counter = 0;
                    while (reader.Read())
                    {
                        // Only the first result row, and then every 100000th row after the counter
                        // wraps back to zero, gets true as the last argument.
                        HealthCheckerFeedback.LogTableError(@"arline", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                        counter++;
                        if (counter == 100000) counter = 0;
                    }
                    reader.Close();
                    reader = null;
                }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.arline,Summary,Duplicates");
        }
    // Each of the four lookups below runs only when arline has the child column and the parent
    // table has the matching key column. Each one also tests the cancel flag before it starts.
    if (base.DoCheckRule(HealthCheckerRuleTypes.Referentials))
        {
            if (!HealthCheckerFeedback.Result.ProcessCancelled && filedArray.Contains(@"at_entry"))  
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.arline,arhead,Orphans");

                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                   // The parent's column list is read here so that the join is not attempted
                   // against a table that lacks the key column.
                   var headerReferentialArray = Database.GetAllFieldNames(@"arhead", "arline");
                    if (headerReferentialArray.Contains(@"ae_entry"))
                    {
                        // The left join keeps arline rows with no matching parent, and the parent
                        // key is null exactly for those rows. Rows with an empty child key are
                        // excluded, so an unset link is not reported as an orphan.
                        var reader = Database.GetDataReader("SELECT child.* FROM [arline] child LEFT OUTER JOIN [arhead] parent on child.[at_entry] = parent.[ae_entry] where parent.[ae_entry] is null and (child.[at_entry] <> '') ", "arline", "");
                        if (reader != null)
                        {
                            var docounter = 0;
                            while (reader.Read())
                            {
                                // The message shows the child's key value through
                                // ToKeyDisplayText. The first reported row of this query, and then
                                // every 100000th after the counter wraps, gets true as the last
                                // argument.
                                HealthCheckerFeedback.LogTableError(@"arline", reader, "Referential integrity issue. No matching record can be found in 'arhead' for foreign key '" + reader["at_entry"].ToKeyDisplayText() + "'", "id", "Id", docounter == 0);
                                docounter++;
                                if (docounter == 100000) docounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                HealthCheckerFeedback.LogEndTime("DHC.Table.arline,arhead,Orphans");
            }

         
// The same orphan test is applied to at_job against njob.no_job, with the same rule that empty
// keys are ignored.
if (!HealthCheckerFeedback.Result.ProcessCancelled && filedArray.Contains(@"at_job"))  
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.arline,njob,Orphans");

                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                   var headerReferentialArray = Database.GetAllFieldNames(@"njob", "arline");
                    if (headerReferentialArray.Contains(@"no_job"))
                    {
                        var reader = Database.GetDataReader("SELECT child.* FROM [arline] child LEFT OUTER JOIN [njob] parent on child.[at_job] = parent.[no_job] where parent.[no_job] is null and (child.[at_job] <> '') ", "arline", "");
                        if (reader != null)
                        {
                            var docounter = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError(@"arline", reader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + reader["at_job"].ToKeyDisplayText() + "'", "id", "Id", docounter == 0);
                                docounter++;
                                if (docounter == 100000) docounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                HealthCheckerFeedback.LogEndTime("DHC.Table.arline,njob,Orphans");
            }

         
// at_payee is checked against apname.an_payee in the same way, so a payee that is set but has no
// matching apname row is reported.
if (!HealthCheckerFeedback.Result.ProcessCancelled && filedArray.Contains(@"at_payee"))  
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.arline,apname,Orphans");

                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                   var headerReferentialArray = Database.GetAllFieldNames(@"apname", "arline");
                    if (headerReferentialArray.Contains(@"an_payee"))
                    {
                        var reader = Database.GetDataReader("SELECT child.* FROM [arline] child LEFT OUTER JOIN [apname] parent on child.[at_payee] = parent.[an_payee] where parent.[an_payee] is null and (child.[at_payee] <> '') ", "arline", "");
                        if (reader != null)
                        {
                            var docounter = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError(@"arline", reader, "Referential integrity issue. No matching record can be found in 'apname' for foreign key '" + reader["at_payee"].ToKeyDisplayText() + "'", "id", "Id", docounter == 0);
                                docounter++;
                                if (docounter == 100000) docounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                HealthCheckerFeedback.LogEndTime("DHC.Table.arline,apname,Orphans");
            }

         
// at_project is checked against nproj.nr_project. This is the last of the four foreign keys tested
// for arline.
if (!HealthCheckerFeedback.Result.ProcessCancelled && filedArray.Contains(@"at_project"))  
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.arline,nproj,Orphans");

                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                   var headerReferentialArray = Database.GetAllFieldNames(@"nproj", "arline");
                    if (headerReferentialArray.Contains(@"nr_project"))
                    {
                        var reader = Database.GetDataReader("SELECT child.* FROM [arline] child LEFT OUTER JOIN [nproj] parent on child.[at_project] = parent.[nr_project] where parent.[nr_project] is null and (child.[at_project] <> '') ", "arline", "");
                        if (reader != null)
                        {
                            var docounter = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError(@"arline", reader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + reader["at_project"].ToKeyDisplayText() + "'", "id", "Id", docounter == 0);
                                docounter++;
                                if (docounter == 100000) docounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                HealthCheckerFeedback.LogEndTime("DHC.Table.arline,nproj,Orphans");
            }
            // This overall orphan end time is logged whenever the Referentials rule is on, even if
            // every one of the four lookups was skipped.
            HealthCheckerFeedback.LogEndTime("DHC.Table.arline,Orphans");
    }

        }
            // This runs whether or not the table existed, closing the phase that was opened at the
            // top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
