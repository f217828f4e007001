/*
 * Checks the dmcont table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as errors or warnings tied to the offending row. The work runs in three
 * passes, and DoCheckRule switches each kind of check on or off. The first pass is one full scan
 * of every row that tests readability, date ranges, empty mandatory values, numeric bounds and
 * recognized codes. The second pass uses grouped queries to find repeated contid and id values,
 * and the third uses outer-join queries to find rows whose compid, addrid, department or jobtitle
 * has no parent row. Each check first confirms that its column is in the table's field-name array,
 * so a table without a column just skips that check. Cancellation is tested before each scanned
 * row and before each follow-up query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs all dmcont checks in a fixed order: build the check lists, scan the rows, look for
        /// duplicates, then look for orphans. Results reach the caller only through
        /// HealthCheckerFeedback, and the method returns nothing.
        /// </summary>
        private void ValidateTable_dmcont()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom runs
            // even when the table does not exist, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table dmcont", "dmcont", "Contact Details");

            // When the table is missing, only the phase start and end are logged and no check
            // runs.
            if (Database.DoesTableExist("dmcont"))
            {
                // The field-name array has two uses. Contains tests whether a column exists, and
                // GetArrayIndex turns a name into an index that is later passed straight to the
                // SELECT * reader as a column ordinal. The order of these names must therefore
                // match the column order that query returns, or the date and mandatory checks
                // would read the wrong columns.
                string[] keys = Database.GetAllFieldNames("dmcont", "");

                // Fields listed here are only read as text, once per row. The read exists so that
                // a value the provider cannot convert raises an exception, which is caught and
                // reported. Nothing is done with the text itself.
                List<string> stringFieldList = new List<string>();
                // The readability list is filled only when the string-length rule is enabled. With
                // the rule off the list stays empty, so no read failures are reported and no field
                // is ever added to the per-row skip list.
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldDataLengthCheck))
                {
                    if (keys.Contains("id")) stringFieldList.Add("id");
                    if (keys.Contains("contid")) stringFieldList.Add("contid");
                    if (keys.Contains("compid")) stringFieldList.Add("compid");
                    if (keys.Contains("ownerid")) stringFieldList.Add("ownerid");
                    if (keys.Contains("createdid")) stringFieldList.Add("createdid");
                    if (keys.Contains("addrid")) stringFieldList.Add("addrid");
                    if (keys.Contains("compaccess")) stringFieldList.Add("compaccess");
                    if (keys.Contains("noptcont")) stringFieldList.Add("noptcont");
                    if (keys.Contains("operaid")) stringFieldList.Add("operaid");
                    if (keys.Contains("cost")) stringFieldList.Add("cost");
                    if (keys.Contains("charge")) stringFieldList.Add("charge");
                    if (keys.Contains("operanetid")) stringFieldList.Add("operanetid");
                }

                // Each entry pairs a column ordinal with its name, so the row loop can use fast
                // ordinal reads and still name the field in messages.
                List<KeyValuePair<int, string>> dateFieldInfoList = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidRangeCheck))
                {
                    // Only columns that actually exist are added. A table without dob, for
                    // example, produces just two date entries.
                    if (keys.Contains("datecreated")) dateFieldInfoList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("datecreated"), "datecreated"));
                    if (keys.Contains("datemodified")) dateFieldInfoList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("datemodified"), "datemodified"));
                    if (keys.Contains("dob")) dateFieldInfoList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("dob"), "dob"));
                }

                // Unlike the two lists above, this list is built without a rule check. The rule is
                // tested later, inside each case of the switch in the row loop. As a result, the
                // list is non-empty whenever any of these columns exists, and the full scan below
                // runs even when the mandatory rule is off.
                List<KeyValuePair<int, string>> mandatoryFieldList = new List<KeyValuePair<int, string>>();
                {
                    // Besides true mandatory fields, this list carries compaccess, noptcont,
                    // operaid, cost and charge. Those five are tested for range or code values
                    // rather than emptiness, so the switch below chooses the test by field name.
                    if (keys.Contains("id")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("id"), "id"));
                    if (keys.Contains("datecreated")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("datecreated"), "datecreated"));
                    if (keys.Contains("datemodified")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("datemodified"), "datemodified"));
                    if (keys.Contains("state")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("state"), "state"));
                    if (keys.Contains("contid")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("contid"), "contid"));
                    if (keys.Contains("compid")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("compid"), "compid"));
                    if (keys.Contains("ownerid")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("ownerid"), "ownerid"));
                    if (keys.Contains("compaccess")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("compaccess"), "compaccess"));
                    if (keys.Contains("noptcont")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("noptcont"), "noptcont"));
                    if (keys.Contains("operaid")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("operaid"), "operaid"));
                    if (keys.Contains("cost")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("cost"), "cost"));
                    if (keys.Contains("charge")) mandatoryFieldList.Add(new KeyValuePair<int, string>(keys.GetArrayIndex("charge"), "charge"));
                }

                // The full-table scan runs only if at least one list has work, because reading
                // every row is the costly part of this method.
                if (stringFieldList.Count > 0 || dateFieldInfoList.Count > 0 || mandatoryFieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start-time label is paired with the LogEndTime after the reader block.
                    // The end time is logged even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,Summary,Invalid values");

                    // GetDataReader can return null. In that case the scan is skipped but its end
                    // time is still logged.
                    System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmcont]", "dmcont", "");
                    if (reader != null)
                    {
                        // Counts field reads within the current batch of 100000, not rows.
                        int idx = 0;
                        // Stays true until the first issue from the readability and mandatory
                        // checks is logged, and is then passed as false to every later message in
                        // this scan.
                        bool firstIssue = true;
                        // Counts completed batches of 100000 field reads, for the progress
                        // messages.
                        int largeCounter = 0;
                        string error = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel request
                        // takes effect at the next row boundary and the reader is still closed
                        // below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every row, so a field that fails to read on one row is
                            // still checked normally on the other rows.
                            List<string> skipStringLenghtCheck = new List<string>();
                            foreach (string fieldName in stringFieldList)
                            {
                                // Reading a value as text forces the provider to convert it. A
                                // value it cannot convert throws here and is reported as
                                // unreadable, with contid as the row's identifying key.
                                try
                                {
                                    error = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's message prefix picks out decimal values that
                                    // do not fit the .NET type, and gives them a clearer
                                    // explanation than the raw message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Cannot read value from 'dmcont." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "contid", "Contact ID", firstIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Cannot read value from 'dmcont." + fieldName + "'. Reason: " + e.Message + ".", "contid", "Contact ID", firstIssue);

                                    // Only this kind of failure adds the field to the skip list,
                                    // so the mandatory and range checks below do not read the same
                                    // unreadable value again. Failures caught by the general
                                    // handler below do not add the field, and that field is still
                                    // checked.
                                    skipStringLenghtCheck.Add(fieldName);
                                    firstIssue = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other read failure is reported with its own message.
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Cannot read value from 'dmcont." + fieldName + "'. Reason: " + e.Message + ".", "contid", "Contact ID", firstIssue);
                                    firstIssue = false;
                                }

                                // idx goes up once per string field per row, so progress is
                                // counted in field reads. With all 12 string fields present, 8333
                                // rows give 99996 reads, and the first batch message appears
                                // partway through row 8334.
                                idx += 1;

                                // When the count hits 100000 it resets to zero, which keeps it
                                // from growing without bound and spaces the progress messages
                                // evenly.
                                if (idx == 100000)
                                {
                                    largeCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", largeCounter));
                                    idx = 0;
                                }
                            }//foreach

                            // Dates run only through the range test here. Whether a date is blank
                            // is handled by the mandatory checks below.
                            foreach (var pair in dateFieldInfoList)
                            {
                                // The null test comes first, so GetDateTime is never called on a
                                // NULL value. Dates from 1899 onward pass without any message.
                                if (!reader.IsDBNull(pair.Key) && reader.GetDateTime(pair.Key).Year < 1899)
                                {
                                    DateTime value = reader.GetDateTime(pair.Key);

                                    // SQL Server's datetime type cannot store dates before 1753,
                                    // so those dates are errors. Dates from 1753 through 1898 are
                                    // only suspect: 1700 gives an error and 1800 a warning. These
                                    // messages use id as the row key, always pass true as the
                                    // first-issue flag, and leave firstIssue unchanged.
                                    if (value.Year < 1753) HealthCheckerFeedback.LogTableError("dmcont", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The guard keeps the reader from being asked for a state column that
                            // is not in the result. A state of 2 marks the row as invalid, and
                            // empty mandatory values on such rows are downgraded from errors to
                            // warnings.
                            bool isInvalidRow = keys.Contains("state") && reader["state"].ToString() == "2";

                            // Each entry is handled by name in the switch below. Names with no
                            // matching case are passed over silently.
                            foreach (var pair in mandatoryFieldList)
                            {
                                // Skips fields that already failed to convert on this row, because
                                // reading them again for these checks would hit the same bad
                                // value.
                                if (!skipStringLenghtCheck.Contains(pair.Value))
                                {
                                    switch (pair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // A NULL id is always reported. A zero id is treated
                                                // as empty only when this is not a pre-migration
                                                // check, so before migration zero ids pass.
                                                if (reader.IsDBNull(pair.Key) || (reader.GetInt32Safe(pair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.id' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.id' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like NULL.
                                                if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.datecreated' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.datecreated' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.datemodified' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.datemodified' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // state is read as a 16-bit value, and zero counts
                                                // as empty. On a row whose state is 2, this test is
                                                // false, so such a row can never be flagged here.
                                                if (reader.IsDBNull(pair.Key) || reader.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.state' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.state' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "contid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // For contid, compid and ownerid, NULL or zero
                                                // counts as empty whatever kind of check is running.
                                                if (reader.IsDBNull(pair.Key) || reader.GetInt32Safe(pair.Key) == 0)
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.contid' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.contid' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "compid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                if (reader.IsDBNull(pair.Key) || reader.GetInt32Safe(pair.Key) == 0)
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.compid' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.compid' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                if (reader.IsDBNull(pair.Key) || reader.GetInt32Safe(pair.Key) == 0)
                                                {
                                                    if (isInvalidRow) HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.ownerid' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.ownerid' value is empty but should have a value", "contid", "Contact ID", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        case "compaccess":
                                            // compaccess is checked against bounds only, not for
                                            // emptiness. NULL values are skipped by both bound
                                            // checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = 0;
                                                    // Zero is excluded before the comparison, so zero
                                                    // always passes. The comparison itself is done by
                                                    // FieldValueIsLess on the column ordinal, and
                                                    // fieldValue is used only to build the message. With
                                                    // a minimum of 0, a value of -1 is reported as an
                                                    // error.
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.compaccess' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }

                                            // The maximum test is a separate rule, so bounds can
                                            // be switched on one side at a time. A compaccess of
                                            // 12 exceeds 9 and is reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 9;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(pair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.compaccess' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "noptcont":
                                            // noptcont goes through the recognized-code test and
                                            // then both bound tests. A single value can therefore
                                            // produce more than one message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DomainValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    // This test has no zero exemption, so 0 gets an
                                                    // unrecognized-code warning even though the bound
                                                    // tests below let it pass. A value of 5 gets only
                                                    // this warning, while 12 also fails the maximum of 9
                                                    // as an error.
                                                    if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'dmcont." + pair.Value + "'. Recognized codes are '1, 2, 3'", "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }

                                            // Same 0 to 9 bounds as compaccess. Zero is exempt
                                            // here too.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = 0;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.noptcont' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 9;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(pair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.noptcont' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "operaid":
                                            // operaid bound failures are reported as errors, while
                                            // cost and charge below are reported only as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    // The minimum -999999999 and the maximum 9999999999
                                                    // below differ in size, so the allowed range is
                                                    // lopsided around zero.
                                                    decimal minValue = -999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.operaid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    // 9999999999 is larger than a 32-bit int can hold,
                                                    // and the value is compared as a decimal.
                                                    decimal maxValue = 9999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(pair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.operaid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cost":
                                            // cost uses a lopsided range from -99999999999 to
                                            // 999999999999. Values outside it are logged as
                                            // warnings, not errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = -99999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(pair.Key, minValue))
                                                    {
                                                        // A cost of -100000000000 is below the minimum and
                                                        // gives a warning. Zero is never tested against
                                                        // either bound.
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(pair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "charge":
                                            // charge uses exactly the same bounds and warning
                                            // level as cost.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMinValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = -99999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.charge' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDataTypeMaxValueCheck))
                                            {
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(pair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.charge' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "contid", "Contact ID", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }//if (!skipStringLenghtCheck.Contains(pair.Value))
                            }//foreach
                        }

                        //Cleanup
                        reader.Close();
                        // The reader is closed once the loop ends, whether the table was fully
                        // read or cancellation stopped it early, and before the duplicate queries
                        // open their own readers.
                        reader = null;
                    }
                    // Logged even when GetDataReader returned null, so the start-time label above
                    // is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,Summary,Invalid values");
                }

                // Each duplicate query returns one row per value that appears more than once. The
                // database does the grouping, so the values are counted without the table being
                // read into memory.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,Summary,Duplicates");

                    // contid duplicates are checked in both pre-migration and regular checks.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keys.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row carries one repeated contid and its count. The count
                        // column is not used in the message.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [contid], count(*) FROM [dmcont] GROUP BY [contid] HAVING count(*) > 1", "dmcont", "");
                        if (reader != null)
                        {
                            int idx = 0;

                            while (reader.Read())
                            {
                                // idx == 0 marks the first message of this query as the first
                                // issue.
                                HealthCheckerFeedback.LogTableError("dmcont", reader, "Duplicate values '" + reader.GetExpression("contid") + "' found in 'contid'. This should be unique.", "contid", "Contact ID", idx == 0);
                                idx += 1;

                                // Resetting at 100000 makes idx zero again, so row 100001 is also
                                // flagged as a first issue, and so on for every block of 100000
                                // rows.
                                if (idx == 100000) idx = 0;
                            }

                            //Cleanup
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Duplicate ids are not checked before migration, matching the mandatory id
                    // check above, which also allows zero ids at that stage.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && keys.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Same grouped query as for contid, but on id. Messages here use id as the
                        // row key instead of contid.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmcont] GROUP BY [id] HAVING count(*) > 1", "dmcont", "");
                        if (reader != null)
                        {
                            int idx = 0;

                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmcont", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", idx == 0);
                                idx += 1;

                                if (idx == 100000) idx = 0;
                            }

                            //Cleanup
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,Summary,Duplicates");
                }

                // Each orphan check needs the child column in dmcont and the key column in the
                // parent table. If either is missing, that check's query is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // compid is checked against dmcomp.compid. The start and end times are logged
                    // even when the parent has no compid column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keys.Contains("compid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmcomp,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's field names are fetched separately for each orphan
                        // check. The second argument names dmcont as the table being checked.
                        string[] parentKeys = Database.GetAllFieldNames("dmcomp", "dmcont");
                        if (parentKeys.Contains("compid"))
                        {
                            // The outer join leaves parent columns NULL where no parent row
                            // matches. Child keys of 0 are excluded as meaning no link. In SQL,
                            // NULL <> 0 is not true, so NULL child keys are excluded as well.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcont] child LEFT OUTER JOIN [dmcomp] parent on child.[compid] = parent.[compid] where parent.[compid] is null and (child.[compid] <> (0)) ", "dmcont", "");
                            if (reader != null)
                            {
                                int idx = 0;

                                while (reader.Read())
                                {
                                    // Returned rows are full dmcont rows, so the message can show
                                    // the bad foreign key and the row can be identified by contid.
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmcomp' for foreign key '" + reader["compid"].ToKeyDisplayText() + "'", "contid", "Contact ID", idx == 0);
                                    idx += 1;

                                    if (idx == 100000) idx = 0;
                                }

                                //Cleanup
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmcomp,Orphans");
                    }

                    // addrid is checked against dmaddr.addrid in the same way as compid, with 0
                    // meaning no address.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keys.Contains("addrid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmaddr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentKeys = Database.GetAllFieldNames("dmaddr", "dmcont");
                        if (parentKeys.Contains("addrid"))
                        {
                            // Only addrid values that are non-zero and have no matching dmaddr row
                            // come back.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcont] child LEFT OUTER JOIN [dmaddr] parent on child.[addrid] = parent.[addrid] where parent.[addrid] is null and (child.[addrid] <> (0)) ", "dmcont", "");
                            if (reader != null)
                            {
                                int idx = 0;

                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmaddr' for foreign key '" + reader["addrid"].ToKeyDisplayText() + "'", "contid", "Contact ID", idx == 0);
                                    idx += 1;

                                    if (idx == 100000) idx = 0;
                                }

                                //Cleanup
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmaddr,Orphans");
                    }

                    // department is a text code matched against dmdept.code, so the "no link"
                    // value is the empty string rather than 0.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keys.Contains("department"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmdept,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentKeys = Database.GetAllFieldNames("dmdept", "dmcont");
                        if (parentKeys.Contains("code"))
                        {
                            // Rows with a department of '' or NULL are not returned. Any other
                            // code with no matching dmdept row is reported as an orphan.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcont] child LEFT OUTER JOIN [dmdept] parent on child.[department] = parent.[code] where parent.[code] is null and (child.[department] <> '') ", "dmcont", "");
                            if (reader != null)
                            {
                                int idx = 0;

                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmdept' for foreign key '" + reader["department"].ToKeyDisplayText() + "'", "contid", "Contact ID", idx == 0);
                                    idx += 1;

                                    if (idx == 100000) idx = 0;
                                }

                                //Cleanup
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmdept,Orphans");
                    }

                    // jobtitle follows the same pattern as department, matched against
                    // dmjobt.code.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keys.Contains("jobtitle"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmjobt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentKeys = Database.GetAllFieldNames("dmjobt", "dmcont");
                        if (parentKeys.Contains("code"))
                        {
                            // An empty jobtitle means no link and is not returned, just like an
                            // empty department.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [dmcont] child LEFT OUTER JOIN [dmjobt] parent on child.[jobtitle] = parent.[code] where parent.[code] is null and (child.[jobtitle] <> '') ", "dmcont", "");
                            if (reader != null)
                            {
                                int idx = 0;

                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmjobt' for foreign key '" + reader["jobtitle"].ToKeyDisplayText() + "'", "contid", "Contact ID", idx == 0);
                                    idx += 1;

                                    if (idx == 100000) idx = 0;
                                }

                                //Cleanup
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmjobt,Orphans");
                    }

                    // Closes the overall orphan timing label once all four parent checks have run
                    // or been skipped. It is logged only when the orphan rule is enabled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,Orphans");
                }
            }//if (Database.DoesTableExist("dmcont"))

            // Runs in every case, including a missing table, closing the phase opened at the start
            // of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
