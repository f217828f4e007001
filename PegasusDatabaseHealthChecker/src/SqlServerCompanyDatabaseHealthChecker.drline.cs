/*
 * Scans the drline table of a SQL Server company database and reports data problems through
 * HealthCheckerFeedback as errors or warnings. It first reads the table's column list and builds
 * three lists: columns whose raw value must be readable, date columns to test for very old years,
 * and columns with empty, code or range rules. It then streams every row from SELECT * and applies
 * those lists in that order, remembering which columns failed to read so that later rules skip
 * them for that row. Next, a GROUP BY query looks for repeated id values, and LEFT OUTER JOIN
 * queries find lines whose dl_account or dl_cnref has no parent row in pname or cname. Each stage
 * is gated by DoCheckRule and by the cancellation flag, wrapped in start and end timing entries,
 * and closes its reader before the next query opens.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Sql Server Version of Company Health Checker
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table checks
        
        #region drline
        /// <summary>
        /// Returns nothing; every finding goes to HealthCheckerFeedback. It relies on inherited
        /// members (Database, DoCheckRule, IsPreMigrationHealthCheck, VariantBlankDate) being ready
        /// before it runs. Pre-migration mode relaxes two things: a zero id is not reported, and
        /// the duplicate query is skipped entirely. Each log call is given the live reader and the
        /// "id" column name, so calls are made while the reader is positioned on the row being
        /// reported.
        /// </summary>
        private void ValidateTable_drline()
        {
            /* Table: drline
             * Does Table Exist: True
             * Cardinality: Many
            */
            HealthCheckerFeedback.LogPhaseStart("Table drline", "drline", "Requisition Lines");
            // When the table is absent, nothing is checked or logged between the phase start and
            // the phase end at the bottom. A missing table therefore produces no error of its own.
            if (Database.DoesTableExist("drline"))
            {
                // Get a list of the fields in this table
                var __allFields = Database.GetAllFieldNames("drline");

                // Extract fields that need a check for invalid values
                var __fieldInvalids = new List<string>();
                // Only columns listed here have their value read through the indexer in the row
                // loop, which is where unreadable values show up. Each line repeats the
                // DoCheckRule test, so switching the InvalidValue rule off leaves the list empty.
                // A column missing from the table is simply not added, so a table without some of
                // these columns is still checked on the rest.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("id")) __fieldInvalids.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_lineno")) __fieldInvalids.Add("dl_lineno");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_onorder")) __fieldInvalids.Add("dl_onorder");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_reqqty")) __fieldInvalids.Add("dl_reqqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_price")) __fieldInvalids.Add("dl_price");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_value")) __fieldInvalids.Add("dl_value");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_discp")) __fieldInvalids.Add("dl_discp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_discv")) __fieldInvalids.Add("dl_discv");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && __allFields.Contains("dl_minqty")) __fieldInvalids.Add("dl_minqty");

                // Extract fields that are dates
                var __fieldIsDates = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position with its name. The position feeds
                // IsDBNull and GetDateTime, and the name is used only in the message text. With
                // the DateInPreIndustrialAgeCheck rule off this list stays empty and the per-row
                // date loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.DateInPreIndustrialAgeCheck) && __allFields.Contains("datecreated")) __fieldIsDates.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInPreIndustrialAgeCheck) && __allFields.Contains("datemodified")) __fieldIsDates.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInPreIndustrialAgeCheck) && __allFields.Contains("dl_reqdate")) __fieldIsDates.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_reqdate"), "dl_reqdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInPreIndustrialAgeCheck) && __allFields.Contains("dl_quodate")) __fieldIsDates.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_quodate"), "dl_quodate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInPreIndustrialAgeCheck) && __allFields.Contains("sq_crdate")) __fieldIsDates.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInPreIndustrialAgeCheck) && __allFields.Contains("sq_amdate")) __fieldIsDates.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Extract system fields so we can create a display message. If there are
                // no system fields found use the Number.
                // All the system fields are included so that we can return the columns
                // from the query after it has been used for filtering
                var __systemFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is not gated by DoCheckRule: every column
                // present goes in, and the rule tests happen per column inside the switch below.
                // Each of the twelve names added here has a matching case. A name added without a
                // case would pass through the switch unchecked, because there is no default
                // branch.
                if (__allFields.Contains("id")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("id"), "id"));
                if (__allFields.Contains("datecreated")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (__allFields.Contains("datemodified")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("datemodified"), "datemodified"));
                // state is collected for its own empty check. The on-hold test in the row loop
                // reads state by name, not through this position.
                if (__allFields.Contains("state")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("state"), "state"));
                if (__allFields.Contains("dl_lineno")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_lineno"), "dl_lineno"));
                if (__allFields.Contains("dl_onorder")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_onorder"), "dl_onorder"));
                if (__allFields.Contains("dl_reqqty")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_reqqty"), "dl_reqqty"));
                if (__allFields.Contains("dl_price")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_price"), "dl_price"));
                if (__allFields.Contains("dl_value")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_value"), "dl_value"));
                if (__allFields.Contains("dl_discp")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_discp"), "dl_discp"));
                if (__allFields.Contains("dl_discv")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_discv"), "dl_discv"));
                // The list order follows these lines rather than the table's column order, so the
                // switch applies rules to each row in this order.
                if (__allFields.Contains("dl_minqty")) __systemFields.Add(new KeyValuePair<int, string>(__allFields.GetArrayIndex("dl_minqty"), "dl_minqty"));
                
                // Only need to do this part if we need to check at least one field
                if ((__fieldInvalids.Count > 0) || (__fieldIsDates.Count > 0) || (__systemFields.Count > 0))
                {
                    // Because the system-field list is not gated by any rule, this block runs
                    // whenever one of those columns exists, even with every rule switched off. In
                    // that case every row is still read but nothing is logged.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, and that call
                    // runs even when the reader comes back null, so the two stay paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.drline,Summary,Invalid values");

                    // Do a quick test to make sure the table can be accessed to get all the data without an exception being thrown
                    SqlDataReader __datareader = Database.GetDataReader("SELECT * FROM [drline]", "drline");
                    // A null reader skips the whole row scan, but the end time below is still
                    // logged.
                    if (__datareader != null)
                    {
                        // __checkCount counts single field reads, not rows, and the count carries
                        // across rows. With all nine invalid-value columns present, a progress
                        // message appears about every 11112 rows (100000 / 9 = 11111.1), so a
                        // batch boundary can fall in the middle of a row.
                        int __checkCount = 0;
                        // The flag is declared outside the row loop, so it is not reset per row.
                        // The first issue logged in the scan passes true and every later one
                        // passes false. The date checks are the exception: they always pass a
                        // literal true and never change the flag.
                        bool __dataReaderOk = true;
                        // __batch numbers the progress messages from 1 and only grows, so the last
                        // message shows how many full batches of 100000 reads were completed.
                        int __batch = 0;
                        string __fieldvalue = string.Empty;
                                                
                        // Start going through the table looking for fields that contain invalid data
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && __datareader.Read() == true)
                        {                                                       
                            // Store fields that are inaccessible due to value being badly set
                            var __invalidFields = new List<string>();

                            // Get each field and check if it has an invalid value
                            foreach (var __fieldName in __fieldInvalids)
                            {
                                try
                                {
                                    // Reading the value is the test itself: the text produced is
                                    // not inspected, and a value the provider cannot hand back
                                    // throws here instead of inside the rule checks below.
                                    __fieldvalue = __datareader[__fieldName].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // The message prefix is matched to give a clearer explanation,
                                    // that the value is too large for the field, in place of the
                                    // raw exception text. Any other InvalidOperationException is
                                    // reported with its own message. Both branches then record the
                                    // column as unreadable for this row.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("drline", __datareader, "Cannot read value from 'drline." + __fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", __dataReaderOk);
                                    else
                                        HealthCheckerFeedback.LogTableError("drline", __datareader, "Cannot read value from 'drline." + __fieldName + "'. Reason: " + exception.Message + ".", "id", "Id", __dataReaderOk);

                                    // Recording the column here is what makes the switch skip it
                                    // for this row. Without it, GetDecimalSafe and the range
                                    // helpers would read the same value again.
                                    __invalidFields.Add(__fieldName);
                                    __dataReaderOk = false;
                                }
                                catch (Exception errex)
                                {
                                    // Other exception types are logged but, unlike the branch
                                    // above, do not add the column to __invalidFields. The switch
                                    // therefore still runs its rules on that column for this row.
                                    HealthCheckerFeedback.LogTableError("drline", __datareader, "Cannot read value from 'drline." + __fieldName + "'. Reason: " + errex.Message + ".", "id", "Id", __dataReaderOk);
                                    __dataReaderOk = false;
                                }

                                // Batch number so we can see if we are still progressing
                                __checkCount++;
                                // Example: the 100000th read makes __batch 1 and logs "Checking
                                // for invalid values batch 1", then the counter restarts from
                                // zero.
                                if (__checkCount == 100000)
                                {
                                    __batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {__batch}");
                                    __checkCount = 0;
                                }
                            }

                            // Check if the date fields have an invalid value. SQL Server allows 1753-01-01 to 9999-12-31.
                            // Dates before 1899 are reported as suspect.
                            var __maxmindate = 1899; 
                            // Dates fall into three bands by year: 1899 or later is accepted, 1753
                            // to 1898 draws a warning, and anything before 1753 is an error. For
                            // example, a dl_reqdate in 1820 gives the "Suspect date" warning,
                            // while one in 1700 gives the "prior to 01/01/1753" error.
                            foreach (var __fieldName in __fieldIsDates)
                            {
                                // IsDBNull is checked first because GetDateTime cannot return a
                                // database null. A null date is not reported here; for datecreated
                                // and datemodified the empty check in the switch covers it.
                                if (!__datareader.IsDBNull(__fieldName.Key))
                                {
                                    // The value is read once for the year test and again for the
                                    // message, so only rows that fail the year test pay for the
                                    // second read.
                                    if (__datareader.GetDateTime(__fieldName.Key).Year < __maxmindate)
                                    {
                                        DateTime __mydate = __datareader.GetDateTime(__fieldName.Key);
                                        // The message always uses the dd/MM/yyyy pattern, whatever
                                        // the current culture.
                                        if (__mydate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("drline", __datareader, "Invalid date '" + __mydate.ToString("dd/MM/yyyy") + "' in field '" + __fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("drline", __datareader, "Suspect date '" + __mydate.ToString("dd/MM/yyyy") + "' in field '" + __fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // If the transaction is still on hold we should not check for empty values
                            bool __transactionOnHold = __allFields.Contains("state") && __datareader["state"].ToString() == "2";

                            // Get each field and check if it has an invalid value
                            foreach (var __fieldName in __systemFields)
                            {
                                // If the value could not be access earlier we should not do any further testing
                                if (__invalidFields.Contains(__fieldName.Value))
                                    continue;

                                // Dispatches on column name. The list decides which columns are
                                // looked at, and each case tests its own rule flags with
                                // DoCheckRule to decide what is checked.
                                switch (__fieldName.Value)
                                {
                                    case "id":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                            {
                                                // && binds tighter than ||, so this reads: IsDBNull,
                                                // OR (zero AND not pre-migration). A null id is
                                                // reported in both modes, but a zero id only outside
                                                // the pre-migration check. For example, id 0 during
                                                // a pre-migration run passes, while a NULL id is
                                                // reported either way.
                                                if (__datareader.IsDBNull(__fieldName.Key) || __datareader.GetInt32Safe(__fieldName.Key) == 0 && (IsPreMigrationHealthCheck == false))
                                                {
                                                    // When state is "2" the row's empty-value problems
                                                    // become warnings instead of errors. The test
                                                    // compares the string form, so any other state
                                                    // counts as not on hold, including a null state,
                                                    // which converts to an empty string. Only the
                                                    // empty-or-zero checks use this; the code and range
                                                    // checks ignore it.
                                                    if (__transactionOnHold) HealthCheckerFeedback.LogTableWarning("drline", __datareader, "Field 'drline.id' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    else HealthCheckerFeedback.LogTableError("drline", __datareader, "Field 'drline.id' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    // The flag is cleared after logging, so the message
                                                    // itself carries the flag's previous value.
                                                    __dataReaderOk = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                            {
                                                // A null datecreated, or one equal to
                                                // VariantBlankDate, counts as empty. Any other date,
                                                // however old, passes here and is left to the date
                                                // loop above.
                                                if (__datareader.IsDBNull(__fieldName.Key) || __datareader.GetDateTime(__fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (__transactionOnHold) HealthCheckerFeedback.LogTableWarning("drline", __datareader, "Field 'drline.datecreated' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    else HealthCheckerFeedback.LogTableError("drline", __datareader, "Field 'drline.datecreated' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    __dataReaderOk = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                            {
                                                // Same rule as datecreated; the two cases differ
                                                // only in the column named in the message.
                                                if (__datareader.IsDBNull(__fieldName.Key) || __datareader.GetDateTime(__fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (__transactionOnHold) HealthCheckerFeedback.LogTableWarning("drline", __datareader, "Field 'drline.datemodified' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    else HealthCheckerFeedback.LogTableError("drline", __datareader, "Field 'drline.datemodified' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    __dataReaderOk = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "state":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                            {
                                                // A state of 0 or null is empty. Either value also
                                                // makes the on-hold test false, so an empty state is
                                                // always logged as an error, never a warning.
                                                if (__datareader.IsDBNull(__fieldName.Key) || __datareader.GetInt16Safe(__fieldName.Key) == 0)
                                                {
                                                    if (__transactionOnHold) HealthCheckerFeedback.LogTableWarning("drline", __datareader, "Field 'drline.state' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    else HealthCheckerFeedback.LogTableError("drline", __datareader, "Field 'drline.state' value is empty but should have a value", "id", "Id", __dataReaderOk);
                                                    __dataReaderOk = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_lineno":
                                        {
                                            // The lower and upper bounds are tested under separate
                                            // rule flags, so either side can be switched off on
                                            // its own. The != 0 test short-circuits before
                                            // FieldValueIsLess is called. Zero lies inside every
                                            // range in this switch, so skipping it hides no
                                            // out-of-range value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // The bound text in the message is typed separately
                                                    // from this Decimal value, so changing a limit means
                                                    // changing both.
                                                    var __minValue = new Decimal(-999999);
                                                    // FieldValueIsLess is given the column position
                                                    // rather than __fieldValue, so the comparison is
                                                    // made by that helper. __fieldValue only supplies
                                                    // the number shown in the message. Example: -1000000
                                                    // is reported against the -999999 minimum.
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_lineno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Example: 9999999 passes and 10000000 is reported.
                                                    // The negative limit above has one digit fewer than
                                                    // this positive one.
                                                    var __maxValue = new Decimal(9999999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader,string.Format("Field 'drline.dl_lineno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_onorder":
                                        {
                                            // dl_onorder gets a code check and a range check, and
                                            // they overlap: codes 1 to 4 are recognised, while the
                                            // range allows 0 to 9. A value of 5 draws only the
                                            // "Unrecognized code" warning. A value of 12 draws
                                            // that warning plus the "greater than '9'" error. Zero
                                            // draws the warning only, because the range tests skip
                                            // zero. A value of -1 draws the warning plus the "less
                                            // than '0'" error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataValueKeyCheck))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // The decimal is compared exactly with 1, 2, 3 and
                                                    // 4, so a fractional value such as 2.5 is
                                                    // unrecognised. ToKeyDisplayText formats the value
                                                    // for the message.
                                                    if ((__fieldValue != 1) && (__fieldValue != 2) && (__fieldValue != 3) && (__fieldValue != 4))
                                                    {
                                                        { HealthCheckerFeedback.LogTableWarning("drline", __datareader, "Unrecognized code '" + __fieldValue.ToKeyDisplayText() + "' in field 'drline." + __fieldName.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Id", __dataReaderOk); __dataReaderOk = false; }
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // A minimum of 0 makes any negative dl_onorder an
                                                    // error; zero itself never reaches the comparison.
                                                    var __minValue = new Decimal(0);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_onorder' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Example: 9 passes and 10 is reported, even though
                                                    // 5 to 9 are already flagged as unrecognised codes
                                                    // by the check above.
                                                    var __maxValue = new Decimal(9);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_onorder' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_reqqty":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Quantities may run from -99999999 to 999999999.
                                                    // dl_minqty below uses the same pair of limits and
                                                    // the same error wording.
                                                    var __minValue = new Decimal(-99999999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_reqqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Example: 999999999 passes and 1000000000 is
                                                    // reported.
                                                    var __maxValue = new Decimal(999999999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_reqqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_price":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Limits outside the int range are written as long
                                                    // literals (the L suffix) so that the Decimal(long)
                                                    // constructor is used; -99999999999 would not fit in
                                                    // an int. dl_value and dl_discv share these limits.
                                                    var __minValue = new Decimal(-99999999999L);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_price' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Example: 999999999999 passes and 1000000000000 is
                                                    // reported as an error for dl_price.
                                                    var __maxValue = new Decimal(999999999999L);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_price' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_value":
                                        {
                                            // dl_value, dl_discp and dl_discv report out-of-range
                                            // values as warnings with "expected" wording. The
                                            // other numeric columns report errors with "allowed"
                                            // wording. The flag is still cleared afterwards, so
                                            // later log calls in the scan pass false.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    var __minValue = new Decimal(-99999999999L);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("drline", __datareader, string.Format("Field 'drline.dl_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Same upper limit as dl_price, but breaching it
                                                    // here gives a warning rather than an error.
                                                    var __maxValue = new Decimal(999999999999L);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("drline", __datareader, string.Format("Field 'drline.dl_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_discp":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // dl_discp accepts -9999 to 99999. For example,
                                                    // -10000 and 100000 each draw a warning.
                                                    var __minValue = new Decimal(-9999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("drline", __datareader, string.Format("Field 'drline.dl_discp' value '{0}' is less than the expected minimum value '-9999' for this field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Example: 99999 passes and 100000 is reported as a
                                                    // warning.
                                                    var __maxValue = new Decimal(99999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("drline", __datareader, string.Format("Field 'drline.dl_discp' value '{0}' is greater than the expected maximum value '99999' for this field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_discv":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    var __minValue = new Decimal(-99999999999L);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("drline", __datareader, string.Format("Field 'drline.dl_discv' value '{0}' is less than the expected minimum value '-99999999999' for this field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Same limits as dl_value; a breach here is also
                                                    // only a warning.
                                                    var __maxValue = new Decimal(999999999999L);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("drline", __datareader, string.Format("Field 'drline.dl_discv' value '{0}' is greater than the expected maximum value '999999999999' for this field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "dl_minqty":
                                        {
                                            // dl_minqty is checked against the same limits as
                                            // dl_reqqty and reports errors, not warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalMinus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    var __minValue = new Decimal(-99999999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsLess(__fieldName.Key, __minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_minqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DecimalPlus))
                                            {
                                                if (!__datareader.IsDBNull(__fieldName.Key))
                                                {
                                                    var __fieldValue = __datareader.GetDecimalSafe(__fieldName.Key);
                                                    // Example: 999999999 passes and 1000000000 is
                                                    // reported as an error.
                                                    var __maxValue = new Decimal(999999999);
                                                    if ((__fieldValue != 0) && __datareader.FieldValueIsGreater(__fieldName.Key, __maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("drline", __datareader, string.Format("Field 'drline.dl_minqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", __fieldValue), "id", "Id", __dataReaderOk);
                                                        __dataReaderOk = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        
                        // Close the DataReader
                        __datareader.Close();
                        // The reader has been closed at this point, so the duplicate and orphan
                        // queries below never run while this one is open.
                        __datareader = null;
                    }
                    
                    // Logged even when the reader was null or the scan stopped on cancellation,
                    // which closes the timing entry opened before the query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.drline,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateFields))
                {
                    // The start and end times are logged whenever the rule is on, even when
                    // cancellation or pre-migration mode skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.drline,Summary,Duplicates");
                    // In pre-migration mode duplicates are not searched for at all, just as the id
                    // check above ignores zero ids in that mode.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false)
                    {
                        // Without an id column there is nothing to group on. The check is skipped
                        // without a message, while the timing entries are still written.
                        if (__allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row per repeated id value, not one per record.
                            // For example, id 42 stored three times gives a single row with count
                            // 3, and so a single error. Cancellation is checked only before this
                            // query, not inside the loop.
                            SqlDataReader __datareader = Database.GetDataReader("SELECT [id], count(*) FROM [drline] GROUP BY [id] HAVING count(*) > 1", "drline");
                            // A null reader skips the loop without a message.
                            if (__datareader != null)
                            {
                                int __checkCount = 0;                              
                                while (__datareader.Read() == true)
                                {
                                    // GetExpression("id") supplies the value shown in the message.
                                    // The last argument is true for the first row and again each
                                    // time the counter wraps.
                                    HealthCheckerFeedback.LogTableError("drline", __datareader, "Duplicate values '" + __datareader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (__checkCount == 0));
                                    __checkCount++;
                                    // Resetting at 100000 makes the last argument true again on
                                    // rows 100001, 200001 and so on.
                                    if (__checkCount == 100000) __checkCount = 0;
                                }
                                
                                // Close the DataReader
                                __datareader.Close();
                                __datareader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.drline,Summary,Duplicates");
                }

                // Check for orphans
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // Two parents are checked independently: pname through dl_account, and cname
                    // through dl_cnref. Each check needs the child column tested here and the
                    // parent column tested below; if either is missing, that check is skipped
                    // without a message.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && __allFields.Contains("dl_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.drline,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's column list is fetched first, so that a pname table without
                        // pn_account skips the join instead of running a query against a column
                        // that is not there.
                        string[] __columns = Database.GetAllFieldNames("pname", "drline");
                        if (__columns.Contains("pn_account"))
                        {
                            // The LEFT OUTER JOIN keeps every line and fills the parent side with
                            // NULLs where no pname row matches; the IS NULL filter keeps only
                            // those lines. The <> '' test drops blank keys. Because NULL <> '' is
                            // not true in SQL, a NULL dl_account is dropped as well. Every
                            // orphaned line is returned, so five lines pointing at the same
                            // missing account give five errors.
                            SqlDataReader __datareader = Database.GetDataReader("SELECT child.* FROM [drline] child LEFT OUTER JOIN [pname] parent on child.[dl_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[dl_account] <> '') ", "drline");
                            if (__datareader != null)
                            {
                                int __checkCount = 0;
                                while (__datareader.Read() == true)
                                {
                                    // The displayed key is read by name from the child.* columns.
                                    // The last argument follows the same counter pattern as the
                                    // duplicate loop.
                                    HealthCheckerFeedback.LogTableError("drline", __datareader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + __datareader["dl_account"].ToKeyDisplayText() + "'", "id", "Id", (__checkCount == 0));
                                    __checkCount++;
                                    if (__checkCount == 100000) __checkCount = 0;
                                }
                                __datareader.Close();
                                __datareader = null;
                            }
                        }
                        // Closes the pname timing entry even when pn_account was missing or the
                        // reader was null.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.drline,pname,Orphans");
                    }
                    // The cname check runs whether or not the pname check found orphans; only
                    // cancellation or a missing dl_cnref column skips it.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && __allFields.Contains("dl_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.drline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // As with pname, the parent's column list is checked for cn_ref before the
                        // join is attempted.
                        string[] __columns = Database.GetAllFieldNames("cname", "drline");
                        if (__columns.Contains("cn_ref"))
                        {
                            // Same join pattern as for pname, matching dl_cnref to cn_ref; blank
                            // and NULL references are left out, and each orphaned line is reported
                            // on its own.
                            SqlDataReader __datareader = Database.GetDataReader("SELECT child.* FROM [drline] child LEFT OUTER JOIN [cname] parent on child.[dl_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[dl_cnref] <> '') ", "drline");
                            if (__datareader != null)
                            {
                                int __checkCount = 0;
                                while (__datareader.Read() == true)
                                {
                                    HealthCheckerFeedback.LogTableError("drline", __datareader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + __datareader["dl_cnref"].ToKeyDisplayText() + "'", "id", "Id", (__checkCount == 0));
                                    __checkCount++;
                                    if (__checkCount == 100000) __checkCount = 0;
                                }
                                __datareader.Close();
                                __datareader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.drline,cname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.drline,Orphans");
                }
            }
            // Pairs with the LogPhaseStart at the top of the method and runs whether or not the
            // table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        
        #endregion
    }
}
