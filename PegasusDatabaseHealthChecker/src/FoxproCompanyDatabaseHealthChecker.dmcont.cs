/*
 * Scans the dmcont table of a FoxPro company database and reports bad values, duplicate keys and
 * broken links through HealthCheckerFeedback. ValidateTable_dmcont first reads the table's column
 * names and sorts the columns it knows into three lists: values to read back, dates to
 * range-check, and values to check as populated or in range. One pass over every record applies
 * those lists. GROUP BY queries then look for repeated contid and id values, and LEFT OUTER JOIN
 * queries look for compid, addrid, department and jobtitle values with no parent row in dmcomp,
 * dmaddr, dmdept or dmjobt. DoCheckRule gates each stage, and Result.ProcessCancelled is tested
 * before each record of the main scan and before each later query.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data.OleDb;
    using global::System.Linq;
    using global::Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using global::Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    /// <summary>
    /// Specific health checker for the DSNAME company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// validates the dmcont file
        /// </summary>
        private void ValidateTable_dmcont()
        {
            // The phase opens before the table-existence test and closes at the end of the method
            // in either case, so a missing dmcont still produces an empty phase in the feedback
            // rather than no entry at all.
            HealthCheckerFeedback.LogPhaseStart("Table dmcont", "dmcont", "Contact Details");

            // make sure the table exists
            if (Database.DoesTableExist("dmcont"))
            {
                // Every later stage tests its columns against this array with Enumerable.Contains,
                // which compares strings ordinally and case-sensitively. A column returned in a
                // different case from the literals below is treated as absent and skipped, not
                // reported.
                string[] tableFields = Database.GetAllFieldNames("dmcont");

                // gather all the fields
                List<string> fieldTypeDecimals = new List<string>();
                // Columns listed here are only read back in the record loop to see whether the
                // provider can convert their values. Each is added only if the ValueType rule is
                // on and the column exists. addrid and operanetid are read here but get no
                // populated or range check further down.
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("id")) fieldTypeDecimals.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("contid")) fieldTypeDecimals.Add("contid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("compid")) fieldTypeDecimals.Add("compid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("ownerid")) fieldTypeDecimals.Add("ownerid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("createdid")) fieldTypeDecimals.Add("createdid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("addrid")) fieldTypeDecimals.Add("addrid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("compaccess")) fieldTypeDecimals.Add("compaccess");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("noptcont")) fieldTypeDecimals.Add("noptcont");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("operaid")) fieldTypeDecimals.Add("operaid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("cost")) fieldTypeDecimals.Add("cost");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("charge")) fieldTypeDecimals.Add("charge");
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValueType) && tableFields.Contains("operanetid")) fieldTypeDecimals.Add("operanetid");

                // Each entry pairs a reader ordinal with a column name. The +1 steps past the
                // recno column that the scan query puts first. For example, if datecreated is the
                // fourth name in tableFields (index 3), its value is read at ordinal 4.
                List<KeyValuePair<int, string>> fieldDateFields = new List<KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.Date) && tableFields.Contains("datecreated")) fieldDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.Date) && tableFields.Contains("datemodified")) fieldDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.Date) && tableFields.Contains("dob")) fieldDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("dob") + 1, "dob"));

                // Unlike the two lists above, this list is built without consulting any rule; the
                // IsPopulated, MinValue, MaxValue and UnknownKeyWarning rules are tested per
                // column inside the switch below. Along with the columns tested for emptiness, it
                // holds the columns tested only for range or recognized codes (compaccess,
                // noptcont, operaid, cost, charge).
                List<KeyValuePair<int, string>> fieldsEmptyCheck = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("contid")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("contid") + 1, "contid"));
                if (tableFields.Contains("compid")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("compid") + 1, "compid"));
                if (tableFields.Contains("ownerid")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("ownerid") + 1, "ownerid"));
                if (tableFields.Contains("compaccess")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("compaccess") + 1, "compaccess"));
                if (tableFields.Contains("noptcont")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("noptcont") + 1, "noptcont"));
                if (tableFields.Contains("operaid")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("operaid") + 1, "operaid"));
                if (tableFields.Contains("cost")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cost") + 1, "cost"));
                if (tableFields.Contains("charge")) fieldsEmptyCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("charge") + 1, "charge"));

                // only run if we have fields to check
                if ((fieldTypeDecimals.Count > 0) ||
                    (fieldDateFields.Count > 0) ||
                    (fieldsEmptyCheck.Count > 0))
                {

                    // process any invalid data
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing markers for this stage are only written when at
                    // least one list is non-empty, so the pair stays matched.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,Summary,Invalid values");
                    // RecNo() adds the physical record number as the first column, which is what
                    // shifts every table column's ordinal by one. A null reader skips the scan but
                    // still writes the end timing marker.
                    OleDbDataReader reader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcont", "dmcont");
                    if (reader != null)
                    {
                        // lineCount and reportingBlockCount drive the progress messages. lineCount
                        // goes up once per type-checked value, not once per record.
                        int lineCount = 0;
                        // writeHeader is true only until the first type or populated/range message
                        // of the scan is logged, then stays false for the rest of the table, so
                        // the header is requested once. The date messages pass true every time and
                        // do not change it.
                        bool writeHeader = true;
                        int reportingBlockCount = 0;
                        string readValue = string.Empty;

                        // read each record
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
                        {

                            // Collects the columns whose read failed on this record so the checks
                            // in the switch below do not read them again and fail a second time.
                            // It is reset for every record.
                            List<string> checkedAndFailed = new List<string>();

                            // type check the fields
                            foreach (string field in fieldTypeDecimals)
                            {
                                /****************************************************************************************************************/
                                /* Convert.ChangeType(reader[field], typeof(int)) is a more direct approach to checking if its type is acceptable
                                /* will run into too big issues with the odd system generated blank field that floats down the list.
                                /* Luckily if the field is too big to be read, an exception will be thrown 
                                /****************************************************************************************************************/
                                try
                                {
                                    // Converting to a string forces the provider to decode the
                                    // stored value. A value too large for the column's declared
                                    // precision raises an exception here, which is how unreadable
                                    // values are detected.
                                    readValue = reader[field].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // The message prefix separates the provider's
                                    // decimal-conversion failure from other
                                    // InvalidOperationExceptions so that case gets a plainer
                                    // explanation. Both messages identify the record by its
                                    // contid.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Cannot read value from 'dmcont." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "contid", "Contact ID", writeHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Cannot read value from 'dmcont." + field + "'. Reason: " + ioex.Message + ".", "contid", "Contact ID", writeHeader);
                                    // Only this branch marks the column as failed. A read that
                                    // fails with any other exception type is logged below but not
                                    // added, so the switch still checks that column.
                                    checkedAndFailed.Add(field);
                                    writeHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with its exception message
                                    // and the scan carries on with the next column.
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Cannot read value from 'dmcont." + field + "'. Reason: " + ex.Message + ".", "contid", "Contact ID", writeHeader);
                                    writeHeader = false;
                                }

                                // block report
                                lineCount++;
                                // The counter is per value, so with all twelve type columns
                                // present a batch message appears roughly every 8,334 records
                                // (100,000 / 12). The first batch message reads "batch 1" and the
                                // counter then starts again from zero.
                                if (lineCount == 100000)
                                {
                                    reportingBlockCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", reportingBlockCount));
                                    lineCount = 0;
                                }
                            }

                            // date check the date fields
                            foreach (KeyValuePair<int, string> kvp in fieldDateFields)
                            {
                                // Only non-null dates earlier than 1899 are examined. A null or a
                                // date in 1899 or later produces nothing here.
                                if (!reader.IsDBNull(kvp.Key) &&
                                    reader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime testDate = reader.GetDateTime(kvp.Key);
                                    // Two bands: 1700-05-01 is reported as an error (before 1753),
                                    // 1850-03-12 as a warning (1753 through 1898). Both messages
                                    // identify the record by id rather than contid.
                                    if (testDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Invalid date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Suspect date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // pre-migration health check expects statusses to be set to
                            // 2 (migration status) to run the migration at a later
                            // point
                            bool preMigrationMode =
                                (tableFields.Contains("state") &&
                                 reader["state"].ToString() == "2");

                            // empty check the preset fields
                            foreach (KeyValuePair<int, string> kvp in fieldsEmptyCheck)
                            {
                                // preMigrationMode, computed just above, is true only when a state
                                // column exists and this record's state reads as "2". The && stops
                                // reader["state"] from being read when the column is missing.
                                // Below, it turns populated-field errors into warnings for that
                                // record.
                                if (!checkedAndFailed.Contains(kvp.Value))
                                {
                                    // Each column name selects its own test. Values still come by
                                    // ordinal, so a column in the list that has no case here is
                                    // never checked.
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            // For id, null always counts as empty. Zero counts as
                                            // empty only when IsPreMigrationHealthCheck is false,
                                            // so in a pre-migration health check a zero id passes
                                            // and only a null is reported.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || ((reader.GetDecimalSafe(kvp.Key) == 0) && !this.IsPreMigrationHealthCheck))
                                                {
                                                    // The same empty value is a warning when this
                                                    // record's state is 2 and an error otherwise.
                                                    // writeHeader is cleared in both branches.
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.id' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.id' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate. No year test is made here; old
                                            // dates were handled by the date loop above.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                                {
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.datecreated' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.datecreated' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "datemodified":
                                            // Same test and the same warning-or-error choice as
                                            // datecreated, applied to datemodified.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                                {
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.datemodified' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.datemodified' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetInt16Safe(kvp.Key) == 0))
                                                {
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.state' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.state' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "contid":
                                            // contid is empty when null or zero. Unlike id, a zero
                                            // here is reported even in a pre-migration health
                                            // check.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetDecimalSafe(kvp.Key) == 0))
                                                {
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.contid' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.contid' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "compid":
                                            // compid and ownerid follow the same null-or-zero test
                                            // as contid.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetDecimalSafe(kvp.Key) == 0))
                                                {
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.compid' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.compid' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "ownerid":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.IsPopulated))
                                                if (reader.IsDBNull(kvp.Key) || (reader.GetDecimalSafe(kvp.Key) == 0))
                                                {
                                                    if (preMigrationMode)
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Field 'dmcont.ownerid' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, "Field 'dmcont.ownerid' value is empty but should have a value", "contid", "Contact ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            break;
                                        case "compaccess":
                                            // compaccess is held to 0 through 9. A null skips both
                                            // checks, and the fieldValue != 0 guard means zero is
                                            // never compared. For example, -1 gives the minimum
                                            // error, 12 gives the maximum error, and 5 gives
                                            // nothing.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minVALUE = 0;
                                                    // The decimal read just above only feeds the != 0
                                                    // guard and the message text. The comparison itself
                                                    // is done by FieldValueIsLess against the reader's
                                                    // value at the ordinal.
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsLess(kvp.Key, minVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.compaccess' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            // The maximum test is independent of the minimum test,
                                            // so a value that breaks both rules can produce two
                                            // messages.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxVALUE = 9;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsGreater(kvp.Key, maxVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.compaccess' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "noptcont":
                                            // Any non-null noptcont other than 1, 2 or 3 gives a
                                            // warning, and zero is included, because there is no
                                            // != 0 guard here. For example, 0 and 7 both produce
                                            // the unrecognized-code warning.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.UnknownKeyWarning))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    // ToKeyDisplayText formats the decimal for the
                                                    // message.
                                                    if ((fieldValue != 1) &&
                                                        (fieldValue != 2) &&
                                                        (fieldValue != 3))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'dmcont." + kvp.Value + "'. Recognized codes are '1, 2, 3'", "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            // The range checks on noptcont run after the code
                                            // check and use the same 0 to 9 limits as compaccess.
                                            // For example, 7 gives only the code warning, while 15
                                            // gives the code warning and the maximum error.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minVALUE = 0;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsLess(kvp.Key, minVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.noptcont' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxVALUE = 9;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsGreater(kvp.Key, maxVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.noptcont' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "operaid":
                                            // operaid is held between -999999999 and 9999999999.
                                            // The two limits differ by one digit in length, so a
                                            // value such as -1000000000 breaks the minimum while
                                            // +1000000000 passes the maximum.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minVALUE = -999999999;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsLess(kvp.Key, minVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.operaid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxVALUE = 9999999999;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsGreater(kvp.Key, maxVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcont", reader, string.Format("Field 'dmcont.operaid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cost":
                                            // cost and charge are held between -99999999999 and
                                            // 999999999999, and out-of-range values are logged as
                                            // warnings, not errors, with wording about an expected
                                            // rather than an allowed limit.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minVALUE = -99999999999;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsLess(kvp.Key, minVALUE))
                                                    {
                                                        // For example, a cost of -123456789012 breaks the
                                                        // minimum and produces a warning that quotes that
                                                        // value.
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxVALUE = 999999999999;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsGreater(kvp.Key, maxVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "charge":
                                            // charge uses exactly the same limits and severity as
                                            // cost.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minVALUE = -99999999999;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsLess(kvp.Key, minVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.charge' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maxVALUE = 999999999999;
                                                    if ((fieldValue != 0) &&
                                                        reader.FieldValueIsGreater(kvp.Key, maxVALUE))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcont", reader, string.Format("Field 'dmcont.charge' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "contid", "Contact ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // close the file
                        reader.Close();
                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers on the same table. It is only closed after the while loop
                        // ends normally, whether it ran to the end or stopped on cancellation.
                        reader = null;
                    }
                    // Closes the timing that was started for the invalid-value stage.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,Summary,Invalid values");
                }

                // check for duplicates
                if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The Duplicates timing wraps both key checks and is written even when
                    // cancellation skips both queries.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,Summary,Duplicates");
                    
                    // modernization primary key
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        tableFields.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // One row comes back per contid value that occurs more than once, carrying
                        // that value and its count, not one row per duplicated record.
                        OleDbDataReader reader = this.Database.GetDataReader("SELECT contid, count(*) FROM dmcont GROUP BY contid HAVING count(*) > 1", "dmcont");
                        if (reader != null)
                        {
                            int lineCount = 0;

                            // read each record
                            while (reader.Read())
                            {
                                // These rows have no recno column. The header flag is true for the
                                // first row and again each time the counter wraps, so rows 1,
                                // 100001 and 200001 each request a header.
                                HealthCheckerFeedback.LogTableError("dmcont", reader, "Duplicate values '" + reader.GetExpression("contid") + "' found in 'contid'. This should be unique.", "contid", "Contact ID", (lineCount == 0));

                                // block report
                                lineCount++;
                                // The counter here only controls when the header flag comes round
                                // again. No progress message is written.
                                if (lineCount == 100000)
                                    lineCount = 0;
                            }

                            // close the file
                            reader.Close();
                            reader = null;
                        }
                    }

                    // new legacy style primary key
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !this.IsPreMigrationHealthCheck &&
                        tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The id check is skipped in a pre-migration health check, which is also
                        // when a zero id passes the populated test in the scan. Otherwise it
                        // reports repeated id values the same way as the contid check, keyed by
                        // id.
                        OleDbDataReader reader = this.Database.GetDataReader("SELECT id, count(*) FROM dmcont GROUP BY id HAVING count(*) > 1", "dmcont");
                        if (reader != null)
                        {
                            int lineCount = 0;

                            // read each record
                            while (reader.Read())
                            {
                                // Rows are identified by id and labelled "Id" rather than by
                                // contid, because the grouped row has no other column.
                                HealthCheckerFeedback.LogTableError("dmcont", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (lineCount == 0));

                                // block report
                                lineCount++;
                                if (lineCount == 100000)
                                    lineCount = 0;
                            }

                            // close the file
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,Summary,Duplicates");
                }

                // check for orphaned records
                if (this.DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Each orphan check needs its child column in dmcont. Its timing markers are
                    // written only when that column exists, and cancellation is tested again
                    // before each of the four checks.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        tableFields.Contains("compid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmcomp,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        
                        // If dmcomp lacks a compid column, no join is attempted and only the
                        // timing markers are written.
                        string[] tableFields_foreignTable = Database.GetAllFieldNames("dmcomp", "dmcont");
                        if (tableFields_foreignTable.Contains("compid"))
                        {

                            // The outer join keeps dmcont rows whose compid matches no dmcomp row.
                            // Zero compid values are excluded so an unset link is not reported as
                            // an orphan. For example, compid 42 with no dmcomp row 42 is reported,
                            // while compid 0 is not.
                            OleDbDataReader reader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcont child LEFT OUTER JOIN dmcomp parent on child.compid == parent.compid where IsNull(parent.compid) and (child.compid != 0) ", "dmcont");
                            if (reader != null)
                            {
                                int lineCount = 0;

                                // read each record
                                while (reader.Read())
                                {
                                    // One error is logged per orphaned child record, quoting the
                                    // dangling compid value.
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmcomp' for foreign key '" + reader["compid"].ToKeyDisplayText() + "'", "contid", "Contact ID", (lineCount == 0));

                                    // block report
                                    lineCount++;
                                    if (lineCount == 100000)
                                        lineCount = 0;
                                }

                                // close the file
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmcomp,Orphans");
                    }

                    // Same pattern for addrid against dmaddr, again excluding zero values.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        tableFields.Contains("addrid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmaddr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        
                        string[] tableFields_foreignTable = Database.GetAllFieldNames("dmaddr", "dmcont");
                        if (tableFields_foreignTable.Contains("addrid"))
                        {

                            OleDbDataReader reader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcont child LEFT OUTER JOIN dmaddr parent on child.addrid == parent.addrid where IsNull(parent.addrid) and (child.addrid != 0) ", "dmcont");
                            if (reader != null)
                            {
                                int lineCount = 0;

                                // read each record
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmaddr' for foreign key '" + reader["addrid"].ToKeyDisplayText() + "'", "contid", "Contact ID", (lineCount == 0));

                                    // block report
                                    lineCount++;
                                    if (lineCount == 100000)
                                        lineCount = 0;
                                }

                                // close the file
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmaddr,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        tableFields.Contains("department"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmdept,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        
                        // department and jobtitle are character codes, so the parent's key column
                        // is code rather than a matching id name, and the child filter uses an
                        // empty-string comparison instead of a zero test.
                        string[] tableFields_foreignTable = Database.GetAllFieldNames("dmdept", "dmcont");
                        if (tableFields_foreignTable.Contains("code"))
                        {

                            // A dmcont row is reported when its department has no dmdept row with
                            // the same code and its department does not compare equal to an empty
                            // string.
                            OleDbDataReader reader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcont child LEFT OUTER JOIN dmdept parent on child.department == parent.code where IsNull(parent.code) and (child.department != \"\") ", "dmcont");
                            if (reader != null)
                            {
                                int lineCount = 0;

                                // read each record
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmdept' for foreign key '" + reader["department"].ToKeyDisplayText() + "'", "contid", "Contact ID", (lineCount == 0));

                                    // block report
                                    lineCount++;
                                    if (lineCount == 100000)
                                        lineCount = 0;
                                }

                                // close the file
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmdept,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        tableFields.Contains("jobtitle"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcont,dmjobt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        
                        string[] tableFields_foreignTable = Database.GetAllFieldNames("dmjobt", "dmcont");
                        if (tableFields_foreignTable.Contains("code"))
                        {

                            // Same join and filter for jobtitle against dmjobt's code column.
                            OleDbDataReader reader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcont child LEFT OUTER JOIN dmjobt parent on child.jobtitle == parent.code where IsNull(parent.code) and (child.jobtitle != \"\") ", "dmcont");
                            if (reader != null)
                            {
                                int lineCount = 0;

                                // read each record
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmcont", reader, "Referential integrity issue. No matching record can be found in 'dmjobt' for foreign key '" + reader["jobtitle"].ToKeyDisplayText() + "'", "contid", "Contact ID", (lineCount == 0));

                                    // block report
                                    lineCount++;
                                    if (lineCount == 100000)
                                        lineCount = 0;
                                }

                                // close the file
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,dmjobt,Orphans");
                    }

                    // Written whenever the Orphans rule is on, after any of the four individual
                    // orphan timings.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcont,Orphans");
                }
            }
            // Closes the phase opened at the start of the method, whether or not dmcont existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
