/*
 * Checks every row of the dmreff table (logged as Referral Methods) and reports problems through
 * HealthCheckerFeedback. When the table exists, it builds three column lists from the table's real
 * field names, filtered by the enabled rule types. It then streams all rows through one reader
 * that puts a record number first, checking per row that decimals can be read, that dates are not
 * very old, that mandatory values are present and that numbers are in range. A second pass runs
 * GROUP BY queries to report repeated code and id values. Phase start and end are logged even when
 * the table is missing, and cancellation is checked before each row.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;

    /// <summary />
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Properties


        #endregion Properties

        #region Variables
        #endregion Variables

        #region Methods

        /// <summary>
        /// Validates the table dmreff
        /// </summary>
        private void ValidateTable_dmreff()
        {
            // Start of health checker phase
            HealthCheckerFeedback.LogPhaseStart("Table dmreff", "dmreff", "Referral Methods");

            // Check if the table exists
            if (this.Database.DoesTableExist("dmreff"))
            {

                // Get all of the fields of the table
                string[] tableFields = this.Database.GetAllFieldNames("dmreff", "");

                // Define the fields to loop through for validation
                var decimalFields = new System.Collections.Generic.List<string>();
                // A decimal column is queued only when the FieldIsDecimal rule is on and the
                // column exists in the table, so a table without cost simply skips it. These
                // columns are later read by name, not by ordinal, so they need no offset.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDecimal) && tableFields.Contains("id")) { decimalFields.Add("id"); }
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDecimal) && tableFields.Contains("cost")) { decimalFields.Add("cost"); }
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDecimal) && tableFields.Contains("schdays")) { decimalFields.Add("schdays"); }

                // Define the date fields that need checking for invalid dates
                var dateFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Each date entry pairs a reader ordinal with the column name. The ordinal is the
                // field's position in tableFields plus one, because the data query selects recno
                // ahead of the table's own columns. For example, if datecreated is at index 2 in
                // tableFields, it is read from reader ordinal 3.
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDate) && tableFields.Contains("datecreated")) { dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDate) && tableFields.Contains("datemodified")) { dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDate) && tableFields.Contains("startdate")) { dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("startdate") + 1, "startdate")); }
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsDate) && tableFields.Contains("enddate")) { dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("enddate") + 1, "enddate")); }

                // Define the fields that need checking for nulls
                var nullableFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is built without any rule test, so the
                // invalid-values pass runs whenever any of these columns exist. Whether each
                // column is actually checked is decided per row by the rule tests inside the
                // switch below.
                if (tableFields.Contains("id")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id")); }
                if (tableFields.Contains("datecreated")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (tableFields.Contains("datemodified")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (tableFields.Contains("state")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state")); }
                if (tableFields.Contains("code")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("code") + 1, "code")); }
                if (tableFields.Contains("descript")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("descript") + 1, "descript")); }
                if (tableFields.Contains("cost")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("cost") + 1, "cost")); }
                if (tableFields.Contains("schdays")) { nullableFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(tableFields.GetArrayIndex("schdays") + 1, "schdays")); }

                // Check whether any checks for invalid values need doing on this table
                if (decimalFields.Count > 0 || dateFields.Count > 0 || nullableFields.Count > 0)
                {

                    // Log start phase message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Log start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmreff,Summary,Invalid values");

                    // Execute an SQL query to retrieve all of the data in the table
                    OleDbDataReader tableData = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM dmreff", "dmreff", "");

                    // Check whether the reader was created successfully
                    if (tableData != null)
                    {
                        // Counts decimal field reads, not rows, so the batch progress message
                        // fires after every 100000 reads. With id, cost and schdays all queued,
                        // the counter grows by three per row and first reaches 100000 on the first
                        // field of row 33334. If no decimal columns are queued, no batch messages
                        // appear at all.
                        int batchSizeCounter = 0;
                        // Starts true and is cleared by the first decimal, mandatory or range
                        // failure in the table. It is never reset, so every later log call for
                        // this table receives false. The date checks neither read it nor clear it.
                        bool allRowsPassed = true;
                        // Numbers the progress messages, so the first full batch of 100000 reads
                        // is reported as batch 1.
                        int batchCounter = 0;
                        string currentFieldValue = string.Empty;

                        // Loop through all of the records
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableData.Read())
                        {
                            // Recreated for every row, so a decimal column that could not be read
                            // on one row is skipped by the later checks on that row only.
                            System.Collections.Generic.List<string> excludeNullCheckFields = new System.Collections.Generic.List<string>();

                            // Check for invalid decimal values
                            foreach (var field in decimalFields)
                            {
                                try
                                {
                                    // Reading the value by name is the test itself. When the
                                    // provider cannot convert the stored decimal it throws, and
                                    // the catch blocks below report that as a row failure.
                                    currentFieldValue = tableData[field].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // Check whether the reason for the exception is that the value is too big
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // An InvalidOperationException whose message starts this
                                        // way is reported as a value too large for the field. Any
                                        // other InvalidOperationException is logged with its own
                                        // message in the else branch. Both identify the row by its
                                        // code.
                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Cannot read value from 'dmreff." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Referral Method Code", allRowsPassed);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Cannot read value from 'dmreff." + field + "'. Reason: " + exception.Message + ".", "code", "Referral Method Code", allRowsPassed);
                                    }
                                    // Excluding the column stops the mandatory and range checks
                                    // below from reading the same unreadable value again on this
                                    // row. Only this InvalidOperationException path adds the
                                    // exclusion; the general catch below logs the failure but
                                    // leaves the column in the later checks.
                                    excludeNullCheckFields.Add(field);
                                    allRowsPassed = false;
                                }
                                catch (Exception exception)
                                {
                                    // Any other exception type is reported with its message and
                                    // also clears allRowsPassed.
                                    HealthCheckerFeedback.LogTableError("dmreff", tableData, "Cannot read value from 'dmreff." + field + "'. Reason: " + exception.Message + ".", "code", "Referral Method Code", allRowsPassed);
                                    allRowsPassed = false;
                                }

                                // Increment the batch counter
                                batchSizeCounter++;

                                // Check whether the batch size has been reached
                                if (batchSizeCounter == 100000)
                                {
                                    // Increment the overall batch counter
                                    batchCounter++;

                                    // Log batch progress
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));

                                    // Reset the batch counter
                                    batchSizeCounter = 0;
                                }
                            }

                            // Check for invalid date values
                            foreach (var field in dateFields)
                            {
                                // Null dates are skipped here because the mandatory checks deal
                                // with them, and years from 1899 onward pass. For example, a date
                                // in 1850 fails this test and goes on to the classification below,
                                // while a date in 1905 produces nothing.
                                if (!tableData.IsDBNull(field.Key) && tableData.GetDateTime(field.Key).Year < 1899)
                                {

                                    // Get date value
                                    DateTime dateValue = tableData.GetDateTime(field.Key);

                                    // Years before 1753 are errors and years 1753 to 1898 are only
                                    // warnings; for example, 1600 is logged as an error and 1850
                                    // as a warning. Both are keyed by id and pass a fixed true
                                    // instead of allRowsPassed, and neither clears allRowsPassed.
                                    if (dateValue.Year < 1753) // Less than 1753
                                    {
                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // A warning rather than an error, so a date in this range
                                        // is reported as suspect but not rejected.
                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check for nulls
                            bool suspendedRecord = tableFields.Contains("state") && tableData["state"].ToString() == "2";
                            // The suspendedRecord flag above is true only for a row whose state
                            // reads as "2", and false whenever the table has no state column. It
                            // downgrades the mandatory-field failures in this loop from errors to
                            // warnings; the cost and schdays range failures are not downgraded.
                            foreach (var field in nullableFields)
                            {
                                // Columns whose decimal read failed on this row are skipped here.
                                if (!excludeNullCheckFields.Contains(field.Value))
                                {
                                    // The id, datecreated, datemodified, state, code and descript
                                    // columns get mandatory checks under FieldIsMandatory, while
                                    // cost and schdays get range checks. A column in the list with
                                    // no matching case is ignored.
                                    switch (field.Value)
                                    {
                                        case "id":

                                            // This rule test sits inside the row loop, so it is
                                            // evaluated again for every row and every column.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsMandatory))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always flagged but a zero id is flagged only when
                                                // this is not a pre-migration check. For example, an
                                                // id of 0 passes in a pre-migration run, but the
                                                // same row is reported in a normal run.
                                                if (tableData.IsDBNull(field.Key) || tableData.GetDecimalSafe(field.Key) == 0M && !IsPreMigrationHealthCheck)
                                                {
                                                    // Suspended rows get a warning and all other rows
                                                    // get an error with the same text; both identify the
                                                    // row by its code.
                                                    if (suspendedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Field 'dmreff.id' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Field 'dmreff.id' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    // Warnings still clear allRowsPassed, so a suspended
                                                    // row counts as a failure for every later log call.
                                                    allRowsPassed = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsMandatory))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. datemodified below uses the same
                                                // test.
                                                if (tableData.IsDBNull(field.Key) || tableData.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (suspendedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Field 'dmreff.datecreated' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Field 'dmreff.datecreated' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    allRowsPassed = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsMandatory))
                                            {
                                                if (tableData.IsDBNull(field.Key) || tableData.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (suspendedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Field 'dmreff.datemodified' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Field 'dmreff.datemodified' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    allRowsPassed = false;
                                                }
                                            }

                                            break;

                                        case "state":

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsMandatory))
                                            {
                                                // A state of 0 is treated the same as a null state.
                                                if (tableData.IsDBNull(field.Key) || tableData.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (suspendedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Field 'dmreff.state' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Field 'dmreff.state' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    allRowsPassed = false;
                                                }
                                            }

                                            break;

                                        case "code":

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsMandatory))
                                            {
                                                // code counts as empty when it is null or when
                                                // GetStringSafe returns an empty string; descript
                                                // below uses the same test.
                                                if (tableData.IsDBNull(field.Key) || tableData.GetStringSafe(field.Key) == "")
                                                {
                                                    if (suspendedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Field 'dmreff.code' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Field 'dmreff.code' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    allRowsPassed = false;
                                                }
                                            }

                                            break;

                                        case "descript":

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsMandatory))
                                            {
                                                if (tableData.IsDBNull(field.Key) || tableData.GetStringSafe(field.Key) == "")
                                                {
                                                    if (suspendedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, "Field 'dmreff.descript' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, "Field 'dmreff.descript' value is empty but should have a value", "code", "Referral Method Code", allRowsPassed);
                                                    }
                                                    allRowsPassed = false;
                                                }
                                            }

                                            break;

                                        case "cost":

                                            // For cost, two range rules take the place of the
                                            // mandatory rule, so a null cost is never reported.
                                            // Failures here are warnings, unlike the schdays range
                                            // failures, which are errors.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsNotLessThanDatabaseConstraint))
                                            {
                                                if (!tableData.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(field.Key);
                                                    var minValueFromConfig = new decimal(-9999999999);
                                                    // Zero is exempt from the range test. The comparison
                                                    // is made by FieldValueIsLess on the column, and
                                                    // fieldValue only fills in the message. For example,
                                                    // a cost of -12000000000 passes the zero test, falls
                                                    // below -9999999999 and gives a warning, while a
                                                    // cost of 0 is never range-checked.
                                                    if (fieldValue != 0M && tableData.FieldValueIsLess(field.Key, minValueFromConfig))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, String.Format("Field 'dmreff.cost' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "code", "Referral Method Code", allRowsPassed);
                                                        allRowsPassed = false;
                                                    }
                                                }
                                            }

                                            // The upper bound repeats the null check and the read
                                            // on its own, so either bound can be turned on alone
                                            // through its rule type.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsNotGreaterThanDatabaseConstraint))
                                            {
                                                if (!tableData.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(field.Key);
                                                    var maxValueFromConfig = new decimal(99999999999);
                                                    // For example, 150000000000 is above 99999999999 and
                                                    // gives a warning, while 99999999999 itself passes.
                                                    if (fieldValue != 0M && tableData.FieldValueIsGreater(field.Key, maxValueFromConfig))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmreff", tableData, String.Format("Field 'dmreff.cost' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "code", "Referral Method Code", allRowsPassed);
                                                        allRowsPassed = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "schdays":

                                            // A null schdays passes both range tests, because each
                                            // one is guarded by IsDBNull.
                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsNotLessThanDatabaseConstraint))
                                            {
                                                if (!tableData.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(field.Key);
                                                    var minValueFromConfig = new decimal(-99);
                                                    // schdays must lie between -99 and 999. For example,
                                                    // -150 is reported here and 1200 by the upper check
                                                    // below, while 0 skips both tests.
                                                    if (fieldValue != 0M && tableData.FieldValueIsLess(field.Key, minValueFromConfig))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, String.Format("Field 'dmreff.schdays' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "code", "Referral Method Code", allRowsPassed);
                                                        allRowsPassed = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.FieldIsNotGreaterThanDatabaseConstraint))
                                            {
                                                if (!tableData.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(field.Key);
                                                    var maxValueFromConfig = new decimal(999);
                                                    if (fieldValue != 0M && tableData.FieldValueIsGreater(field.Key, maxValueFromConfig))
                                                    {
                                                        // This error passes the row's running allRowsPassed
                                                        // flag, but unlike the mandatory checks it is not
                                                        // downgraded for suspended rows.
                                                        HealthCheckerFeedback.LogTableError("dmreff", tableData, String.Format("Field 'dmreff.schdays' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "code", "Referral Method Code", allRowsPassed);
                                                        allRowsPassed = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // Close the reader
                        tableData.Close();
                        // The reader is closed once the loop ends, whether every row was read or
                        // the run was cancelled. If GetDataReader returned null, the whole pass is
                        // skipped without a message and only the end time below is still logged.
                        tableData = null;
                    }

                    // Log end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmreff,Summary,Invalid values");
                }

                // Start checking for duplicates
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DuplicateValuesCheck))
                {

                    // The duplicate checks run only under DuplicateValuesCheck and are timed apart
                    // from the invalid-values pass.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmreff,Summary,Duplicates");

                    // Start checking for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Query to check for duplicate values
                        OleDbDataReader tableDataDuplicateCheck = this.Database.GetDataReader("SELECT code, count(*) FROM dmreff GROUP BY code HAVING count(*) > 1", "dmreff", "");
                        // A null reader skips this check without logging anything more.
                        if (tableDataDuplicateCheck != null)
                        {
                            int duplicateCounter = 0;
                            // The query returns one row for each code value that appears more than
                            // once, so each duplicated value is logged once, not once for every
                            // row that holds it. Cancellation is checked only before the query,
                            // not inside this loop.
                            while (tableDataDuplicateCheck.Read())
                            {
                                // The last argument is true for the first duplicate reported and
                                // false for the ones after it, until the counter wraps.
                                HealthCheckerFeedback.LogTableError("dmreff", tableDataDuplicateCheck, "Duplicate values '" + tableDataDuplicateCheck.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Referral Method Code", duplicateCounter == 0);
                                duplicateCounter++;
                                // Wrapping at 100000 makes that argument true again for the
                                // 100001st duplicate value, then after every further 100000.
                                if (duplicateCounter == 100000)
                                {
                                    duplicateCounter = 0;
                                }
                            }
                            // Closed before the id check opens its own reader.
                            tableDataDuplicateCheck.Close();
                            tableDataDuplicateCheck = null;
                        }
                    }

                    // Start checking for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !base.IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        // The id duplicate check is skipped in a pre-migration check, which also
                        // lets zero ids through in the mandatory id test above.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Query to check for duplicate values
                        OleDbDataReader tableDataDuplicateCheck = this.Database.GetDataReader("SELECT id, count(*) FROM dmreff GROUP BY id HAVING count(*) > 1", "dmreff", "");
                        if (tableDataDuplicateCheck != null)
                        {
                            int duplicateCounter = 0;
                            while (tableDataDuplicateCheck.Read())
                            {
                                // Uses the same counting as the code check, but here rows are
                                // identified by id with the caption Id.
                                HealthCheckerFeedback.LogTableError("dmreff", tableDataDuplicateCheck, "Duplicate values '" + tableDataDuplicateCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", duplicateCounter == 0);
                                duplicateCounter++;
                                if (duplicateCounter == 100000)
                                {
                                    duplicateCounter = 0;
                                }
                            }
                            tableDataDuplicateCheck.Close();
                            tableDataDuplicateCheck = null;
                        }
                    }

                    // Logged whether or not either query ran, for example when the table has
                    // neither code nor id, or when the run was cancelled first.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmreff,Summary,Duplicates");
                }

            }

            // End of the health check phase
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion Methods
    }
}
