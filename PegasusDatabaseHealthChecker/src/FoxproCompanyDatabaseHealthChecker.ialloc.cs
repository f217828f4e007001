/*
 * Checks the Visual FoxPro company table ialloc for bad data and reports each finding through
 * HealthCheckerFeedback as a table error or warning. ValidateTable_ialloc first reads the table's
 * column names and uses them, with the DoCheckRule settings, to build three column lists. It then
 * makes one pass over every row to look for unreadable numbers, very old dates, empty mandatory
 * fields and out-of-range quantities. After that it runs a grouped query for duplicate id values
 * and left-join queries for rows whose keys have no match in five parent tables. Each stage checks
 * the shared ProcessCancelled flag before it starts, and every stage sits between one
 * LogPhaseStart and one LogPhaseEnd.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table ialloc

        /// <summary>
        /// Validates the table "ialloc"
        /// </summary>
        private void ValidateTable_ialloc()
        {
            // This call is paired with LogPhaseEnd at the bottom of the method, which runs even
            // when ialloc does not exist, so every call leaves a complete phase in the feedback.
            HealthCheckerFeedback.LogPhaseStart("Table ialloc", "ialloc", "Allocations");

            //----------------------------------------------------------

            if (Database.DoesTableExist("ialloc"))
            {
                // fieldNames is the schema snapshot that drives every later check. Each list entry
                // and each relationship query first tests membership here, so a column that this
                // company's ialloc lacks just drops its checks instead of making a query or a
                // reader lookup fail.
                string[] fieldNames = Database.GetAllFieldNames("ialloc", "");
                // these fields shouldn't be negative so we'll check to ensure they're not
                var checkNegativesList = new List<string>();

                // 050 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("id"))
                    checkNegativesList.Add("id");
                // 040 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_quan"))
                    checkNegativesList.Add("it_quan");
                // 030 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_recno"))
                    checkNegativesList.Add("it_recno");
                // 027 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_priorty"))
                    checkNegativesList.Add("it_priorty");
                // 024 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_qtyallc"))
                    checkNegativesList.Add("it_qtyallc");
                // 021 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_qtypick"))
                    checkNegativesList.Add("it_qtypick");
                // 015 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_qtyorig"))
                    checkNegativesList.Add("it_qtyorig");
                // 012 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_qtyedit"))
                    checkNegativesList.Add("it_qtyedit");
                // 010 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_cost"))
                    checkNegativesList.Add("it_cost");
                // 006 N Quantity 18,5
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNegatives) && fieldNames.Contains("it_pqty"))
                    checkNegativesList.Add("it_pqty");
                // E D Date and Time 8 10 8 98 14
                var checkDatesList = new List<KeyValuePair<int, string>>();
                // Each date entry pairs a reader ordinal with the column name. The ordinal is the
                // GetArrayIndex position plus one because the row query below selects RecNo() as
                // its first column, which moves every table column along by one. For example, if
                // it_date is at position 3 in fieldNames, the reader reads it from column 4.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("datecreated"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // 174 D Date 8 10 8 55 13
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("datemodified"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // 063 D Date 8 10 8 10 10 10
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("it_date"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_date") + 1, "it_date"));
                // 067 D Date 8 10 8 10 10 10
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("it_due"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_due") + 1, "it_due"));
                // 022 D Date 8 10 8 10 10 10
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("it_dteallc"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_dteallc") + 1, "it_dteallc"));
                // 020 D Date 8 10 8 10 10 10
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("it_dtepick"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_dtepick") + 1, "it_dtepick"));
                // 008 D Date 8 10 8 10 10 10
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fieldNames.Contains("it_orddate"))
                    checkDatesList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_orddate") + 1, "it_orddate"));

                // check for invalid values
                var validValueCheckFieldList = new List<KeyValuePair<int, string>>();
                // 050 N Quantity 18,5
                if (fieldNames.Contains("id"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id")+1, "id"));
                // E D Date and Time 8 10 8 98 14
                if (fieldNames.Contains("datecreated"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated")+1, "datecreated"));
                // 174 D Date 8 10 8 55 13
                if (fieldNames.Contains("datemodified"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified")+1, "datemodified"));
                // 117 I Short Integer 2
                if (fieldNames.Contains("state"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state")+1, "state"));
                // 040 N Quantity 18,5
                if (fieldNames.Contains("it_quan"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_quan")+1, "it_quan"));
                // 030 N Quantity 18,5
                if (fieldNames.Contains("it_recno"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_recno")+1, "it_recno"));
                // 027 N Quantity 18,5
                if (fieldNames.Contains("it_priorty"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_priorty")+1, "it_priorty"));
                // 024 N Quantity 18,5
                if (fieldNames.Contains("it_qtyallc"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyallc")+1, "it_qtyallc"));
                // 021 N Quantity 18,5
                if (fieldNames.Contains("it_qtypick"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtypick")+1, "it_qtypick"));
                // 015 N Quantity 18,5
                if (fieldNames.Contains("it_qtyorig"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyorig")+1, "it_qtyorig"));
                // 012 N Quantity 18,5
                if (fieldNames.Contains("it_qtyedit"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_qtyedit")+1, "it_qtyedit"));
                // 010 N Quantity 18,5
                if (fieldNames.Contains("it_cost"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_cost")+1, "it_cost"));
                // 006 N Quantity 18,5
                if (fieldNames.Contains("it_pqty"))
                    validValueCheckFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("it_pqty")+1, "it_pqty"));
                // The row pass runs if any list has an entry. validValueCheckFieldList is filled
                // without any DoCheckRule test, so the pass runs whenever ialloc has at least one
                // of its thirteen columns, even if every rule is turned off, and the rules are
                // then tested row by row inside the switch.
                if (checkNegativesList.Count > 0 || checkDatesList.Count > 0 || validValueCheckFieldList.Count > 0)
                {
                    // From here the checked rows are read from the table itself, not from the
                    // schema lists.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This timing key is closed by LogEndTime with the same text after the reader
                    // is done. That end call runs even if the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,Summary,Invalid values");
                    // setup the recordset for the validation checks
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ialloc", "ialloc", "");
                    // A null reader skips the whole row pass without logging a finding. Only the
                    // start and end times are recorded.
                    if (reader != null)
                    {
                        // index counts field reads in the unreadable-value loop, not rows, and it
                        // drives the progress messages.
                        var index = 0;
                        // isFirstError is shared across all rows and both the read-failure and the
                        // mandatory/range checks. It is true only until the first of those
                        // findings is logged and then stays false for the rest of the pass. The
                        // date checks always pass true and do not change it.
                        bool isFirstError = true;
                        // batchCount numbers the progress messages. It goes up by one each time
                        // index reaches 100000.
                        int batchCount = 0;
                        // This holds the text of the last field value read in the unreadable-value
                        // loop.
                        var reportedFieldName = string.Empty;

                        // Cancellation is checked before each row is fetched, so a cancelled run
                        // stops between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // The list is rebuilt for each row, so a field that failed to read on
                            // one row is skipped only on that row and is checked normally on the
                            // next.
                            List<string> invalidFieldNames = new List<string>();

                            // check for valid values - for values which shouldn't be negative
                            foreach (string fieldName in checkNegativesList)
                            {
                                // Reading by column name makes the provider convert the stored
                                // value. Any failure is caught here for this one field, so one bad
                                // value does not stop the other fields or rows. This loop reads
                                // the values only to find unreadable ones and applies no sign
                                // test.
                                try
                                {
                                    // try to read the field value - foxpro will convert an overly large value to a decimal on read and VERY BADLY AT THE TIME OF DOWNLOADING
                                    reportedFieldName = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException invalidOperationException)
                                {
                                    // The message prefix tells the decimal-conversion failure
                                    // apart from other invalid-operation errors. It then gets a
                                    // message that points to an oversized stored value instead of
                                    // repeating the provider's long text.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // throws this error: The provider could not determine the Decimal value. For example, the row just fetched was outside the row bounds. An unexpected error has occurred when retrieving column 'it_qtyallc'. Reason: Error creating COM object of type &apos;VfpOleDB.DataAccessObject&apos;: The OLE object threw the following exception: System.Runtime.InteropServices.COMException (0x80045059): OLE DB or ODBC error: General error.
                                        HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Cannot read value from 'ialloc.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Unique ID", isFirstError);
                                    }
                                    else
                                    {
                                        // Any other InvalidOperationException is reported with the
                                        // provider's own message.
                                        HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Cannot read value from 'ialloc.{0}'. Reason: {1}.", fieldName, invalidOperationException.Message), "id", "Unique ID", isFirstError);
                                    }
                                    // Both InvalidOperationException branches mark the field as
                                    // unreadable so that the validation loop below does not read
                                    // it again for this row.
                                    invalidFieldNames.Add(fieldName);
                                    // Once any finding is logged, later findings in this pass are
                                    // sent with false.
                                    isFirstError = false;
                                }
                                catch (System.Exception exception)
                                {
                                    // Exceptions of other types are logged with their message. The
                                    // field is not added to invalidFieldNames, so the validation
                                    // loop still reads it for this row.
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Cannot read value from 'ialloc.{0}'. Reason: {1}.", fieldName, exception.Message), "id", "Unique ID", isFirstError);
                                    isFirstError = false;
                                }

                                // index goes up once per field read, so the message rate depends
                                // on the list length. With all 10 columns listed, 10 × 10,000 rows
                                // = 100,000 reads, which gives one batch message per 10,000 rows.
                                index++;
                                // When 100000 is reached, the batch number is raised and logged,
                                // and index starts again from zero.
                                if (index == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    index = 0;
                                }
                            }

                            // check for valid values - for dates
                            foreach (var dateField in checkDatesList)
                            {
                                // IsDBNull is tested first so that GetDateTime is never called on
                                // a null column. Dates from 1899 onward pass without any message.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // IMPORTANT: do not change this to issue a warning. VFP and DBISAM will automatically convert an invalid date (e.g. 05/05/5105) to a valid date (e.g. 05/05/1905). We need it to be reported as an error so we can return the correct row INDEX
                                    var exceptionDate = reader.GetDateTime(dateField.Key);
                                    // Dates before 1899 are split in two. For example, 15/03/1700
                                    // has a year below 1753 and is logged as an error, while
                                    // 15/03/1850 is only logged as a suspect-date warning.
                                    if (exceptionDate.Year < 1753)
                                    {
                                        // The error message formats the date as dd/MM/yyyy and
                                        // names the column, so the report shows the value as the
                                        // reader returned it.
                                        HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", exceptionDate.ToString("dd/MM/yyyy"), dateField.Value), "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Years from 1753 to 1898 give a warning, not an error.
                                        // Like the error above, it passes true and leaves
                                        // isFirstError unchanged.
                                        HealthCheckerFeedback.LogTableWarning("ialloc", reader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", exceptionDate.ToString("dd/MM/yyyy"), dateField.Value), "id", "Unique ID", true);
                                    }
                                }
                            }

                            // This is worked out once per row before the mandatory checks. The
                            // state value is compared as text with "2", so a state of 2 turns the
                            // empty-field findings below into warnings. Without a state column the
                            // value is false, and those findings stay errors.
                            bool stateAllocated = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // check for valid values - for the values being read
                            foreach (var checkField in validValueCheckFieldList)
                            {
                                // This skips fields that the first loop marked as unreadable in
                                // this row, so a failed conversion is reported only once.
                                if (invalidFieldNames.Contains(checkField.Value))
                                    continue; // the field could not be read. The appropriate warning/error should already be logged

                                // The switch matches on the column name. Each of the thirteen
                                // possible list entries has its own case, so a column added to
                                // validValueCheckFieldList needs a matching case here or it is
                                // silently ignored.
                                switch (checkField.Value)
                                {
                                    // The first four cases are mandatory-value checks. The
                                    // remaining cases are range checks on decimal columns.
                                    case "id": // 050 N Quantity 18,5
                                        // The rule is tested again for every row and field.
                                        // Turning off CheckMandatoryValues silences the id,
                                        // datecreated, datemodified and state checks, but the
                                        // columns are still read.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryValues))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // reported, but a zero id is reported only when
                                            // IsPreMigrationHealthCheck is false. For example, id
                                            // = 0 in a pre-migration check gives no finding, while
                                            // a null id gives one in either mode.
                                            if (reader.IsDBNull(checkField.Key) || reader.GetDecimalSafe(checkField.Key) == decimal.Zero && !IsPreMigrationHealthCheck)
                                            {
                                                // With state 2 the empty id is only a warning.
                                                // Otherwise it is an error, and the row is reported
                                                // by its id column under the label "Unique ID".
                                                if (stateAllocated)
                                                    HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                // This clears the first-error flag whichever
                                                // severity was logged.
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    // datecreated counts as empty when it is null or equals
                                    // VariantBlankDate. Unlike id, there is no pre-migration
                                    // exception.
                                    case "datecreated": // E D Date and Time 8 10 8 98 14
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryValues))
                                        {
                                            // GetDateTime is reached only for non-null values,
                                            // because || stops at IsDBNull.
                                            if (reader.IsDBNull(checkField.Key) || reader.GetDateTime(checkField.Key) == VariantBlankDate)
                                            {
                                                // The same state-2 downgrade as for id applies here.
                                                if (stateAllocated)
                                                    HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    // datemodified uses the same empty test and the same severity
                                    // rule as datecreated.
                                    case "datemodified": // 174 D Date 8 10 8 55 13
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryValues))
                                        {
                                            if (reader.IsDBNull(checkField.Key) || reader.GetDateTime(checkField.Key) == VariantBlankDate)
                                            {
                                                if (stateAllocated)
                                                    HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    // state is read as a short integer.
                                    case "state": // 117 I Short Integer 2
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryValues))
                                        {
                                            // A state of 0 counts as empty, like null. A row with
                                            // state 0 cannot have stateAllocated set, so this case
                                            // always logs an error, never a warning.
                                            if (reader.IsDBNull(checkField.Key) || reader.GetInt16Safe(checkField.Key) == 0)
                                            {
                                                if (stateAllocated)
                                                    HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    // Each range case runs two rule tests that are independent of
                                    // each other. The underflow check and the overflow check each
                                    // read the value again and can both log a finding for the same
                                    // field.
                                    case "it_quan": // 040 N Quantity 18,5
                                        // Null values are skipped by both range checks, so a null
                                        // quantity is never reported here.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                // decValue is used for the zero test and for the
                                                // message text. The comparison itself is left to
                                                // FieldValueIsLess on the column ordinal.
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMinValue = new decimal(-99999999);
                                                // A zero value stops the test before the comparison,
                                                // so zero is never out of range. For example,
                                                // it_quan = -100000000 is non-zero and below
                                                // -99999999, so it is logged with the minimum shown
                                                // as text.
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_quan' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-99999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        // This is a separate rule test, so overflows can be
                                        // checked while underflows are off, or the other way
                                        // round.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMaxValue = new decimal(999999999);
                                                // For example, it_quan = 1000000000 is non-zero and
                                                // greater than 999999999, so it is logged. A value
                                                // of 999999999 itself passes.
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_quan' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_recno has narrower limits than the quantity columns:
                                    // -999999 to 9999999.
                                    case "it_recno": // 030 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                // For example, it_recno = -1000000 is below -999999
                                                // and is logged as an underflow.
                                                var decMinValue = new decimal(-999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_recno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                // For example, it_recno = 10000000 is above 9999999
                                                // and is logged as an overflow.
                                                var decMaxValue = new decimal(9999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_recno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "9999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_priorty accepts 0 to 9.
                                    case "it_priorty": // 027 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                // With a minimum of zero and zero skipped by the !=
                                                // test, only negative values reach the comparison.
                                                // For example, it_priorty = -1 is logged.
                                                var decMinValue = new decimal(0);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_priorty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "0"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                // For example, it_priorty = 10 is greater than 9 and
                                                // is logged. Values 1 to 9 pass.
                                                var decMaxValue = new decimal(9);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_priorty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "9"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_qtyallc uses the same -99999999 to 999999999 limits as
                                    // it_quan.
                                    case "it_qtyallc": // 024 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMinValue = new decimal(-99999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtyallc' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-99999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMaxValue = new decimal(999999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtyallc' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_qtypick uses the same limits as it_quan.
                                    case "it_qtypick": // 021 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMinValue = new decimal(-99999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtypick' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-99999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMaxValue = new decimal(999999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtypick' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_qtyorig uses the same limits as it_quan.
                                    case "it_qtyorig": // 015 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMinValue = new decimal(-99999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtyorig' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-99999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMaxValue = new decimal(999999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtyorig' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_qtyedit uses the same limits as it_quan.
                                    case "it_qtyedit": // 012 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMinValue = new decimal(-99999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtyedit' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-99999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMaxValue = new decimal(999999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_qtyedit' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_cost has the widest range here: -999999999 to 9999999999.
                                    case "it_cost": // 010 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                // For example, it_cost = -1000000000 is below
                                                // -999999999 and is logged.
                                                var decMinValue = new decimal(-999999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_cost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                // 9999999999 is larger than the largest int, so the
                                                // literal is a long and goes through decimal's long
                                                // constructor.
                                                var decMaxValue = new decimal(9999999999L);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_cost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "9999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // it_pqty uses the same limits as it_quan.
                                    case "it_pqty": // 006 N Quantity 18,5
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueUnderflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMinValue = new decimal(-99999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsLess(checkField.Key, decMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_pqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decValue, "-99999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckValueOverflows))
                                        {
                                            if (!reader.IsDBNull(checkField.Key))
                                            {
                                                var decValue = reader.GetDecimalSafe(checkField.Key);
                                                var decMaxValue = new decimal(999999999);
                                                if (decValue != decimal.Zero && reader.FieldValueIsGreater(checkField.Key, decMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ialloc", reader, string.Format("Field 'ialloc.it_pqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decValue, "999999999"), "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed after the last row, or after a cancellation stops
                        // the loop.
                        reader.Close();
                        reader = null;
                    }
                    // This closes the invalid-values timing started before the reader was opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,Summary,Invalid values");
                }
                //----------------------------------------------------------
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // The duplicates timing is logged whenever the rule is on, even when the check
                    // below is skipped because of cancellation, a pre-migration run or a missing
                    // id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,Summary,Duplicates");
                    // check for duplicates in the table by the primary key '
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // The duplicate check only runs outside pre-migration mode, which matches
                        // the zero-id rule above.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouped query returns one row per id value that occurs more than
                        // once, not one row per affected record.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM ialloc GROUP BY id HAVING count(*) > 1", "ialloc", "");
                        // A null reader skips the duplicate report. The end time below is still
                        // logged.
                        if (reader != null)
                        {
                            var index = 0;
                            // This loop does not check ProcessCancelled. Once started, it reports
                            // every duplicated id.
                            while (reader.Read())
                            {
                                // Only the first duplicate row passes true. The message shows the
                                // repeated id value from the grouped row.
                                HealthCheckerFeedback.LogTableError("ialloc", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", index == 0);
                                index++;
                                // index returns to zero after 100000 rows, so the next row passes
                                // true again. Rows 1 to 100000 use indexes 0 to 99999, and row
                                // 100001 is sent as a first error.
                                if (index == 100000)
                                    index = 0;
                            }
                            // The reader is closed once every duplicate group has been reported.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,Summary,Duplicates");
                }

                //----------------------------------------------------------
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckRelationships))
                {
                    // check for orphaned records!
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_account")) // nominal analysis foreign key to sname (Account Number)
                    {
                        // Each parent relationship has its own timing key, which is closed after
                        // its query whether or not the parent key column exists.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are read so that the join is only built when
                        // the parent's key column exists.
                        var parentFieldNames = Database.GetAllFieldNames("sname", "ialloc");
                        // Without sn_account in sname, no orphan query runs, but the start and end
                        // times are still logged.
                        if (parentFieldNames.Contains("sn_account"))
                        {
                            // The left join keeps every ialloc row. Rows where the parent key is
                            // null found no matching sname account. Children with a blank
                            // it_account are excluded, so an empty key is never reported as an
                            // orphan.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ialloc child LEFT OUTER JOIN sname parent on child.it_account == parent.sn_account where IsNull(parent.sn_account) and (child.it_account != \"\") ", "ialloc", "");
                            if (reader != null)
                            {
                                var index = 0;
                                while (reader.Read())
                                {
                                    // One finding is logged per orphaned child row, showing the
                                    // child's key through ToKeyDisplayText. Only the first row
                                    // passes true.
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["it_account"].ToKeyDisplayText() + "'", "id", "Unique ID", index == 0);
                                    index++;
                                    // The same 100000-row reset as in the duplicate check applies.
                                    // Row 100001 is sent as a first error again.
                                    if (index == 100000)
                                        index = 0;
                                }
                                // The reader is closed before the next relationship is checked.
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,sname,Orphans");
                    }
                    // Each relationship checks ProcessCancelled before it starts, so a
                    // cancellation skips the remaining parent tables but not one whose query is
                    // already being read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_anal")) // nominal analysis foreign key to ssale (Sales Analysis)
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFieldNames = Database.GetAllFieldNames("ssale", "ialloc");
                        if (parentFieldNames.Contains("ss_acode"))
                        {
                            // it_anal is joined to ssale.ss_acode. Blank analysis codes are
                            // excluded the same way as blank accounts.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ialloc child LEFT OUTER JOIN ssale parent on child.it_anal == parent.ss_acode where IsNull(parent.ss_acode) and (child.it_anal != \"\") ", "ialloc", "");
                            if (reader != null)
                            {
                                var index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + reader["it_anal"].ToKeyDisplayText() + "'", "id", "Unique ID", index == 0);
                                    index++;
                                    if (index == 100000)
                                        index = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,ssale,Orphans");
                    }
                    // The warehouse code check follows the same pattern, with cware as the parent
                    // table.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_cwcode")) // nominal analysis foreign key to cware (Warehouse code)
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFieldNames = Database.GetAllFieldNames("cware", "ialloc");
                        if (parentFieldNames.Contains("cw_code"))
                        {
                            // it_cwcode is matched against cware.cw_code, and rows with a blank
                            // warehouse code are not treated as orphans.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ialloc child LEFT OUTER JOIN cware parent on child.it_cwcode == parent.cw_code where IsNull(parent.cw_code) and (child.it_cwcode != \"\") ", "ialloc", "");
                            if (reader != null)
                            {
                                var index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["it_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", index == 0);
                                    index++;
                                    if (index == 100000)
                                        index = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,cware,Orphans");
                    }
                    // it_doc is checked against ihead as the parent document.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_doc")) // source/parent for all these stock allocation foreign key to ihead (Document IDENTIFIER)
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,ihead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFieldNames = Database.GetAllFieldNames("ihead", "ialloc");
                        if (parentFieldNames.Contains("ih_doc"))
                        {
                            // Allocation rows whose it_doc is not blank and has no ihead.ih_doc
                            // match are returned, one per orphaned ialloc row.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ialloc child LEFT OUTER JOIN ihead parent on child.it_doc == parent.ih_doc where IsNull(parent.ih_doc) and (child.it_doc != \"\") ", "ialloc", "");
                            if (reader != null)
                            {
                                var index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Referential integrity issue. No matching record can be found in 'ihead' for foreign key '" + reader["it_doc"].ToKeyDisplayText() + "'", "id", "Unique ID", index == 0);
                                    index++;
                                    if (index == 100000)
                                        index = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,ihead,Orphans");
                    }
                    // it_stock is checked against cname.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("it_stock")) // individual stock allocation foreign key to cname (Reference)
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFieldNames = Database.GetAllFieldNames("cname", "ialloc");
                        if (parentFieldNames.Contains("cn_ref"))
                        {
                            // it_stock is matched against cname.cn_ref. Blank stock references are
                            // skipped.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ialloc child LEFT OUTER JOIN cname parent on child.it_stock == parent.cn_ref where IsNull(parent.cn_ref) and (child.it_stock != \"\") ", "ialloc", "");
                            if (reader != null)
                            {
                                var index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["it_stock"].ToKeyDisplayText() + "'", "id", "Unique ID", index == 0);
                                    index++;
                                    if (index == 100000)
                                        index = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,cname,Orphans");
                    }
                    // This is logged once after all five parent checks, under a key that combines
                    // no parent table name.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,Orphans");
                }
            }
            // This closes the phase opened at the top of the method, including when ialloc does
            // not exist and no checks ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
