/*
 * Checks the FoxPro table sdealloct in a company database and reports each problem found through
 * HealthCheckerFeedback as an error or a warning. The method first builds three field lists from
 * the rules that DoCheckRule enables and the columns the table really has. It then reads every row
 * once to find values that cannot be read, very old dates, empty required values, unknown codes
 * and numbers out of range. After that it runs separate queries for duplicate id values and for
 * rows whose sg_sfid, sg_trid or sg_aeid match no id in sdealloch, stran or aentry.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Data = System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the sdealloct checks in a fixed order: the full row scan, then the duplicate query,
        /// then the three orphan queries. It returns nothing; every finding goes to
        /// HealthCheckerFeedback. When the table is missing, only the phase start and phase end are
        /// logged. Cancellation is tested before each row of the scan and before each later query,
        /// so a cancel skips the remaining stages.
        /// </summary>
        private void ValidateTable_sdealloct()
        {
            // Opens the phase that LogPhaseEnd closes as the method's last step. Both calls sit
            // outside the table-exists test, so the phase is opened and closed on both paths.
            HealthCheckerFeedback.LogPhaseStart("Table sdealloct", "sdealloct", "Rectfd Alloc. Trans.");
            // When the table does not exist, every check is skipped and control goes straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("sdealloct"))
            {
                // This column list drives all later decisions. A field missing from it is never
                // put on a check list, and the code reads by name only fields it has confirmed
                // here (state, sg_sfid, sg_trid, sg_aeid). A table that lacks some columns is
                // therefore still checked on the columns it does have.
                var fieldNames = Database.GetAllFieldNames("sdealloct");
                // Each row reads the fields listed here only to see whether the provider can
                // return their value. A read that throws is logged, and for an
                // InvalidOperationException the field is also marked as unreadable for the rest of
                // that row. The list stays empty when the MinLength rule is off.
                List<string> minLengthCheckField = new List<string>();
                // Each line adds its field only when the MinLength rule is on and the column
                // exists. The order of these lines sets the order in which read failures for one
                // row are logged.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("id")) minLengthCheckField.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_source")) minLengthCheckField.Add("sg_source");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_aeval1")) minLengthCheckField.Add("sg_aeval1");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_aeval2")) minLengthCheckField.Add("sg_aeval2");
                // sg_aeid is read here for failures but has no case in the switch below. Its only
                // other test is the aentry orphan query.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_aeid")) minLengthCheckField.Add("sg_aeid");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_trvalue")) minLengthCheckField.Add("sg_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_vatval")) minLengthCheckField.Add("sg_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_trbal1")) minLengthCheckField.Add("sg_trbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_trbal2")) minLengthCheckField.Add("sg_trbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_fcrate")) minLengthCheckField.Add("sg_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_fcdec")) minLengthCheckField.Add("sg_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_fcval")) minLengthCheckField.Add("sg_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_fcbal1")) minLengthCheckField.Add("sg_fcbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_fcbal2")) minLengthCheckField.Add("sg_fcbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_nkbal1")) minLengthCheckField.Add("sg_nkbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_nkbal2")) minLengthCheckField.Add("sg_nkbal2");
                // sg_trid and sg_sfid, like sg_aeid, are only read for failures in the scan. Their
                // links to stran and sdealloch are tested later by the orphan queries, not by the
                // switch.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_trid")) minLengthCheckField.Add("sg_trid");
                if (DoCheckRule(HealthCheckerRuleTypes.MinLength) && fieldNames.Contains("sg_sfid")) minLengthCheckField.Add("sg_sfid");
                // Date fields are stored with a reader ordinal instead of a name. The scan query
                // places RecNo() as recno in front of all table columns, so a field's ordinal is
                // its position in fieldNames plus one, which skips recno at ordinal 0. For
                // example, the field at position 2 in fieldNames is read from reader ordinal 3.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Only datecreated, datemodified and sg_trdate are tested for old dates, and only
                // when the InDate rule is on. None of them is on the min-length list, so a date
                // that cannot be read is not caught by the read-failure step.
                if (DoCheckRule(HealthCheckerRuleTypes.InDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InDate) && fieldNames.Contains("sg_trdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_trdate") + 1, "sg_trdate"));
                // Unlike the two lists above, this list is filled without any rule test. It
                // therefore has entries whenever the table has any of these columns, and the rule
                // for each check is tested later inside the switch. Despite the name, the switch
                // also runs code-list and min/max checks for most of these fields, not only
                // empty-value checks.
                List<KeyValuePair<int, string>> notNullFields = new List<KeyValuePair<int, string>>();
                // id uses the same ordinal-plus-one layout as the date list, so its switch case
                // can read it by position.
                if (fieldNames.Contains("id")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is on this list for its own empty check. The row-level warningOnly flag
                // reads it separately by name.
                if (fieldNames.Contains("state")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("sg_source")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_source") + 1, "sg_source"));
                // sg_trtype is on this list only for its code check. It has no MinLength entry, so
                // it can never be in exceptionFields and its code check always runs when the rule
                // is on.
                if (fieldNames.Contains("sg_trtype")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_trtype") + 1, "sg_trtype"));
                if (fieldNames.Contains("sg_aeval1")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_aeval1") + 1, "sg_aeval1"));
                if (fieldNames.Contains("sg_aeval2")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_aeval2") + 1, "sg_aeval2"));
                if (fieldNames.Contains("sg_trvalue")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_trvalue") + 1, "sg_trvalue"));
                if (fieldNames.Contains("sg_vatval")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_vatval") + 1, "sg_vatval"));
                if (fieldNames.Contains("sg_trbal1")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_trbal1") + 1, "sg_trbal1"));
                if (fieldNames.Contains("sg_trbal2")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_trbal2") + 1, "sg_trbal2"));
                if (fieldNames.Contains("sg_fcrate")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_fcrate") + 1, "sg_fcrate"));
                if (fieldNames.Contains("sg_fcdec")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_fcdec") + 1, "sg_fcdec"));
                if (fieldNames.Contains("sg_fcval")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_fcval") + 1, "sg_fcval"));
                if (fieldNames.Contains("sg_fcbal1")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_fcbal1") + 1, "sg_fcbal1"));
                if (fieldNames.Contains("sg_fcbal2")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_fcbal2") + 1, "sg_fcbal2"));
                // sg_advance has no MinLength entry either, so its code check is never suppressed
                // by a failed read earlier in the same row.
                if (fieldNames.Contains("sg_advance")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_advance") + 1, "sg_advance"));
                if (fieldNames.Contains("sg_nkbal1")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_nkbal1") + 1, "sg_nkbal1"));
                if (fieldNames.Contains("sg_nkbal2")) notNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sg_nkbal2") + 1, "sg_nkbal2"));
                // The row scan is skipped only when all three lists are empty. Because
                // notNullFields ignores the rules, a table with any of its columns is scanned even
                // if every per-field rule in the switch is turned off. In that case each row is
                // still read, but nothing is logged.
                if (minLengthCheckField.Count > 0 || dateFields.Count > 0 || notNullFields.Count > 0)
                {
                    // Only the phase message announces the scan; the batch messages below report
                    // progress within it.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing label started here is closed by LogEndTime after the scan block,
                    // including when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,Summary,Invalid values");
                    // SELECT RecNo() as recno, * puts the FoxPro record number at ordinal 0 and
                    // the table columns after it, in table order. The +1 offsets stored in
                    // dateFields and notNullFields rely on this. Adding or reordering columns in
                    // this query would shift those ordinals and make the checks read the wrong
                    // columns.
                    Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sdealloct", "sdealloct");
                    // A null reader means no rows can be scanned. The whole scan is then skipped,
                    // and only the end time below is logged for it.
                    if (reader != null)
                    {
                        // rowCount and batchCount drive the progress messages. writeHeader is
                        // shared by the read, empty-value, code and range checks: it starts true
                        // and is set false after their first finding. Those checks therefore ask
                        // for the table header only once for the whole scan. The date checks pass
                        // true on every call and leave this flag alone.
                        int rowCount = 0;
                        bool writeHeader = true;
                        int batchCount = 0;
                        // This variable holds the value last read as text. The text is not
                        // examined anywhere in this method; the act of reading is what exposes
                        // provider errors.
                        string stringValue = String.Empty;

                        // Cancellation is tested before each row is read, so a cancel ends the
                        // scan once the current row has been checked. The reader is still closed
                        // afterwards, and the end time is still logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Field data not accessible fields will cause a "System.InvalidOperationException" exception to be thrown, 
                            // this is because during migration Opera3 converts a decimal value that has an unknown size into a decimal value that is too big to
                            // fit into that destination field and the provider IBITS Visual FoxPro OLE DB Provider -- cannot verify this and therefore 
                            // throws an exception.
                            //
                            // Some of these fields can be fixed and other cannot, due to the nature of the problem, a simple truncate will still result in a value
                            // that is not VALID as well as the data compromised, (the data is no way near correct) so we are not attempting these fixes as these 
                            // invalid values will require manual intervention.
                            List<string> exceptionFields = new List<string>();
                            // Each listed field is read through the name indexer. When the read
                            // succeeds, nothing more happens to that field in this loop.
                            foreach (string fieldName in minLengthCheckField)
                            {
                                try
                                {
                                    // The name indexer and ToString are where the provider raises
                                    // the exceptions handled below. A DBNull value reads as empty
                                    // text without an exception.
                                    stringValue = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException iex)
                                {
                                    // Only this provider message prefix gets the explanation that
                                    // the value is too large. Any other InvalidOperationException
                                    // is logged with its own message. In both cases the field is
                                    // added to exceptionFields, so the switch below skips it for
                                    // this row.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                            "Cannot read value from 'sdealloct." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Deallocation Line ID", writeHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                            "Cannot read value from 'sdealloct." + fieldName + "'. Reason: " + iex.Message + ".", "id", "Deallocation Line ID", writeHeader);
                                    // Recording the field here stops the value checks below from
                                    // reporting a second time on a field that could not be read at
                                    // all.
                                    exceptionFields.Add(fieldName);
                                    writeHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged in the same way but do not
                                    // add the field to exceptionFields. The switch below still
                                    // runs its checks on that field for this row.
                                    HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                        "Cannot read value from 'sdealloct." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Deallocation Line ID", writeHeader);
                                    writeHeader = false;
                                }
                                // rowCount is incremented inside the field loop, once for each
                                // field read, and not once per record. When it reaches 100000 it
                                // wraps to 0 and batchCount goes up by one. For example, with 10
                                // min-length fields per record, the first batch message appears
                                // during the 10000th record.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    batchCount++;
                                    // Batch numbers start at 1 and only go up; they are not reset
                                    // during the scan.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    rowCount = 0;
                                }
                            } // foreach

                            // Dates have to be after Jan 1899 to be valid
                            foreach (KeyValuePair<int, string> fieldName in dateFields)
                            {
                                // Don't perform date checks when the value is null, these should have already be caught be the 
                                // empty value check and null dates dont mean anything
                                if (!reader.IsDBNull(fieldName.Key))
                                {
                                    // Only years before 1899 go on to the next test. For example,
                                    // 31/12/1898 is examined further, while 01/01/1899 and any
                                    // later date pass without a message.
                                    if (reader.GetDateTime(fieldName.Key).Year < 1899)
                                    {
                                        // The value is read a second time to build the message.
                                        // Both reads use the same ordinal on the same row.
                                        DateTime invalidDate = reader.GetDateTime(fieldName.Key);
                                        // Worked example: a date in 1700 is below 1753 and is
                                        // logged as an error. A date in 1800 falls between 1753
                                        // and 1898 and is logged only as a warning. Both messages
                                        // show the date as dd/MM/yyyy.
                                        if (invalidDate.Year < 1753) // SQL server minimum date supported
                                            HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            } // foreach

                            // Empty values are only flagged as a error when the record state is set to live, otherwise we flag them
                            // as a warning
                            bool warningOnly = (fieldNames.Contains("state") && reader["state"].ToString() == "2");
                            // Run though checking for not null fields
                            foreach (KeyValuePair<int, string> fieldName in notNullFields)
                            {
                                // Only report on checks for NULL fields where it has not already been flagged as dodgy by the previous check
                                // where we were unable to retrieve the data
                                if (!exceptionFields.Contains(fieldName.Value))
                                {
                                    // warningOnly is true only when the table has a state column
                                    // whose text is exactly "2". A state of 1, or a DBNull state
                                    // (which reads as empty text), gives errors instead. The flag
                                    // only changes the empty-value cases for id, datecreated,
                                    // datemodified and state. The code and range checks keep their
                                    // own fixed level. Fields are matched by name, so a name added
                                    // to notNullFields without a case here is ignored.
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            // The empty-id test runs only when the Null rule is
                                            // on. Turning that rule off leaves id with no value
                                            // check in the scan; duplicates are handled later.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                            {
                                                // && binds more tightly than ||, so a DBNull id is
                                                // always reported, while an id of 0 is reported only
                                                // when IsPreMigrationHealthCheck is false. For
                                                // example, id 0 passes in a pre-migration check but
                                                // is logged in a normal check.
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetDecimalSafe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // The same message is sent as a warning or as an
                                                    // error, depending only on warningOnly for this row.
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Field 'sdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            "Field 'sdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    // The flag is cleared after either kind of log, so
                                                    // no later finding in this scan asks for the header
                                                    // again.
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                            {
                                                // A date counts as empty when it is DBNull or equal
                                                // to VariantBlankDate, so a blank date stored as a
                                                // real value is caught as well as a missing one.
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Field 'sdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            "Field 'sdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            // This uses the same test and the same
                                            // warning-or-error choice as datecreated, applied to
                                            // datemodified under the same Null rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                            {
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Field 'sdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            "Field 'sdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                            {
                                                // state counts as empty when it is DBNull or when
                                                // GetInt16Safe returns 0. A state of 0 is logged
                                                // here as an error, because warningOnly needs the
                                                // text "2". A state of 2 never reaches the logging
                                                // branch.
                                                if (reader.IsDBNull(fieldName.Key) || reader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (warningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Field 'sdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            "Field 'sdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "sg_source":
                                            // Three independent checks run on sg_source, each
                                            // behind its own rule, so one value can produce two
                                            // findings. For example, 5 is not one of 1 to 4 and
                                            // gets a warning, but lies within 0 to 9, so there is
                                            // no error. 12 gets that warning and also a
                                            // greater-than-maximum error. 0 gets only the warning,
                                            // because the range checks skip zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal testValue = reader.GetDecimalSafe(fieldName.Key);
                                                    // The comparison is numeric on the decimal value, so
                                                    // a stored 1.0 matches code 1 just as 1 does.
                                                    if (testValue != 1 && testValue != 2 && testValue != 3 && testValue != 4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Unrecognized code '" + testValue.ToKeyDisplayText() + "' in field 'sdealloct." + fieldName.Value + "'. Recognized codes are '1, 2, 3, 4'",
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            // The lower bound here is 0, held in the variable
                                            // named maxValue. Any non-zero value below it, such as
                                            // -1, is logged as an error and printed with 0 as the
                                            // minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 0;
                                                    // The exceptionValue != 0 test means a zero value
                                                    // never reaches FieldValueIsLess. Every range check
                                                    // in this switch uses the same guard, so zero is
                                                    // never reported as out of range.
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_source' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            // The upper bound here is 9, held in the variable
                                            // named minValue and printed as the maximum. For
                                            // example, 10 is logged as an error and 9 is not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = 9;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_source' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_trtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    string testValue = reader.GetStringSafe(fieldName.Key);
                                                    // Each test is plain string equality with one code,
                                                    // so the value must match one of the seven codes
                                                    // exactly to avoid the warning.
                                                    if (testValue != "A" && testValue != "B" && testValue != "C" && testValue != "D" && testValue != "F" && testValue != "I" && testValue != "R")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Unrecognized code '" + testValue.ToKeyDisplayText() + "' in field 'sdealloct." + fieldName.Value + "'. Recognized codes are 'A, B, C, D, F, I, R'",
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_aeval1":
                                            // sg_aeval1 is checked against -99999999999 (eleven
                                            // nines) and 999999999999 (twelve nines), and breaches
                                            // are errors. For example, -200000000000 is logged as
                                            // below the minimum, while -500 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -99999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_aeval1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 999999999999;
                                                    // For example, 1000000000000 is above 999999999999
                                                    // and is logged as an error that quotes both the
                                                    // value and the maximum.
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_aeval1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_aeval2":
                                            // sg_aeval2 uses the same bounds, error level and
                                            // message wording as sg_aeval1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -99999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_aeval2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_aeval2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_trvalue":
                                            // sg_trvalue has wider bounds: -999999999999 (twelve
                                            // nines) and 9999999999999 (thirteen nines). Breaches
                                            // are logged as warnings against an expected range,
                                            // not as errors against an allowed range.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_trvalue' value '{0}' is less than the expected minimum value '{1}' for this field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 9999999999999;
                                                    // For example, 20000000000000 is above 9999999999999
                                                    // and draws a warning. The same value in sg_aeval1
                                                    // would be an error.
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_trvalue' value '{0}' is greater than the expected maximum value '{1}' for this field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_vatval":
                                            // sg_vatval uses the same bounds and warning level as
                                            // sg_trvalue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_vatval' value '{0}' is less than the expected minimum value '{1}' for this field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_vatval' value '{0}' is greater than the expected maximum value '{1}' for this field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_trbal1":
                                            // sg_trbal1 uses the same bounds and warning level as
                                            // sg_trvalue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_trbal1' value '{0}' is less than the expected minimum value '{1}' for this field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_trbal1' value '{0}' is greater than the expected maximum value '{1}' for this field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_trbal2":
                                            // sg_trbal2 uses the same bounds and warning level as
                                            // sg_trvalue and sg_trbal1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_trbal2' value '{0}' is less than the expected minimum value '{1}' for this field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_trbal2' value '{0}' is greater than the expected maximum value '{1}' for this field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_fcrate":
                                            // sg_fcrate is checked against -9999999999 and
                                            // 99999999999, and breaches are warnings. For example,
                                            // 150000000000 exceeds the maximum and draws a
                                            // warning, while 1.25 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -9999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcrate' value '{0}' is less than the expected minimum value '{1}' for this field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 99999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcrate' value '{0}' is greater than the expected maximum value '{1}' for this field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_fcdec":
                                            // sg_fcdec must lie between 0 and 9, and breaches are
                                            // errors. For example, -1 and 12 are logged, 4 passes,
                                            // and 0 skips both checks. As with sg_source, the
                                            // lower bound is held in maxValue and the upper bound
                                            // in minValue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 0;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = 9;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_fcval":
                                            // sg_fcval uses the same bounds as sg_aeval1,
                                            // -99999999999 and 999999999999, and reports breaches
                                            // as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -99999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_fcbal1":
                                            // sg_fcbal1 uses the same bounds and error level as
                                            // sg_fcval.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -99999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcbal1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcbal1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_fcbal2":
                                            // sg_fcbal2 uses the same bounds and error level as
                                            // sg_fcval and sg_fcbal1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -99999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcbal2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_fcbal2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_advance":
                                            // For sg_advance, the empty string, N and Y are
                                            // accepted and DBNull is skipped. Any other text, such
                                            // as "X" or "y", draws a warning that lists the
                                            // accepted codes, with the empty one shown as [Empty].
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    string testValue = reader.GetStringSafe(fieldName.Key);
                                                    if (testValue != "" && testValue != "N" && testValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloct", reader,
                                                            "Unrecognized code '" + testValue.ToKeyDisplayText() + "' in field 'sdealloct." + fieldName.Value + "'. Recognized codes are '[Empty], N, Y'",
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_nkbal1":
                                            // sg_nkbal1 uses the wider bounds of sg_trvalue,
                                            // -999999999999 and 9999999999999, but reports
                                            // breaches as errors instead of warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_nkbal1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_nkbal1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sg_nkbal2":
                                            // sg_nkbal2 uses the same bounds and error level as
                                            // sg_nkbal1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValue = -999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsLess(fieldName.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_nkbal2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", exceptionValue, minValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal exceptionValue = reader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (exceptionValue != 0 && reader.FieldValueIsGreater(fieldName.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                                            String.Format("Field 'sdealloct.sg_nkbal2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", exceptionValue, maxValue),
                                                            "id", "Deallocation Line ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            } // foreach
                        } // Read Loop
                        // The reader is closed after the loop, whether the loop ran out of rows or
                        // stopped on cancellation.
                        reader.Close();
                        reader = null;
                    } // if (reader != null)
                    // This end time pairs with the start time logged before the query, and it is
                    // logged even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,Summary,Invalid values");
                } // if (minLengthCheckField.Count > 0 || dateFields.Count > 0 || notNullFields.Count > 0)

                // When the Duplicated rule is on, the start and end times are logged even if the
                // query itself is skipped for cancellation, for a pre-migration check or because
                // there is no id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicated))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,Summary,Duplicates");
                    // Duplicates are never checked during a pre-migration health check. This
                    // matches the empty-id test, which also ignores id 0 in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once. An id
                        // stored three times therefore gives a single finding, not three.
                        Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM sdealloct GROUP BY id HAVING count(*) > 1", "sdealloct");
                        if (reader != null)
                        {
                            int rowCount = 0;
                            // Cancellation is not tested inside this loop; once the query has run,
                            // every duplicated id it returns is logged.
                            while (reader.Read())
                            {
                                // rowCount == 0 asks for the header on the first finding. After
                                // 100000 findings, rowCount wraps to 0, so the 100001st finding
                                // asks for it again. The orphan loops below follow the same
                                // pattern.
                                HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                    "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Deallocation Line ID", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000) rowCount = 0;
                            } // Read Loop
                            reader.Close();
                            reader = null;
                        } // if (reader != null)
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,Summary,Duplicates");
                }

                // Three orphan checks run in turn. Each needs its child column in sdealloct and an
                // id column in its parent table, and each tests cancellation again before it
                // starts.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // The sdealloch check runs only when sdealloct has sg_sfid. Its timing label
                    // is started and ended inside this block.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sg_sfid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,sdealloch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are fetched only to confirm that it has an id
                        // column. If it does not, the query is skipped, but the start and end
                        // times are still logged.
                        var parentFieldNames = Database.GetAllFieldNames("sdealloch", "sdealloct");
                        if (parentFieldNames.Contains("id"))
                        {
                            // The left join keeps every child row and fills the parent columns
                            // with null where no parent matches; IsNull(parent.id) keeps only
                            // those rows. A key of 0 is excluded, so 0 counts as no link. For
                            // example, sg_sfid 42 with no sdealloch id 42 is reported, and sg_sfid
                            // 0 is not.
                            Data.OleDb.OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM sdealloct child " +
                                    "LEFT OUTER JOIN sdealloch parent on child.sg_sfid == parent.id " +
                                    "where IsNull(parent.id) and (child.sg_sfid != 0) ",
                                "sdealloct");
                            if (reader != null)
                            {
                                int rowCount = 0;
                                while (reader.Read())
                                {
                                    // The dangling key is shown through ToKeyDisplayText, and the
                                    // finding is logged against the child row returned by the
                                    // query.
                                    HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                        "Referential integrity issue. No matching record can be found in 'sdealloch' for foreign key '" + reader["sg_sfid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", rowCount == 0);
                                    rowCount++;
                                    if (rowCount == 100000) rowCount = 0;
                                } // Read Loop
                                reader.Close();
                                reader = null;
                            } // if (reader != null)
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,sdealloch,Orphans");
                    }
                    // This runs the same pattern against stran through sg_trid. It runs whatever
                    // the sdealloch check found, as long as no cancel has been requested.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sg_trid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,stran,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFieldNames = Database.GetAllFieldNames("stran", "sdealloct");
                        if (parentFieldNames.Contains("id"))
                        {
                            // Each child row without a parent is logged on its own. For example,
                            // two sdealloct rows that both point at a missing stran id 17 give two
                            // findings, unlike the duplicate query, which gives one per value.
                            Data.OleDb.OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM sdealloct child " +
                                    "LEFT OUTER JOIN stran parent on child.sg_trid == parent.id " +
                                    "where IsNull(parent.id) and (child.sg_trid != 0) ",
                                "sdealloct");
                            if (reader != null)
                            {
                                int rowCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                        "Referential integrity issue. No matching record can be found in 'stran' for foreign key '" + reader["sg_trid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", rowCount == 0);
                                    rowCount++;
                                    if (rowCount == 100000) rowCount = 0;
                                } // Read Loop
                                reader.Close();
                                reader = null;
                            } // if (reader != null)
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,stran,Orphans");
                    }
                    // The last check runs the same pattern against aentry through sg_aeid, again
                    // only when that column exists and no cancel has been requested.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sg_aeid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloct,aentry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFieldNames = Database.GetAllFieldNames("aentry", "sdealloct");
                        if (parentFieldNames.Contains("id"))
                        {
                            // As in the other two orphan queries, a sg_aeid of 0 is not treated as
                            // a broken link. Only a non-zero key with no aentry id is returned.
                            Data.OleDb.OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM sdealloct child " +
                                    "LEFT OUTER JOIN aentry parent on child.sg_aeid == parent.id " +
                                    "where IsNull(parent.id) and (child.sg_aeid != 0) ",
                                "sdealloct");
                            if (reader != null)
                            {
                                int rowCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sdealloct", reader,
                                        "Referential integrity issue. No matching record can be found in 'aentry' for foreign key '" + reader["sg_aeid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", rowCount == 0);
                                    rowCount++;
                                    if (rowCount == 100000) rowCount = 0;
                                } // Read Loop
                                reader.Close();
                                reader = null;
                            } // if (reader != null)
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,aentry,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloct,Orphans");
                }

            } // if (Database.DoesTableExist("sdealloct"))
            // Closes the phase opened at the start of the method, on both the table-present and
            // the table-missing paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
