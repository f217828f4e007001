/*
 * Checks the stran table of a SQL Server company database and reports each problem found through
 * HealthCheckerFeedback, as an error or a warning. When the table exists, its column names are
 * read once and used to build three column lists: columns whose values must be readable, date
 * columns, and columns with per-field value rules. One forward pass over SELECT * applies those
 * lists row by row, sharing the showTableName flag across rows and a per-row list of unreadable
 * columns. Separate SQL queries then look for duplicate id values and for stran rows whose
 * st_account, st_fcurr or st_rcode has no parent row in sname, zxchg or sreasn. Each stage is
 * gated by DoCheckRule and the cancellation flag, and is timed between LogStartTime and LogEndTime
 * labels.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
    #region Table Validation

        /// <summary>
        /// Runs every check for one table inside a single feedback phase. LogPhaseStart opens the
        /// phase and the LogPhaseEnd call at the end of the method closes it on both paths, whether
        /// or not the table exists. Nothing is returned: all outcomes go to HealthCheckerFeedback.
        /// A cancelled run stops reading rows in the main pass and does not start the duplicate or
        /// orphan stages.
        /// </summary>
        private void ValidateTable_stran()
        {
            // Validate the table
            HealthCheckerFeedback.LogPhaseStart("Table stran", "stran", "Transactions");
            // An absent table is not reported here. The method falls straight through to
            // LogPhaseEnd, so the phase is logged with no messages.
            if (this.Database.DoesTableExist("stran"))
            {
                // Every later list is built only from names found in this array. A column that is
                // not in the table is therefore never read, validated or counted, and produces no
                // message about itself. The second argument is String.Empty here and "stran" when
                // the orphan checks fetch other tables' columns.
                string[] allFieldNames = this.Database.GetAllFieldNames("stran", String.Empty);

                // Compile a list of all Required Fields that should exist
                List<string> requiredFieldNames = new List<string>();
                // Despite the rule name, a column is added only when it already exists in
                // allFieldNames, so this list never reports an absent column. It names the columns
                // whose value on each row is read once just to prove it can be read. With the
                // RequiredFieldExists rule off, the list stays empty, and the main pass does no
                // read probes and writes no batch progress messages.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("id")) requiredFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_trvalue")) requiredFieldNames.Add("st_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_vatval")) requiredFieldNames.Add("st_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_trbal")) requiredFieldNames.Add("st_trbal");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_payflag")) requiredFieldNames.Add("st_payflag");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_set1day")) requiredFieldNames.Add("st_set1day");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_set1")) requiredFieldNames.Add("st_set1");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_set2day")) requiredFieldNames.Add("st_set2day");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_set2")) requiredFieldNames.Add("st_set2");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_fcrate")) requiredFieldNames.Add("st_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_fcdec")) requiredFieldNames.Add("st_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_fcval")) requiredFieldNames.Add("st_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_fcbal")) requiredFieldNames.Add("st_fcbal");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_editx")) requiredFieldNames.Add("st_editx");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_edivn")) requiredFieldNames.Add("st_edivn");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_advallc")) requiredFieldNames.Add("st_advallc");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_fadval")) requiredFieldNames.Add("st_fadval");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_euro")) requiredFieldNames.Add("st_euro");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_payadvl")) requiredFieldNames.Add("st_payadvl");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_gateid")) requiredFieldNames.Add("st_gateid");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_gatetr")) requiredFieldNames.Add("st_gatetr");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_adjsv")) requiredFieldNames.Add("st_adjsv");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("st_fcvat")) requiredFieldNames.Add("st_fcvat");
                // The list holds at most 24 names. jxservid appears only here and not in
                // fieldsToCheck, so the only test for that column is whether its value can be
                // read. The other 23 names also have a case in the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredFieldExists) && allFieldNames.Contains("jxservid")) requiredFieldNames.Add("jxservid");

                // Compiles a list of all Date Fields that should exist
                List<KeyValuePair<int, string>> dateFieldElements = new List<KeyValuePair<int, string>>();
                // Each entry pairs a column's position in allFieldNames with its name. The
                // position is later passed straight to reader.IsDBNull and reader.GetDateTime as
                // an ordinal. That reaches the intended column only while SELECT * returns columns
                // in the same order as allFieldNames lists them.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("datecreated")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("datemodified")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // st_trdate is also in fieldsToCheck, so the same column goes through two
                // different tests. Here it gets the year-range test; in the switch it gets the
                // null-or-VariantBlankDate empty test. One row can therefore produce two messages
                // for this column.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_trdate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_trdate"), "st_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_crdate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_crdate"), "st_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_payday")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_payday"), "st_payday"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_dueday")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_dueday"), "st_dueday"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_pedate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_pedate"), "st_pedate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_extdate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_extdate"), "st_extdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_lupdate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_lupdate"), "st_lupdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_rdate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_rdate"), "st_rdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_nlpdate")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_nlpdate"), "st_nlpdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_lastrec")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_lastrec"), "st_lastrec"));
                // The list holds at most 13 columns. Like the required list, it is empty when its
                // rule is off, which turns off the date-range loop for every row.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldExists) && allFieldNames.Contains("st_taxpoin")) dateFieldElements.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_taxpoin"), "st_taxpoin"));


                // Compile a list of all Fields that should be validated
                List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is not gated by any rule, so each of the 32
                // named columns that exists in the table is added. The rule checks happen per case
                // inside the switch. The Key serves as a reader ordinal and the Value selects the
                // switch case, so a name added here without a matching case is visited but never
                // checked.
                if (allFieldNames.Contains("id")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is validated like any other column. Its raw value on each row also decides
                // whether empty-value findings on that row are logged as warnings rather than
                // errors.
                if (allFieldNames.Contains("state")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("st_account")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_account"), "st_account"));
                if (allFieldNames.Contains("st_trdate")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_trdate"), "st_trdate"));
                if (allFieldNames.Contains("st_trref")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_trref"), "st_trref"));
                if (allFieldNames.Contains("st_trtype")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_trtype"), "st_trtype"));
                if (allFieldNames.Contains("st_trvalue")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_trvalue"), "st_trvalue"));
                if (allFieldNames.Contains("st_vatval")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_vatval"), "st_vatval"));
                if (allFieldNames.Contains("st_trbal")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_trbal"), "st_trbal"));
                if (allFieldNames.Contains("st_paid")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_paid"), "st_paid"));
                if (allFieldNames.Contains("st_advance")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_advance"), "st_advance"));
                if (allFieldNames.Contains("st_payflag")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_payflag"), "st_payflag"));
                if (allFieldNames.Contains("st_set1day")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_set1day"), "st_set1day"));
                if (allFieldNames.Contains("st_set1")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_set1"), "st_set1"));
                if (allFieldNames.Contains("st_set2day")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_set2day"), "st_set2day"));
                if (allFieldNames.Contains("st_set2")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_set2"), "st_set2"));
                if (allFieldNames.Contains("st_fcrate")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_fcrate"), "st_fcrate"));
                if (allFieldNames.Contains("st_fcdec")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_fcdec"), "st_fcdec"));
                if (allFieldNames.Contains("st_fcval")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_fcval"), "st_fcval"));
                if (allFieldNames.Contains("st_fcbal")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_fcbal"), "st_fcbal"));
                if (allFieldNames.Contains("st_editx")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_editx"), "st_editx"));
                if (allFieldNames.Contains("st_edivn")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_edivn"), "st_edivn"));
                if (allFieldNames.Contains("st_advallc")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_advallc"), "st_advallc"));
                if (allFieldNames.Contains("st_fadval")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_fadval"), "st_fadval"));
                if (allFieldNames.Contains("st_euro")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_euro"), "st_euro"));
                if (allFieldNames.Contains("st_payadvl")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_payadvl"), "st_payadvl"));
                if (allFieldNames.Contains("st_gateid")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_gateid"), "st_gateid"));
                if (allFieldNames.Contains("st_gatetr")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_gatetr"), "st_gatetr"));
                if (allFieldNames.Contains("st_adjsv")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_adjsv"), "st_adjsv"));
                // The order of this list sets the order of messages within a row. For example, a
                // problem in id is logged before a problem in st_fcvat on the same row.
                if (allFieldNames.Contains("st_fcvat")) fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("st_fcvat"), "st_fcvat"));


                // fieldsToCheck ignores the rule switches, so this condition holds whenever the
                // table has any of its 32 columns, even with every rule turned off. In that case
                // the pass still reads every row, and every case finds its DoCheckRule false. The
                // condition is false only for a table that has none of the listed columns.
                if ((requiredFieldNames.Count > 0) || (dateFieldElements.Count > 0) || (fieldsToCheck.Count > 0))
                {
                    // Open the table 
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The label opened here is closed by the LogEndTime after the reader block.
                    // The timing is therefore recorded even when no reader could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.stran,Summary,Invalid values");
                    // The whole table is streamed once with SELECT *, so every column is fetched
                    // even though only listed ones are examined. All three per-row stages below
                    // work on the same current row.
                    System.Data.SqlClient.SqlDataReader reader = this.Database.GetDataReader(@"SELECT * FROM [stran]", "stran", String.Empty);
                    // A null reader skips the pass without any message from this method, leaving
                    // only the start and end timings.
                    if (reader != null)
                    {
                        // countDown counts individual reads in the required-column loop, not rows.
                        // It wraps at 100000 and triggers a progress message each time.
                        int countDown = 0;
                        // showTableName starts true and is shared by every row of the pass. Once
                        // an error or warning that passes it has been logged, it stays false, so
                        // only the first such message goes out with it set. The date checks pass a
                        // literal true instead, so they neither read nor clear this flag.
                        bool showTableName = true;
                        // row counts progress batches, not table rows. It rises by one each time
                        // countDown reaches 100000.
                        int row = 0;
                        // testValue only receives each probe read and is never inspected. What
                        // matters is whether the read throws.
                        string testValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the pass once
                        // the current row is finished. The reader is still closed and the end
                        // timing is still logged.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Check the Required Fields are all valued
                            List<string> readErrorFields = new List<string>();
                            // readErrorFields is rebuilt for each row. It lists only the required
                            // columns whose read threw InvalidOperationException on that row, and
                            // the switch below skips those columns for that row alone.
                            foreach (string requiredFieldElement in requiredFieldNames)
                            {
                                // Check the Required Fields can be read from the reader
                                try
                                {
                                    // Reading by name and converting to string forces the provider
                                    // to produce the value, which is where an out-of-range stored
                                    // value fails. The string itself is discarded.
                                    testValue = reader[requiredFieldElement].ToString();
                                }
                                catch (InvalidOperationException operationException)
                                {
                                    // The exception message is matched by its leading text. When
                                    // it begins with the provider's wording about being unable to
                                    // determine a Decimal value, the logged text says the value is
                                    // too large for the field. Any other InvalidOperationException
                                    // has its own message appended instead. Both forms are logged
                                    // as errors.
                                    if (operationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("stran", reader, "Cannot read value from 'stran." + requiredFieldElement + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showTableName);
                                    else
                                        HealthCheckerFeedback.LogTableError("stran", reader, "Cannot read value from 'stran." + requiredFieldElement + "'. Reason: " + operationException.Message + ".", "id", "Unique ID", showTableName);
                                    // Recording the column here makes the switch skip it on this
                                    // row, so the switch does not read the same value again.
                                    readErrorFields.Add(requiredFieldElement);
                                    // Only show the first one
                                    showTableName = false;
                                }
                                catch (Exception anyException)
                                {
                                    // Any other exception is also logged as an error, but the
                                    // column is not added to readErrorFields. The switch still
                                    // runs its checks on that column for this row.
                                    HealthCheckerFeedback.LogTableError("stran", reader, "Cannot read value from 'stran." + requiredFieldElement + "'. Reason: " + anyException.Message + ".", "id", "Unique ID", showTableName);
                                    // Only show the first one
                                    showTableName = false;
                                }

                                // Check if we need to notify that it's ready to come out
                                countDown++;
                                // The count rises once per required-column read, so the interval
                                // in rows depends on the list size. With all 24 required columns
                                // present, 100000 reads take about 4,167 rows (100000 / 24 ≈
                                // 4166.7). The counter and batch number carry over from row to row
                                // and are never reset per row.
                                if (countDown == 100000)
                                {
                                    // Batch numbers start at 1, so the first progress message
                                    // reports batch 1 after the first 100000 reads.
                                    row++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", row));
                                    countDown = 0;
                                }
                            }

                            // Check Date Fields for valid values
                            foreach (KeyValuePair<int, string> dateFieldElement in dateFieldElements)
                            {
                                // Check if the date is in an acceptable range.
                                if ((!reader.IsDBNull(dateFieldElement.Key)) && reader.GetDateTime(dateFieldElement.Key).Year < 1899)
                                {
                                    // This is reached only for a non-null date whose year is 1898
                                    // or earlier; a year of exactly 1899 passes. The value is
                                    // fetched again so the message can show it as dd/MM/yyyy.
                                    // Example: 15/03/1850 is logged as a suspect-date warning,
                                    // while 01/01/1700 falls below 1753 and is logged as an error.
                                    DateTime date = reader.GetDateTime(dateFieldElement.Key);
                                    // 1753 is the first year the SQL Server datetime type can
                                    // hold, which is the limit the error text names. Years 1753 to
                                    // 1898 are storable but are flagged as very old.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("stran", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateFieldElement.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateFieldElement.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check the Fields to check for valid data
                            bool showValueEmptyUsingWarning = allFieldNames.Contains("state") && (reader["state"].ToString() == "2");
                            // Each row's columns are visited in fieldsToCheck order, and each case
                            // runs its own enabled rules. Rules on one column are independent of
                            // each other, so a single value can produce more than one message.
                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheck)
                            {
                                // Check if the Field errors on reading (value is too large etc.)
                                if (!readErrorFields.Contains(fieldToCheck.Value))
                                {
                                    // The cases fall into three kinds. Mandatory columns are
                                    // tested for null or an empty value. Key-code columns are
                                    // tested against a fixed set of codes. Numeric columns are
                                    // tested against a lower and an upper bound.
                                    switch (fieldToCheck.Value)
                                    {
                                        // [VALUES CANNOT BE EMPTY]
                                        case "id":
                                            // The MandatoryNotEmpty rule treats null and zero the
                                            // same way, so an id of 0 is reported as empty just
                                            // like a null id.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                // Null is tested first, and the || short-circuits,
                                                // so GetInt32Safe is called only on a non-null
                                                // value.
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetInt32Safe(fieldToCheck.Key) == 0))
                                                {
                                                    // The severity depends on the row's state: when
                                                    // state reads "2" this is a warning, otherwise an
                                                    // error. The message text is the same either way.
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.id' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.id' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    // Cleared after the first message, so every later
                                                    // message in the pass is sent with the flag off.
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        // datecreated, datemodified and st_trdate share one test:
                                        // null, or equal to VariantBlankDate, counts as empty.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                // Any other date passes this test, however old it
                                                // is, and is left to the date-range loop above.
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.datecreated' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.datecreated' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        // Same test as datecreated. When both columns are empty on
                                        // one row, datecreated is reported first because of the
                                        // list order.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.datemodified' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.datemodified' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                // state is read as a 16-bit integer, and 0 counts as
                                                // empty. The warning switch looks for the string
                                                // "2", so a row whose state is 0 or null always gets
                                                // an error here, never a warning.
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetInt16Safe(fieldToCheck.Key) == 0))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.state' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.state' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        // st_account and st_trref are text columns tested for null
                                        // or "" as returned by GetStringSafe. st_account is also
                                        // the key for the sname orphan check, where blank values
                                        // are excluded rather than reported.
                                        case "st_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetStringSafe(fieldToCheck.Key) == ""))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.st_account' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.st_account' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        case "st_trdate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.st_trdate' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.st_trdate' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        // st_trref has only the mandatory rule; no code set is
                                        // checked for it.
                                        case "st_trref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetStringSafe(fieldToCheck.Key) == ""))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.st_trref' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.st_trref' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        case "st_trtype":
                                            // st_trtype has two independent rules. The code test
                                            // accepts exactly I, C, A, R, D, F and B, compared
                                            // case-sensitively as whole strings, and warns about
                                            // anything else. The empty string is not in that set,
                                            // so an empty st_trtype is reported here as an
                                            // unrecognised code and below as an empty mandatory
                                            // value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodes))
                                            {
                                                // Field is a keyCode field so may have a specific set of valid codes
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    string value = reader.GetStringSafe(fieldToCheck.Key);
                                                    // Validate that it has one of the valid codes [I, C, A, R, D, F, B]
                                                    if (((value != "I") && (value != "C")) && ((value != "A") && (value != "R"))
                                                                                 && ((value != "D") && (value != "F")) && (value != "B"))
                                                    {
                                                        // ToKeyDisplayText is applied to the stored value
                                                        // before it is put into the message. The recognised
                                                        // codes are listed in alphabetical order, not in the
                                                        // order tested.
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + fieldToCheck.Value + "'. Recognized codes are 'A, B, C, D, F, I, R'", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            // Runs whether or not the code test fired. A null
                                            // st_trtype skips the code test, which needs a value,
                                            // but is caught here as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryNotEmpty))
                                            {
                                                if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetStringSafe(fieldToCheck.Key) == ""))
                                                {
                                                    if (showValueEmptyUsingWarning)
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Field 'stran.st_trtype' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", reader, "Field 'stran.st_trtype' value is empty but should have a value", "id", "Unique ID", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                            break;
                                        case "st_trvalue":
                                            // st_trvalue, st_vatval and st_trbal share the bounds
                                            // -999999999999 and 9999999999999 and log only
                                            // warnings. A zero value skips both comparisons;
                                            // otherwise FieldValueIsLess and FieldValueIsGreater
                                            // compare the column against the bound. Example:
                                            // 10000000000000 exceeds 9999999999999 and gives a
                                            // warning, and -1000000000000 is below -999999999999
                                            // and also gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    // value is used for the zero shortcut and for the
                                                    // message text. The comparison itself goes through
                                                    // the reader and the column ordinal, not through
                                                    // this local.
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999999.0M;
                                                    // 0 lies inside these bounds, so the zero shortcut
                                                    // cannot change the outcome here; it only avoids the
                                                    // comparison call.
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_trvalue' value '{value}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            // The maximum check reads the value again and runs
                                            // independently of the minimum check. With both rules
                                            // on, a column still yields at most one of the two
                                            // messages, because no value is below the minimum and
                                            // above the maximum at once.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        // Each lower bound in this switch has one digit
                                                        // fewer than its upper bound; here it is 12 nines
                                                        // against 13.
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_trvalue' value '{value}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_vatval uses exactly the same bounds and warning
                                        // severity as st_trvalue.
                                        case "st_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_vatval' value '{value}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_vatval' value '{value}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_trbal also matches st_trvalue's bounds and severity.
                                        case "st_trbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_trbal' value '{value}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_trbal' value '{value}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_paid":
                                            // st_paid accepts an empty string or one of A, B and
                                            // P. A null value is skipped entirely, so null and
                                            // empty both pass. Anything else, such as a lower-case
                                            // "a", gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodes))
                                            {
                                                // Field is a keyCode field so may have a specific set of valid codes
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    string value = reader.GetStringSafe(fieldToCheck.Key);
                                                    if ((value != "") && ((value != "A") && (value != "B") && (value != "P")))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + fieldToCheck.Value + "'. Recognized codes are '[Empty], A, B, P'", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_advance":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodes))
                                            {
                                                // Field is a keyCode field so may have a specific set of valid codes
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    // st_advance accepts an empty string, N or Y. For
                                                    // example, "y" or "YES" is reported as unrecognised,
                                                    // and null is not examined.
                                                    string value = reader.GetStringSafe(fieldToCheck.Key);
                                                    // Validate that it has one of the valid codes [N, Y]
                                                    if ((value != "") && ((value != "N") && (value != "Y")))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + fieldToCheck.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_payflag":
                                            // st_payflag is held to -9999 through 99999. Unlike
                                            // the money columns, an out-of-range value here is
                                            // logged as an error rather than a warning. Example:
                                            // 100000 is above 99999 and gives an error, while 0 is
                                            // skipped by the shortcut.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        // Error messages in this switch say "allowed ...
                                                        // that should be stored in the database field", and
                                                        // warning messages say "expected ... for this
                                                        // field". The wording marks which severity group a
                                                        // column belongs to.
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_payflag' value '{value}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_payflag' value '{value}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set1day":
                                            // st_set1day, st_set2day and st_edivn all use -9 to 99
                                            // and log errors. Example: -10 is reported as below
                                            // the minimum and 100 as above the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_set1day' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_set1day' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set1":
                                            // st_set1 and st_set2 share -999999999 to 9999999999
                                            // and log warnings, not errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_set1' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_set1' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set2day":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_set2day' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_set2day' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_set2' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_set2' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcrate":
                                            // st_fcrate is bounded by -9999999999 and 99999999999
                                            // and logs warnings. st_payadvl uses the same pair
                                            // with warnings, and st_fcvat uses it with errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_fcrate' value '{value}' is less than the expected minimum value '-9999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_fcrate' value '{value}' is greater than the expected maximum value '99999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcdec":
                                            // st_fcdec, st_gatetr and st_adjsv are bounded by 0
                                            // and 9 and logged as errors. With a lower bound of 0
                                            // the zero shortcut has no effect, and the minimum
                                            // test reports only negative values, such as -1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = 0;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcdec' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    // A stored 10 here is above 9 and gives an error.
                                                    decimal maxValue = 9.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcdec' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_fcval, st_fcbal and st_fadval share -99999999999 to
                                        // 999999999999 and log errors. st_advallc uses the same
                                        // bounds but only warns.
                                        case "st_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -99999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcval' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcval' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -99999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcbal' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcbal' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_editx and st_gateid share -999999999 to 9999999999
                                        // and log errors. These are the same numbers that st_set1
                                        // and st_set2 use for warnings.
                                        case "st_editx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_editx' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_editx' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_edivn uses the same -9 to 99 range and error severity
                                        // as st_set1day and st_set2day.
                                        case "st_edivn":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_edivn' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_edivn' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds as st_fcval, but findings are logged as
                                        // warnings.
                                        case "st_advallc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -99999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_advallc' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_advallc' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fadval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -99999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fadval' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fadval' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_euro is bounded by -99999999 and 999999999 and warns.
                                        // Example: 1000000000 is one above the maximum and gives a
                                        // warning.
                                        case "st_euro":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -99999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_euro' value '{value}' is less than the expected minimum value '-99999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_euro' value '{value}' is greater than the expected maximum value '999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds as st_fcrate, logged as warnings.
                                        case "st_payadvl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_payadvl' value '{value}' is less than the expected minimum value '-9999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, $"Field 'stran.st_payadvl' value '{value}' is greater than the expected maximum value '99999999999' for this field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and error severity as st_editx.
                                        case "st_gateid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_gateid' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_gateid' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same 0 to 9 range and error severity as st_fcdec.
                                        case "st_gatetr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = 0;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_gatetr' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_gatetr' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // st_adjsv is read as a decimal and checked three ways,
                                        // each independent. The code test accepts 0, 1 and 2 and
                                        // warns otherwise; the range tests then give errors
                                        // outside 0 to 9. Example: 5 is an unrecognised code but
                                        // inside the range, so it gets one warning; 12 gets that
                                        // warning plus a maximum error; -1 gets the warning plus a
                                        // minimum error.
                                        case "st_adjsv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodes))
                                            {
                                                // Field is a keyCode field so may have a specific set of valid codes
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    // Validate it has one of the valid codes [0, 1, 2]
                                                    if ((value != 0) && ((value != 1) && (value != 2)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + fieldToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = 0;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_adjsv' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 9.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_adjsv' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds as st_fcrate and st_payadvl, but logged as
                                        // errors.
                                        case "st_fcvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal minValue = -9999999999.0M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsLess<decimal>(fieldToCheck.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcvat' value '{value}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(fieldToCheck.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(fieldToCheck.Key);
                                                    decimal maxValue = 99999999999.00M;
                                                    if ((value != 0.00M) && (reader.FieldValueIsGreater<decimal>(fieldToCheck.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", reader, $"Field 'stran.st_fcvat' value '{value}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Unique ID", showTableName);
                                                        showTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Finished so close the connection
                        reader.Close();
                        // Closed once the pass ends, whether it ran out of rows or stopped on
                        // cancellation.
                        reader = null;
                    }

                    // Closes the invalid-values timing opened before GetDataReader, including when
                    // the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.stran,Summary,Invalid values");
                }

                // The duplicate check has its own rule switch and runs even when the
                // invalid-values pass was skipped. Its timing labels are logged even when the run
                // is already cancelled or the table has no id column; in that case no query runs
                // between them.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.stran,Summary,Duplicates");
                    // Check for duplicates
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allFieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // SQL Server groups the rows by id and returns only ids that occur more
                        // than once, together with their count. Each returned row therefore stands
                        // for one duplicated value, not for each copy. Example: an id stored three
                        // times yields one row and one error message.
                        System.Data.SqlClient.SqlDataReader reader = this.Database.GetDataReader(@"SELECT [id], count(*) FROM [stran] GROUP BY [id] HAVING count(*) > 1", "stran", String.Empty);
                        if (reader != null)
                        {
                            int countDown = 0;
                            while (reader.Read())
                            {
                                // The last argument is true on the first duplicate and again
                                // whenever countDown wraps. With the reset below, it is true for
                                // returned rows 1, 100001, 200001 and so on. The id shown is taken
                                // from the grouped row through GetExpression.
                                HealthCheckerFeedback.LogTableError("stran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (countDown == 0));
                                countDown++;
                                // Resetting at 100000 is what makes the flag recur. Unlike the
                                // main pass, this loop writes no progress message and does not
                                // check cancellation between rows.
                                if (countDown == 100000) countDown = 0;
                            }
                            // Finished so close the connection
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.stran,Summary,Duplicates");
                }

                // Three independent orphan checks follow. Each runs only when stran has the
                // foreign key column, the run is not cancelled, and the parent table has the
                // matching key column. Each selects stran rows whose non-empty key has no match in
                // the parent and logs one error per such row.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Check for orphans
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allFieldNames.Contains("st_account")))
                    {
                        // The timing label names both stran and the parent table. It is opened
                        // only after the column and cancellation tests pass, and it is paired with
                        // its own LogEndTime.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.stran,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are fetched separately for each check.
                        string[] checkTableAllFields = this.Database.GetAllFieldNames("sname", "stran");
                        // The parent's key column is looked up in its own field list, so no query
                        // is built against a parent that lacks it. If sname has no sn_account
                        // column, nothing is reported, but the timing labels are still logged.
                        if (checkTableAllFields.Contains("sn_account"))
                        {
                            // The LEFT OUTER JOIN keeps every stran row and leaves the parent
                            // columns null where no sname row matches, so parent.sn_account IS
                            // NULL picks out the orphans. The <> '' test drops blank keys, and
                            // under SQL comparison rules a NULL st_account also fails it, so null
                            // and blank keys are never reported. Example: a row whose st_account
                            // is 'X1' with no sname row 'X1' is returned; a row with '' is not.
                            System.Data.SqlClient.SqlDataReader reader = this.Database.GetDataReader(@"SELECT child.* FROM [stran] child LEFT OUTER JOIN [sname] parent on child.[st_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[st_account] <> '') ", "stran", String.Empty);
                            if (reader != null)
                            {
                                int countDown = 0;
                                while (reader.Read())
                                {
                                    // child.* returns the full stran row, so the message can show
                                    // the unmatched st_account value. The first-row flag uses the
                                    // same 100000 wrap as the duplicate check.
                                    HealthCheckerFeedback.LogTableError("stran", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["st_account"].ToKeyDisplayText() + "'", "id", "Unique ID", (countDown == 0));
                                    countDown++;
                                    if (countDown == 100000) countDown = 0;
                                }
                                // Finished so close the connection
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Closes the sname timing even when the parent lacked sn_account or the
                        // reader was null.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.stran,sname,Orphans");
                    }
                    // Check for orphans
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allFieldNames.Contains("st_fcurr")))
                    {
                        // Same pattern with st_fcurr as the key and zxchg.xc_curr as the parent
                        // column. Blank and null st_fcurr values are excluded by the same <> ''
                        // test.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.stran,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] checkTableAllFields = this.Database.GetAllFieldNames("zxchg", "stran");
                        if (checkTableAllFields.Contains("xc_curr"))
                        {
                            // Only the table and column names differ from the sname query; the
                            // join and filter are the same.
                            System.Data.SqlClient.SqlDataReader reader = this.Database.GetDataReader(@"SELECT child.* FROM [stran] child LEFT OUTER JOIN [zxchg] parent on child.[st_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[st_fcurr] <> '') ", "stran", String.Empty);
                            if (reader != null)
                            {
                                int countDown = 0;
                                while (reader.Read())
                                {
                                    // Each message names zxchg and shows the st_fcurr value from
                                    // the unmatched stran row.
                                    HealthCheckerFeedback.LogTableError("stran", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["st_fcurr"].ToKeyDisplayText() + "'", "id", "Unique ID", (countDown == 0));
                                    countDown++;
                                    if (countDown == 100000) countDown = 0;
                                }
                                // Finished so close the connection
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.stran,zxchg,Orphans");
                    }
                    // Check for orphans
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allFieldNames.Contains("st_rcode")))
                    {
                        // The third check compares st_rcode with sreasn.so_code. It runs only when
                        // stran has st_rcode, and it queries only when sreasn has so_code.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.stran,sreasn,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] checkTableAllFields = this.Database.GetAllFieldNames("sreasn", "stran");
                        if (checkTableAllFields.Contains("so_code"))
                        {
                            System.Data.SqlClient.SqlDataReader reader = this.Database.GetDataReader(@"SELECT child.* FROM [stran] child LEFT OUTER JOIN [sreasn] parent on child.[st_rcode] = parent.[so_code] where parent.[so_code] is null and (child.[st_rcode] <> '') ", "stran", String.Empty);
                            if (reader != null)
                            {
                                int countDown = 0;
                                while (reader.Read())
                                {
                                    // Each message names sreasn and shows the st_rcode value from
                                    // the unmatched row, with the first-row flag recurring every
                                    // 100000 rows.
                                    HealthCheckerFeedback.LogTableError("stran", reader, "Referential integrity issue. No matching record can be found in 'sreasn' for foreign key '" + reader["st_rcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (countDown == 0));
                                    countDown++;
                                    if (countDown == 100000) countDown = 0;
                                }
                                // Finished so close the connection
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.stran,sreasn,Orphans");
                    }
                    // Logged after the three checks whenever the Orphans rule is on, whether or
                    // not any of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.stran,Orphans");
                }
            }
            // Closes the phase opened by LogPhaseStart at the top, on every path through the
            // method, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    #endregion

    }
}
