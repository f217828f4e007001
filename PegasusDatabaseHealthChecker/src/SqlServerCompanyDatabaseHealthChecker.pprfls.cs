/*
 * Checks the supplier profiles table pprfls in a SQL Server company database. When the table
 * exists, it reads the table's column names once. From those columns and the enabled rules it
 * builds three lists of fields to check. It then streams every row through one reader and reports
 * unreadable values, very old dates, empty required fields and numeric values outside −9 to 99.
 * After that scan, a grouped query finds repeated id values, and two LEFT OUTER JOIN queries find
 * rows whose currency or account key has no parent row in zxchg or pname. Every finding goes
 * through HealthCheckerFeedback as a table error or warning, each stage is wrapped in start and
 * end timing keys, and later stages are skipped once the run is cancelled.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// The SQL Server Company Database Rule Based Health Checker Class to check for potential issues in a Pegasus Opera3 SE company database
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the pprfls checks in a fixed order: invalid values, duplicates, then referential
        /// integrity. Each stage opens its own reader and closes it before the next stage starts,
        /// so only one reader from this method is open at a time.
        /// </summary>
        private void ValidateTable_pprfls()
        {
            // The phase opened here is closed by the LogPhaseEnd call at the end of the method.
            // That call runs even when the table is missing, so every start is paired with an end.
            HealthCheckerFeedback.LogPhaseStart("Table pprfls", "pprfls", "Supplier Profiles");

            // When the table is absent, no queries run. Only the phase start and end are logged.
            if (Database.DoesTableExist("pprfls"))
            {
                // The column list is fetched once. It decides which checks apply and supplies the
                // ordinals used by the typed reader calls. A column missing from the schema is
                // left out of every list, so its checks never run.
                string[] ArrayFields = Database.GetAllFieldNames("pprfls", "");
                // Lists fields whose raw value is forced through the reader's name indexer, to
                // catch values the provider cannot convert. A field that fails this read is
                // remembered for that row, and its range check below is skipped.
                List<string> NoDomainCheckForFields = new List<string>();
                // Each field is added only when the domain rule is enabled and the column exists.
                // With the rule off, this list stays empty and the per-field read loop does
                // nothing.
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDomainMultiCheck)) && (ArrayFields.Contains("id"))) NoDomainCheckForFields.Add("id");
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDomainMultiCheck)) && (ArrayFields.Contains("pc_defpay"))) NoDomainCheckForFields.Add("pc_defpay");
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDomainMultiCheck)) && (ArrayFields.Contains("pc_defrfd"))) NoDomainCheckForFields.Add("pc_defrfd");
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDomainMultiCheck)) && (ArrayFields.Contains("pc_retain"))) NoDomainCheckForFields.Add("pc_retain");
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDomainMultiCheck)) && (ArrayFields.Contains("pc_retzoom"))) NoDomainCheckForFields.Add("pc_retzoom");

                // Holds ordinal and name pairs for datetime columns to be checked for very early
                // years. The ordinals come from the schema array but are used against a SELECT *
                // reader, so they rely on the reader's column order matching the order of
                // ArrayFields.
                List<KeyValuePair<int, string>> CheckForSuspectDateValueFields = new List<KeyValuePair<int, string>>();
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesMinimumDateCheck)) && (ArrayFields.Contains("datecreated"))) CheckForSuspectDateValueFields.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesMinimumDateCheck)) && (ArrayFields.Contains("datemodified"))) CheckForSuspectDateValueFields.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("datemodified"), "datemodified"));
                if ((DoCheckRule(HealthCheckerRuleTypes.InvalidValuesMinimumDateCheck)) && (ArrayFields.Contains("pc_lastupd"))) CheckForSuspectDateValueFields.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("pc_lastupd"), "pc_lastupd"));

                // Unlike the other two lists, this one is not gated by a rule. Each case in the
                // switch below tests its own rule for every row. For the four pc_ fields the
                // switch applies range checks rather than empty checks.
                List<KeyValuePair<int, string>> NotNullFieldsChecks = new List<KeyValuePair<int, string>>();
                if (ArrayFields.Contains("id")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("id"), "id"));
                if (ArrayFields.Contains("datecreated")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("datecreated"), "datecreated"));
                if (ArrayFields.Contains("datemodified")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("datemodified"), "datemodified"));
                if (ArrayFields.Contains("state")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("state"), "state"));
                if (ArrayFields.Contains("pc_defpay")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("pc_defpay"), "pc_defpay"));
                if (ArrayFields.Contains("pc_defrfd")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("pc_defrfd"), "pc_defrfd"));
                if (ArrayFields.Contains("pc_retain")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("pc_retain"), "pc_retain"));
                if (ArrayFields.Contains("pc_retzoom")) NotNullFieldsChecks.Add(new KeyValuePair<int, string>(ArrayFields.GetArrayIndex("pc_retzoom"), "pc_retzoom"));

                // Is there anything to check for
                if ((NoDomainCheckForFields.Count > 0) || (CheckForSuspectDateValueFields.Count > 0) || (NotNullFieldsChecks.Count > 0))
                {
                    // Logged once per scan, before the reader is opened, and only when at least
                    // one of the three lists has an entry.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key string must be passed to LogEndTime after the scan so that the
                    // start and end times pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,Summary,Invalid values");
                    // This is a full table scan. If GetDataReader returns null, the row loop is
                    // skipped, but the end time is still logged.
                    SqlDataReader ReaderAccounts = Database.GetDataReader("SELECT * FROM [pprfls]", "pprfls", "");
                    if (ReaderAccounts != null)
                    {
                        // NOTE: Order By causes reduced performance so not using it.

                        int BatchCounter = 0;

                        // Passed to every error report in the row scan and cleared after the first
                        // one. Because it is shared across rows, only the first report in the
                        // whole scan gets true. The date checks pass true directly and leave this
                        // flag unchanged.
                        bool IsFirstError = true;
                        // Counts completed batches of 100000, used only to number the progress
                        // messages.
                        int BatchNumber = 0;

                        // Declared outside the loop and overwritten by each read in the domain
                        // loop.
                        string FieldValue = string.Empty;
                        // Cancellation is tested before each row. A cancel therefore stops the
                        // scan after the current row, and the reader is still closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (ReaderAccounts.Read()))
                        {
                            // Created fresh for each row. It collects the fields that raised
                            // InvalidOperationException on read in this row, so the switch skips
                            // their range checks for that row only.
                            List<string> DomainFailedFields = new List<string>();

                            // Reading by name forces the provider to convert the stored value. A
                            // stored decimal too large for System.Decimal then throws here, inside
                            // the try, instead of in a typed getter further down.
                            foreach (string FieldName in NoDomainCheckForFields)
                            {
                                // Bug fix for (Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods.FieldValueIsLess) not capturing unreadable data sitting in the Data Reader ready for extraction.
                                try
                                {
                                    // We HAVE to read the value from the raw Data Reader anyway, so might as well store it.
                                    FieldValue = ReaderAccounts[FieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // Matched on the message prefix. Any other
                                    // InvalidOperationException gets the generic report, which
                                    // includes the exception text.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                            // The reader is passed positioned on the current row,
                                            // and "id" is given as the key column, so the report
                                            // can name the offending row.
                                            HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Cannot read value from 'pprfls." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstError);
                                    }
                                    else
                                    {
                                        // Reports the exception's own message for any
                                        // InvalidOperationException not matched by the prefix test
                                        // above.
                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Cannot read value from 'pprfls." + FieldName + "'. Reason: " + ioe.Message + ".", "id", "Id", IsFirstError);
                                    }
                                    // Only this catch adds the field to DomainFailedFields. A
                                    // field that fails with any other exception type still gets
                                    // its range check later in the same row.
                                    DomainFailedFields.Add(FieldName);
                                    // Cleared so that later reports in this scan pass false as
                                    // their first-error flag.
                                    IsFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // The failure is logged, but the field is not added to
                                    // DomainFailedFields, so it stays eligible for the range
                                    // checks in the switch.
                                    HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Cannot read value from 'pprfls." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", IsFirstError);
                                    // Cleared here as well, so later reports in this scan pass
                                    // false.
                                    IsFirstError = false;
                                }
                                // Batch reporting
                                BatchCounter++;
                                // BatchCounter goes up once per field read, not once per row. With
                                // all five domain fields listed, 100000 reads happen every 20000
                                // rows, so a batch message appears every 20000 rows.
                                if (BatchCounter == 100000)
                                {
                                    // BatchNumber is the running number shown in the progress
                                    // text. It starts at 1 for the first message.
                                    BatchNumber++;
                                    // Written while the scan is still running, so a long scan
                                    // shows progress before it ends.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    // Reset to zero so the next progress message comes after
                                    // another 100000 reads.
                                    BatchCounter = 0;
                                }
                            }

                            // Check fields for blank dates
                            foreach (KeyValuePair<int, string> SuspectDate in CheckForSuspectDateValueFields)
                            {
                                // NULL dates are skipped here. A NULL in datecreated or
                                // datemodified is handled by the empty-value checks further down.
                                if (!ReaderAccounts.IsDBNull(SuspectDate.Key))
                                {
                                    // NOTE: This DateTime value cannot be NULL but can be a very early date which is not a valid date.
                                    if (ReaderAccounts.GetDateTime(SuspectDate.Key).Year < 1899)
                                    {
                                        // The value is read again for the message. Years from 1753
                                        // to 1898 give a warning and years below 1753 give an
                                        // error. For example, a year of 1800 is a suspect date,
                                        // and a year of 1700 is an invalid date.
                                        DateTime FieldDateValue = ReaderAccounts.GetDateTime(SuspectDate.Key);
                                        // Minimum date in SQL Server is 01/01/1753, anything less is invalid
                                        if (FieldDateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Invalid date '" + FieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + SuspectDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else // Anything before 1899 is a suspect
                                            HealthCheckerFeedback.LogTableWarning("pprfls", ReaderAccounts, "Suspect date '" + FieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + SuspectDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Worked out once per row. A state value whose text is "2" marks the
                            // row as on hold, which turns the empty-field reports below into
                            // warnings instead of errors. This is false when the table has no
                            // state column, or when state is NULL, because DBNull converts to an
                            // empty string.
                            bool AccountIsOnHold = ((ArrayFields.Contains("state")) && (ReaderAccounts["state"].ToString() == "2"));

                            // Check fields that cannot be blank
                            foreach (KeyValuePair<int, string> NotNullField in NotNullFieldsChecks)
                            {
                                // Skip further checks on field as it has already been reported having invalid value
                                if (!DomainFailedFields.Contains(NotNullField.Value))
                                {
                                    // The case is chosen by field name. Each case tests its own
                                    // rule for every row, so a rule that is switched off only
                                    // skips the comparison, not the loop itself.
                                    switch (NotNullField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMustNotBeEmpty))
                                            {
                                                // The id counts as empty when it is NULL or zero.
                                                // During a pre-migration check, a zero id is
                                                // accepted, but a NULL id is still reported.
                                                if ((ReaderAccounts.IsDBNull(NotNullField.Key)) || ((ReaderAccounts.GetInt32Safe(NotNullField.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    // On-hold rows get a warning. All other rows get an
                                                    // error with the same message.
                                                    if (AccountIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("pprfls", ReaderAccounts, "Field 'pprfls.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Field 'pprfls.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    // Cleared after any empty-id report, warning or
                                                    // error alike.
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMustNotBeEmpty))
                                            {
                                                // The date counts as empty when it is NULL or
                                                // exactly equal to VariantBlankDate. Any other date,
                                                // however early, passes this check.
                                                if ((ReaderAccounts.IsDBNull(NotNullField.Key)) || (ReaderAccounts.GetDateTime(NotNullField.Key) == this.VariantBlankDate))
                                                {
                                                    if (AccountIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("pprfls", ReaderAccounts, "Field 'pprfls.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Field 'pprfls.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    // Cleared after any datecreated report, so later
                                                    // reports in this scan pass false.
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMustNotBeEmpty))
                                            {
                                                // Uses the same test as datecreated: NULL or exactly
                                                // VariantBlankDate.
                                                if ((ReaderAccounts.IsDBNull(NotNullField.Key)) || (ReaderAccounts.GetDateTime(NotNullField.Key) == this.VariantBlankDate))
                                                {
                                                    if (AccountIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("pprfls", ReaderAccounts, "Field 'pprfls.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Field 'pprfls.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    // Cleared after any datemodified report, so later
                                                    // reports in this scan pass false.
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMustNotBeEmpty))
                                            {
                                                // A state of NULL or 0 counts as empty. If state is
                                                // NULL, AccountIsOnHold is false, so a NULL state is
                                                // always reported as an error.
                                                if ((ReaderAccounts.IsDBNull(NotNullField.Key)) || (ReaderAccounts.GetInt16Safe(NotNullField.Key) == 0))
                                                {
                                                    if (AccountIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("pprfls", ReaderAccounts, "Field 'pprfls.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, "Field 'pprfls.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    // Cleared after any state report, so later reports
                                                    // in this scan pass false.
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        // The allowed range is −9 to 99, and it is checked only
                                        // for non-NULL, non-zero values. For example, −12 is
                                        // reported as below −9, 150 is reported as above 99, and 0
                                        // is never reported.
                                        case "pc_defpay":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    // The value read here is used for the non-zero test
                                                    // and the message. The comparison itself is done by
                                                    // FieldValueIsLess on the same ordinal.
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MinimumValue = -9;
                                                    // The zero test runs first, so FieldValueIsLess is
                                                    // not called at all for a zero value.
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsLess<decimal>(NotNullField.Key, MinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_defpay' value '{0}' is less than the allowed minimum value '" + MinimumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            // The upper-bound rule is separate from the
                                            // lower-bound rule. A field checked by both rules can
                                            // be read twice in the same row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MaximumValue = 99;
                                                    // The zero test runs first, so FieldValueIsGreater
                                                    // is not called at all for a zero value.
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsGreater<decimal>(NotNullField.Key, MaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_defpay' value '{0}' is greater than the allowed maximum value '" + MaximumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same −9 to 99 limits and the same zero and NULL
                                        // exemptions as pc_defpay.
                                        case "pc_defrfd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MinimumValue = -9;
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsLess<decimal>(NotNullField.Key, MinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_defrfd' value '{0}' is less than the allowed minimum value '" + MinimumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MaximumValue = 99;
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsGreater<decimal>(NotNullField.Key, MaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_defrfd' value '{0}' is greater than the allowed maximum value '" + MaximumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same −9 to 99 limits and the same zero and NULL
                                        // exemptions as pc_defpay.
                                        case "pc_retain":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MinimumValue = -9;
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsLess<decimal>(NotNullField.Key, MinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_retain' value '{0}' is less than the allowed minimum value '" + MinimumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MaximumValue = 99;
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsGreater<decimal>(NotNullField.Key, MaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_retain' value '{0}' is greater than the allowed maximum value '" + MaximumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same −9 to 99 limits and the same zero and NULL
                                        // exemptions as pc_defpay.
                                        case "pc_retzoom":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MinimumValue = -9;
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsLess<decimal>(NotNullField.Key, MinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_retzoom' value '{0}' is less than the allowed minimum value '" + MinimumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                            {
                                                // Might we try and bypass the error where the field value is NULL, should the PROVIDER be returning NULL instead of an error?
                                                if (!ReaderAccounts.IsDBNull(NotNullField.Key))
                                                {
                                                    decimal FieldValue2 = ReaderAccounts.GetDecimalSafe(NotNullField.Key);
                                                    decimal MaximumValue = 99;
                                                    if ((FieldValue2 != 0) && (ReaderAccounts.FieldValueIsGreater<decimal>(NotNullField.Key, MaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pprfls", ReaderAccounts, string.Format("Field 'pprfls.pc_retzoom' value '{0}' is greater than the allowed maximum value '" + MaximumValue.ToString() + "' that should be stored in the database field", FieldValue2), "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    } // Switch 
                                } // if (!DomainFailedFields.Contains(NotNullField.Value))
                            } // foreach (KeyValuePair<int, string> NotNullField in NotNullFieldsChecks)
                        } // while Read()

                        // The scan reader is closed before the duplicate and orphan stages open
                        // their own readers.
                        ReaderAccounts.Close();
                        ReaderAccounts = null;
                    } // if (ReaderAccounts != null)
                    // Logged even when the reader was null, so the timing key opened above is
                    // always ended.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,Summary,Invalid values");
                }


                // With the rule off, the duplicate stage logs nothing. With it on, the start and
                // end times are logged even when the conditions below skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValuesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,Summary,Duplicates");
                    // Skipped when the run is cancelled, during a pre-migration check, or when the
                    // table has no id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (ArrayFields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row for each repeated id value. For example, an id found in
                        // three rows produces a single report, not three.
                        SqlDataReader ReaderDuplicateNominals = Database.GetDataReader("SELECT [id], count(*) FROM [pprfls] GROUP BY [id] HAVING count(*) > 1", "pprfls", "");
                        if (ReaderDuplicateNominals != null)
                        {
                            int BatchCounter = 0;
                            while (ReaderDuplicateNominals.Read())
                            {
                                // The first-error flag is true for the first report and again
                                // after every 100000 reports, because the counter wraps to zero.
                                // For example, reports 1 and 100001 both get true.
                                HealthCheckerFeedback.LogTableError("pprfls", ReaderDuplicateNominals, "Duplicate values '" + ReaderDuplicateNominals.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (BatchCounter == 0));   
                                BatchCounter++;
                                if (BatchCounter == 100000) BatchCounter = 0;
                            }

                            // Closed before the referential integrity stage opens its own readers.
                            ReaderDuplicateNominals.Close();
                            ReaderDuplicateNominals = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,Summary,Duplicates");
                }


                // Runs two separate parent lookups, each with its own timing key. Either lookup is
                // skipped if its key columns are missing or the run has been cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateReferentialIntegrity))
                { 
                    // Requires pc_currncy in pprfls. The zxchg column xc_curr is checked next,
                    // before any query runs.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (ArrayFields.Contains("pc_currncy")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] ArrayChildFields = Database.GetAllFieldNames("zxchg", "pprfls");
                        // If zxchg has no xc_curr column, the query is not run. The end time is
                        // still logged.
                        if ((ArrayChildFields.Contains("xc_curr")))
                        {
                            // A pprfls row with no matching zxchg row comes back with a NULL
                            // parent key and is reported. A blank pc_currncy is excluded, so an
                            // empty currency is never treated as an orphan.
                            SqlDataReader ReaderOrphans = Database.GetDataReader("SELECT child.* FROM [pprfls] child LEFT OUTER JOIN [zxchg] parent on child.[pc_currncy] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[pc_currncy] <> '') ", "pprfls", "");
                            if (ReaderOrphans != null)
                            {
                                int BatchCounter = 0;
                                while (ReaderOrphans.Read())
                                {
                                    // The first-error flag follows the same pattern as the
                                    // duplicate stage: true for the first report and after every
                                    // 100000 reports.
                                    HealthCheckerFeedback.LogTableError("pprfls", ReaderOrphans, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + ReaderOrphans["pc_currncy"].ToKeyDisplayText() + "'", "id", "Id", (BatchCounter == 0));
                                    BatchCounter++;
                                    if (BatchCounter == 100000) BatchCounter = 0;
                                }

                                ReaderOrphans.Close();
                                ReaderOrphans = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,zxchg,Orphans");
                    }
                    // This lookup needs both pc_account and pc_code, because both appear in the
                    // join and in the report key.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (ArrayFields.Contains("pc_account")) && (ArrayFields.Contains("pc_code")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] ArrayChildFields = Database.GetAllFieldNames("pname", "pprfls");
                        if ((ArrayChildFields.Contains("pn_account")))
                        {
                            // The join matches only when pc_code is blank, and the WHERE clause
                            // also requires a blank pc_code. As a result, only rows with a blank
                            // code and a non-blank pc_account that has no pname row are reported.
                            SqlDataReader ReaderOrphans = Database.GetDataReader("SELECT child.* FROM [pprfls] child LEFT OUTER JOIN [pname] parent on child.[pc_account] = parent.[pn_account] and child.[pc_code] = '' where parent.[pn_account] is null and (child.[pc_account] <> '' or child.[pc_code] <> '') and (child.[pc_code] = '')", "pprfls", "");
                            if (ReaderOrphans != null)
                            {
                                int BatchCounter = 0;
                                while (ReaderOrphans.Read())
                                {
                                    // The reported key joins pc_account and pc_code with a pipe.
                                    // The first-error flag again resets every 100000 reports.
                                    HealthCheckerFeedback.LogTableError("pprfls", ReaderOrphans, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + ReaderOrphans["pc_account"].ToKeyDisplayText() + "|" + ReaderOrphans["pc_code"].ToKeyDisplayText() + "'", "id", "Id", (BatchCounter == 0));
                                    BatchCounter++;
                                    if (BatchCounter == 100000) BatchCounter = 0;
                                }

                                ReaderOrphans.Close();
                                ReaderOrphans = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,pname,Orphans");
                    }
                    
                    
                    // Logged whenever the referential integrity rule is on, after both lookups,
                    // whether or not either of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,Orphans");
                }
            }
            // Closes the phase opened at the top of the method. It runs even when the table does
            // not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
