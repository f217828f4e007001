/*
 * Validates one FoxPro company table (dmline, "Model Order Lines") in a single method and reports
 * every problem through HealthCheckerFeedback as a table error or warning. It first builds three
 * column lists from the table's real schema, gated by rule switches, and then makes one pass over
 * every record to catch unreadable numbers, very old dates, empty required values and out-of-range
 * numbers. Next come an optional grouped query for duplicate ids and a series of left-join queries
 * that find child rows whose foreign keys have no parent row. Cancellation is checked before each
 * stage and per record in the main pass, and each stage brackets its work with start and end
 * timing keys.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table : dmline

        /// <summary>
        /// Runs every dmline check in a fixed order: invalid values, then duplicates, then orphans.
        /// It returns nothing; all results leave through HealthCheckerFeedback calls. The phase
        /// start and phase end are logged on every path, so a missing table still produces an empty
        /// phase. The method relies on inherited members (Database, DoCheckRule,
        /// IsPreMigrationHealthCheck, VariantBlankDate) and on the shared feedback object for
        /// cancellation.
        /// </summary>
        private void ValidateTable_dmline()
        {
            // TableName is passed to every query and log call, so the reports and the data readers
            // name the same table.
            const string TableName = "dmline";
            const string TableDescription = "Model Order Lines";
            // IdentityFieldName and IdentityFieldDescription go with every logged issue so the
            // report can show which record it concerns.
            const string IdentityFieldName = "id";
            const string IdentityFieldDescription = "Unique ID";
            // BatchSize serves two purposes. In the main pass it sets how often a progress message
            // is written. In the duplicate and orphan loops it sets when the first-issue flag
            // passed to LogTableError becomes true again.
            const int BatchSize = 100000;

            // The phase is opened before the existence test, so the matching LogPhaseEnd at the
            // bottom must stay outside that test to keep the two balanced.
            HealthCheckerFeedback.LogPhaseStart("Table dmline", TableName, TableDescription);

            // When the table does not exist, every check is skipped and only the phase start and
            // end are logged.
            if (Database.DoesTableExist(TableName))
            {
                // Every later check tests allFields before it touches a column, so a schema that
                // lacks a column simply skips the checks for that column instead of failing.
                // allFields also supplies column positions through GetArrayIndex, and the date and
                // null lists turn those positions into reader ordinals.
                var allFields = Database.GetAllFieldNames(TableName);

                // Number Fields
                var numberFields = new List<string>();
                // A field enters numberFields only when the FieldCanContainNegative rule is
                // enabled and the column exists. The main pass does not compare these values
                // against zero. It only forces the provider to decode each one, which reveals
                // values that cannot be read. The same rule is tested again for each field;
                // dropping one of the blocks removes only that field from the readability check.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("id"))
                        numberFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_dmline"))
                        numberFields.Add("do_dmline");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_reqqty"))
                        numberFields.Add("do_reqqty");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_price"))
                        numberFields.Add("do_price");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_value"))
                        numberFields.Add("do_value");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_discp"))
                        numberFields.Add("do_discp");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_discv"))
                        numberFields.Add("do_discv");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_dplace"))
                        numberFields.Add("do_dplace");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    if (allFields.Contains("do_fundec"))
                        numberFields.Add("do_fundec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCanContainNegative))
                {
                    // do_jlineid is the one number field that has no entry in nullFields. It gets
                    // the readability check here and the jcline orphan check further down, but no
                    // range check.
                    if (allFields.Contains("do_jlineid"))
                        numberFields.Add("do_jlineid");
                }

                // Date Fields
                var dateFields = new List<KeyValuePair<int, string>>();
                // Each date entry pairs a reader ordinal with the column name. The ordinal is the
                // column's schema index plus one, because the main query puts recno at ordinal 0.
                // For example, if datecreated is at index 1 in allFields, it is read from ordinal
                // 2. This assumes that the columns from "*" come back in allFields order.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldAllowsNull))
                {
                    if (allFields.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldAllowsNull))
                {
                    if (allFields.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldAllowsNull))
                {
                    if (allFields.Contains("do_reqdat"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_reqdat") + 1, "do_reqdat"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldAllowsNull))
                {
                    if (allFields.Contains("do_quodat"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_quodat") + 1, "do_quodat"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldAllowsNull))
                {
                    if (allFields.Contains("sq_crdate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldAllowsNull))
                {
                    if (allFields.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }

                // Null Fields
                var nullFields = new List<KeyValuePair<int, string>>();
                // Unlike the other two lists, nullFields does not depend on a rule here. Inclusion
                // depends only on the column existing. The FieldCanBeNull,
                // FieldCanHoldMinimumValue and FieldCanHoldMaximumValue rules are tested per row
                // inside the switch, so a field can be listed and still never be checked. The name
                // is broad: some entries are checked for emptiness and others only for range.
                if (allFields.Contains("id"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("do_dmline"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_dmline") + 1, "do_dmline"));
                if (allFields.Contains("do_reqqty"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_reqqty") + 1, "do_reqqty"));
                if (allFields.Contains("do_price"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_price") + 1, "do_price"));
                if (allFields.Contains("do_value"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_value") + 1, "do_value"));
                if (allFields.Contains("do_discp"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_discp") + 1, "do_discp"));
                if (allFields.Contains("do_discv"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_discv") + 1, "do_discv"));
                if (allFields.Contains("do_dplace"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_dplace") + 1, "do_dplace"));
                if (allFields.Contains("do_fundec"))
                    nullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("do_fundec") + 1, "do_fundec"));

                // nullFields fills whenever any listed column exists, so this full-table pass runs
                // in practice whenever the table has any of those columns, even when all rules are
                // disabled.
                if (numberFields.Count > 0 || dateFields.Count > 0 || nullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing keys must match as strings. The end is logged even
                    // when the reader comes back null, which keeps the pair balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,Summary,Invalid values");

                    // RecNo() is selected first as recno so each logged issue can carry the
                    // physical record number. That extra leading column is also why every ordinal
                    // in dateFields and nullFields is shifted up by one.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmline", TableName);

                    // A null reader means the query could not be run. The whole pass is then
                    // skipped without logging an issue, though the timing keys are still written.
                    if (dataReader != null)
                    {
                        // currentCount and currentProgress track only the progress messages. field
                        // receives each decoded value as text, and its contents are never
                        // inspected afterwards.
                        var currentCount = 0;
                        // firstLoggedIssue starts true and turns false after the first issue
                        // logged in this pass, for any row and any field. Later LogTableError and
                        // LogTableWarning calls receive false. The date checks pass true on every
                        // call instead.
                        var firstLoggedIssue = true;
                        var currentProgress = 0;
                        var field = string.Empty;

                        // Cancellation is checked before each record is read. Once it is set, the
                        // loop stops and falls through to close the reader, leaving the rest of
                        // the table unchecked.
                        while (!(HealthCheckerFeedback.Result.ProcessCancelled) && dataReader.Read())
                        {
                            // invalidNumberFields is rebuilt for each row. It lists the number
                            // fields whose value the provider failed to decode in this row, so the
                            // switch below can skip re-reading them.
                            var invalidNumberFields = new List<string>();

                            foreach (var numberField in numberFields)
                            {
                                try
                                {
                                    // Converting the value to a string forces the provider to
                                    // decode it. A value too large for its column's declared size
                                    // can fail here, and that failure is what this loop exists to
                                    // catch.
                                    field = dataReader[numberField].ToString();
                                }
                                catch(InvalidOperationException exception)
                                {
                                    // The message prefix picks the wording. A decimal-decode
                                    // failure is explained as a value too large for the field; any
                                    // other InvalidOperationException reports the provider's own
                                    // message.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Cannot read value from '{0}.{1}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", TableName, numberField), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", TableName, numberField, exception.Message), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                    // Only this branch marks the field invalid. A field that
                                    // failed with any other exception type is still range-checked
                                    // in the switch below, and that check reads the value again.
                                    invalidNumberFields.Add(numberField);
                                    firstLoggedIssue = false;
                                }
                                catch (Exception exception)
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", TableName, numberField, exception.Message), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                    firstLoggedIssue = false;
                                }

                                // The counter moves once per number field read, not once per row.
                                // With all 10 number fields present, a "batch" message appears
                                // every 10,000 rows (10 × 10,000 = 100,000 reads). With no number
                                // fields the counter never moves and no batch messages appear.
                                currentCount++;
                                if (currentCount == BatchSize)
                                {
                                    currentProgress++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentProgress));
                                    currentCount = 0;
                                }
                            }

                            // Date checks run whenever dateFields holds entries;
                            // DateFieldAllowsNull was already tested when the list was built.
                            foreach (var dateField in dateFields)
                            {
                                // IsDBNull is tested first so that GetDateTime is never called on
                                // a null value. Dates from 1899 onward pass without comment.
                                if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899) 
                                {
                                    var tempDate = dataReader.GetDateTime(dateField.Key);
                                    // Years before 1753 are errors and years 1753 to 1898 are
                                    // warnings. For example, 15/06/1700 is logged as an invalid
                                    // date and 01/01/1850 as a suspect date. These calls always
                                    // pass true as the first-issue flag and do not clear
                                    // firstLoggedIssue.
                                    if (tempDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", tempDate.ToString("dd/MM/yyyy"), dateField.Value), IdentityFieldName, IdentityFieldDescription, true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", tempDate.ToString("dd/MM/yyyy"), dateField.Value), IdentityFieldName, IdentityFieldDescription, true);
                                }
                            }

                            // state_2 is true only when the row has a state column whose text form
                            // is exactly "2". Comparing text lets this work whatever the column's
                            // storage type. A null state becomes an empty string and gives false.
                            // When state_2 is true, the empty-value cases below log warnings
                            // instead of errors; the range checks are unaffected.
                            var state_2 = allFields.Contains("state") && dataReader["state"].ToString() == "2";
                            foreach (var nullField in nullFields)
                            {
                                // Fields that already failed to decode in this row are skipped so
                                // the same unreadable value is not read a second time and reported
                                // twice. Fields that were never in numberFields, such as state and
                                // the date columns, are never skipped.
                                if (!invalidNumberFields.Contains(nullField.Value))
                                {
                                    switch (nullField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanBeNull))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // reported on every run, while a zero id is reported
                                                // only when this is not a pre-migration check. For
                                                // example, id = 0 during a pre-migration check is
                                                // not reported, but id = NULL is.
                                                if (dataReader.IsDBNull(nullField.Key) || dataReader.GetDecimalSafe(nullField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (state_2)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, "Field 'dmline.id' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, "Field 'dmline.id' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    firstLoggedIssue = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanBeNull))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. IsDBNull is tested first, so
                                                // GetDateTime never sees a null.
                                                if (dataReader.IsDBNull(nullField.Key) || dataReader.GetDateTime(nullField.Key) == VariantBlankDate)
                                                {
                                                    if (state_2)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, "Field 'dmline.datecreated' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, "Field 'dmline.datecreated' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    firstLoggedIssue = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanBeNull))
                                            {
                                                if (dataReader.IsDBNull(nullField.Key) || dataReader.GetDateTime(nullField.Key) == VariantBlankDate)
                                                {
                                                    if (state_2)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, "Field 'dmline.datemodified' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, "Field 'dmline.datemodified' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    firstLoggedIssue = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanBeNull))
                                            {
                                                // A state of 0 is treated the same as null, so both
                                                // count as empty.
                                                if (dataReader.IsDBNull(nullField.Key) || dataReader.GetInt16Safe(nullField.Key) == 0)
                                                {
                                                    if (state_2)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, "Field 'dmline.state' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, "Field 'dmline.state' value is empty but should have a value", IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                    firstLoggedIssue = false;
                                                }
                                            }
                                            break;

                                        case "do_dmline":
                                            // Each range check needs its own rule switch and a
                                            // non-null value. The comparison against the limit is
                                            // done by FieldValueIsLess or FieldValueIsGreater on
                                            // the column itself. currentValue is read only for the
                                            // zero guard and for the message text. A value of
                                            // exactly 0 is never reported, whatever the limits
                                            // are.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    // do_dmline is checked against -999999 and 9999999.
                                                    // For example, -1000000 is reported as below the
                                                    // minimum and 10000000 as above the maximum, while 0
                                                    // is skipped by the guard.
                                                    var minimum = new Decimal(-999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_dmline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(9999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_dmline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_reqqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    // do_reqqty is checked against -99999999 and
                                                    // 999999999, one digit wider on the positive side
                                                    // than the negative.
                                                    var minimum = new Decimal(-99999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_reqqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_reqqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    // do_price, do_value and do_discv share the same
                                                    // bounds, -99999999999 and 999999999999. These
                                                    // literals exceed the range of int, so the long
                                                    // constructor of Decimal is used.
                                                    var minimum = new Decimal(-99999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_price' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(999999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_price' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var minimum = new Decimal(-99999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_value' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(999999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_value' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_discp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var minimum = new Decimal(-9999);
                                                    // do_discp is the only field whose out-of-range
                                                    // values are logged as warnings with "expected"
                                                    // wording. They count as suspect values, not as
                                                    // errors. The bounds are -9999 and 99999.
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, string.Format("Field 'dmline.do_discp' value '{0}' is less than the expected minimum value '-9999' for this field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(99999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(TableName, dataReader, string.Format("Field 'dmline.do_discp' value '{0}' is greater than the expected maximum value '99999' for this field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_discv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var minimum = new Decimal(-99999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_discv' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(999999999999);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_discv' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_dplace":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    // A minimum of 0 combined with the non-zero guard
                                                    // means only negative values are reported. For
                                                    // example, -1 is flagged and 0 is not.
                                                    var minimum = new Decimal(0);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_dplace' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    // do_dplace and do_fundec are limited to 0..9. For
                                                    // example, a value of 12 is reported as greater than
                                                    // the maximum.
                                                    var maximum = new Decimal(9);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_dplace' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "do_fundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var minimum = new Decimal(0);
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_fundec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldCanHoldMaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(nullField.Key))
                                                {
                                                    var currentValue = dataReader.GetDecimalSafe(nullField.Key);
                                                    var maximum = new Decimal(9);
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(TableName, dataReader, string.Format("Field 'dmline.do_fundec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", currentValue), IdentityFieldName, IdentityFieldDescription, firstLoggedIssue);
                                                        firstLoggedIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after a normal finish and after a cancellation,
                        // since both leave the loop here. An exception thrown by IsDBNull,
                        // GetDateTime or the log calls would skip this close.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,Summary,Invalid values");
                }

                // The duplicate check has its own rule switch. Its timing keys are logged even
                // when cancellation or a pre-migration run skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,Summary,Duplicates");

                    // Duplicate ids are not checked during a pre-migration run. This matches the
                    // id case above, where zero ids are also tolerated before migration.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id returns one row per repeated value, not one per
                            // record. An id stored three times produces a single issue, and the
                            // rows carry only id and the count, with no recno. A null id may or
                            // may not form its own group, depending on how FoxPro groups nulls.
                            var dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmline GROUP BY id HAVING count(*) > 1", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                // This loop does not check cancellation. Once started, it reads
                                // every duplicate group.
                                while (dataReader.Read())
                                {
                                    // The first-issue flag is true for the first group and again
                                    // after every BatchSize groups. currentCount resets to 0 at
                                    // 100,000, so group 100,001 is also logged as a first issue.
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,Summary,Duplicates");
                }

                // Each orphan check below runs only when it is not cancelled, the child column
                // exists in dmline, and the parent table has the key column. A missing parent
                // table or key column skips the query but still logs the timing pair for that
                // check.
                if (DoCheckRule(HealthCheckerRuleTypes.ForeignKeyIntegrity))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,pname,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("pname", TableName);

                        if (parentTableFields.Contains("pn_account"))
                        {
                            // The left outer join keeps every dmline row, and IsNull on the parent
                            // key keeps only the rows that found no pname match. Blank do_account
                            // values are excluded, so an empty foreign key is never called an
                            // orphan. The query text uses FoxPro dialect (RecNo, ==, IsNull) and
                            // is passed to the provider as written.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN pname parent on child.do_account == parent.pn_account where IsNull(parent.pn_account) and (child.do_account != \"\") ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                // Like the duplicate loop, this loop ignores cancellation until it
                                // has read every orphan row. It resets the first-issue flag every
                                // BatchSize rows in the same way.
                                while (dataReader.Read())
                                {
                                    // ToKeyDisplayText formats the raw key value for the message.
                                    // recno and all child columns are in the row, so the logged
                                    // issue can identify the dmline record.
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" +
                                        dataReader["do_account"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,pname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,cname,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("cname", TableName);

                        if (parentTableFields.Contains("cn_ref"))
                        {
                            // Orphan check against cname: a non-blank do_cnref with no matching
                            // cn_ref is reported.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN cname parent on child.do_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.do_cnref != \"\") ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" +
                                        dataReader["do_cnref"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,cname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_currcy"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,zxchg,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("zxchg", TableName);

                        if (parentTableFields.Contains("xc_curr"))
                        {
                            // Orphan check against zxchg: a non-blank do_currcy with no matching
                            // xc_curr is reported.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN zxchg parent on child.do_currcy == parent.xc_curr where IsNull(parent.xc_curr) and (child.do_currcy != \"\") ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" +
                                        dataReader["do_currcy"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,zxchg,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_cwcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,cware,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("cware", TableName);

                        if (parentTableFields.Contains("cw_code"))
                        {
                            // Orphan check against cware: a non-blank do_cwcode with no matching
                            // cw_code is reported.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN cware parent on child.do_cwcode == parent.cw_code where IsNull(parent.cw_code) and (child.do_cwcode != \"\") ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" +
                                        dataReader["do_cwcode"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,cware,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_dmref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,dmhead,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("dmhead", TableName);

                        if (parentTableFields.Contains("dc_ref"))
                        {
                            // Orphan check against dmhead: a non-blank do_dmref with no matching
                            // dc_ref is reported.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN dmhead parent on child.do_dmref == parent.dc_ref where IsNull(parent.dc_ref) and (child.do_dmref != \"\") ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'dmhead' for foreign key '" +
                                        dataReader["do_dmref"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,dmhead,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_jlineid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,jcline,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("jcline", TableName);

                        if (parentTableFields.Contains("id"))
                        {
                            // do_jlineid is numeric, so "no key" is tested as != 0 instead of !=
                            // "". A row with do_jlineid = 0 is never reported, while a row with 57
                            // and no jcline id of 57 is.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN jcline parent on child.do_jlineid == parent.id where IsNull(parent.id) and (child.do_jlineid != 0) ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" +
                                        dataReader["do_jlineid"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,jcline,Orphans");
                    }

                    // This composite check needs both child columns. It can run in addition to the
                    // single-column cname and cware checks, so one row may be reported up to three
                    // times.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("do_cnref") && allFields.Contains("do_cwcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmline,cstwh,Orphans");
                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentTableFields = Database.GetAllFieldNames("cstwh", TableName);

                        if (parentTableFields.Contains("cs_ref") && parentTableFields.Contains("cs_whar"))
                        {
                            // The parent key is the concatenation cs_ref + cs_whar, compared with
                            // do_cnref + do_cwcode. For example, "C001" + "W1" matches a cstwh row
                            // whose cs_ref and cs_whar join to the same text. Only cs_ref is
                            // tested for null, which is enough because an unmatched left-join row
                            // has every parent column null. Both child parts must be non-blank.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmline child LEFT OUTER JOIN cstwh parent on child.do_cnref+child.do_cwcode == parent.cs_ref+parent.cs_whar where IsNull(parent.cs_ref) and (child.do_cnref != \"\" and child.do_cwcode != \"\") ", TableName);

                            if (dataReader != null)
                            {
                                var currentCount = 0;
                                while (dataReader.Read())
                                {
                                    // The composite key is shown as the two parts joined by "|",
                                    // for example C001|W1, so a reader can tell where one part
                                    // ends and the other begins.
                                    HealthCheckerFeedback.LogTableError(TableName, dataReader,
                                        "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" +
                                        dataReader["do_cnref"].ToKeyDisplayText() + "|" + dataReader["do_cwcode"].ToKeyDisplayText() + "'", IdentityFieldName, IdentityFieldDescription, (currentCount == 0));
                                    currentCount++;
                                    if (currentCount == BatchSize)
                                        currentCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,cstwh,Orphans");
                    }

                    // This end key is written once after all orphan checks, whether or not any of
                    // them ran or was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmline,Orphans");
                }
            }

            // The phase is closed on every path, including a missing table and a cancelled run,
            // which balances the LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
