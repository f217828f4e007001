/*
 * Checks the Cost Codes table, jccode, of a SQL Server company database and reports each problem
 * it finds as an error or a warning. The check runs in three phases. The first reads every row
 * once and tests read failures, date limits, mandatory values, code lists and numeric ranges. The
 * second uses GROUP BY queries to find duplicate keys. The third uses LEFT OUTER JOIN queries to
 * find foreign keys that have no parent row in four other tables. Each check runs only if its rule
 * is enabled through DoCheckRule, the columns it needs exist, and the shared cancellation flag in
 * HealthCheckerFeedback.Result is not set. Each timed section is wrapped in a LogStartTime and
 * LogEndTime pair with the same key, and the whole method is bracketed by LogPhaseStart and
 * LogPhaseEnd.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Cost Codes

        /// <summary>
        /// Validates the Cost Codes table
        /// </summary>
        private void ValidateTable_jccode()
        {
            // Perform a table level checks on the table first

            HealthCheckerFeedback.LogPhaseStart("Table jccode", "jccode", "Cost Codes");
            // If the table does not exist, no checks run and only the phase start and phase end
            // are logged.
            if (Database.DoesTableExist("jccode"))
            {
                // Every later check is gated on this list of column names. The ordinals taken from
                // it with GetArrayIndex are later used directly as column indexes on a SELECT *
                // reader, so the list must be in the same column order the reader returns.
                var fieldNames = Database.GetAllFieldNames("jccode");

                // 1. Check for invalid values
                // --------------

                // Get all the fields that need checking for invalid values by various rules
                List<string> noEmptyStringValues = new List<string>();
                // The scan below only reads back each value in this list to find values that
                // cannot be read. No emptiness test is applied to these columns in this method.
                if ((DoCheckRule(HealthCheckerRuleTypes.NoEmptyStringValues)) && fieldNames.Contains("id"))
                    noEmptyStringValues.Add("id");
                if ((DoCheckRule(HealthCheckerRuleTypes.NoEmptyStringValues)) && fieldNames.Contains("ja_csttype"))
                    noEmptyStringValues.Add("ja_csttype");
                if ((DoCheckRule(HealthCheckerRuleTypes.NoEmptyStringValues)) && fieldNames.Contains("ja_factor"))
                    noEmptyStringValues.Add("ja_factor");
                if ((DoCheckRule(HealthCheckerRuleTypes.NoEmptyStringValues)) && fieldNames.Contains("ja_factdps"))
                    noEmptyStringValues.Add("ja_factdps");
                if ((DoCheckRule(HealthCheckerRuleTypes.NoEmptyStringValues)) && fieldNames.Contains("ja_qty"))
                    noEmptyStringValues.Add("ja_qty");

                // Each entry pairs a column's ordinal, used for IsDBNull and GetDateTime, with its
                // name, used in the message text.
                List<KeyValuePair<int, string>> minAllowedDates = new List<KeyValuePair<int, string>>();
                if ((DoCheckRule(HealthCheckerRuleTypes.MinAllowedDate)) && fieldNames.Contains("datecreated"))
                    minAllowedDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.MinAllowedDate)) && fieldNames.Contains("datemodified"))
                    minAllowedDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if ((DoCheckRule(HealthCheckerRuleTypes.MinAllowedDate)) && fieldNames.Contains("sq_crdate"))
                    minAllowedDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if ((DoCheckRule(HealthCheckerRuleTypes.MinAllowedDate)) && fieldNames.Contains("sq_amdate"))
                    minAllowedDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // All eight columns are added whenever they exist, without checking any rule. The
                // rules are tested per column inside the switch in the row loop, so DoCheckRule is
                // called again for every row.
                List<KeyValuePair<int, string>> invalidValueCheckColumns = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("ja_csttype"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_csttype"), "ja_csttype"));
                if (fieldNames.Contains("ja_factor"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_factor"), "ja_factor"));
                if (fieldNames.Contains("ja_factdps"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_factdps"), "ja_factdps"));
                if (fieldNames.Contains("ja_qty"))
                    invalidValueCheckColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_qty"), "ja_qty"));


                // Because invalidValueCheckColumns needs no rule, this phase runs whenever the
                // table has at least one of its columns, even if every rule is disabled.
                if ((noEmptyStringValues.Count > 0) || (minAllowedDates.Count > 0) || (invalidValueCheckColumns.Count > 0))
                {
                    // This progress message is logged once here. Later batch messages add a batch
                    // number to the same text.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime call after the scan. That call
                    // also runs when the reader is null, so the pair stays balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,Summary,Invalid values");
                    // Streams every row and every column. Each column index used below refers to
                    // this SELECT * result.
                    SqlDataReader recordset = Database.GetDataReader(@"SELECT * FROM [jccode]", "jccode");
                    // A null reader skips the scan, but the phase message and both timing calls
                    // are still logged.
                    if (recordset != null)
                    {
                        // Counts reads for the batch progress messages. It is reset to zero after
                        // each batch.
                        int rowCount = 0;
                        // Passed to each logging call that can print the table heading. It is set
                        // to false after the first such message, so the heading is printed once
                        // for the whole scan, not once per row.
                        var heading = true;

                        // Counts completed batches. It is shown in each progress message.
                        int batches = 0;
                        // Holds the last value read. It is only a target for the forced read
                        // below, and its contents are never used.
                        string printString = string.Empty;
                        // The cancellation flag is checked before each row is read, so a cancel
                        // stops the scan at the next row boundary.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && recordset.Read())
                        {
                            // Collects the columns of this one record whose values failed to read.
                            // It is rebuilt for every row, so a failure affects only that record's
                            // later checks.
                            var problematicFieldsForRecord = new List<string>();

                            // Read out and ignore all values that could not be read out successfully due to a bug on the Microsoft Side
                            // with .NET GetDecimal(x), etc. that causes a random error on particular values even though they can be
                            // successfully read out by GetSqlDecimal(x), etc.
                            foreach (var field in noEmptyStringValues)
                            {
                                try
                                {
                                    // Reading through the name indexer and calling ToString forces
                                    // the provider to convert the stored value. A value that
                                    // cannot be converted throws here instead of in the range
                                    // checks.
                                    printString = recordset[field].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The message prefix chooses the wording. A decimal that the
                                    // provider cannot convert is reported as probably too large
                                    // for the field, and any other InvalidOperationException is
                                    // reported with its own message.
                                    if (e.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jccode", recordset, "Cannot read value from 'jccode." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ja_ccode", "Cost Code", heading);
                                    else
                                        HealthCheckerFeedback.LogTableError("jccode", recordset, "Cannot read value from 'jccode." + field + "'. Reason: " + e.Message + ".", "ja_ccode", "Cost Code", heading);
                                    // Only this catch adds the column to the record's problem
                                    // list. A failure caught by the general catch below is logged,
                                    // but that column still goes through the switch for the same
                                    // record.
                                    problematicFieldsForRecord.Add(field);
                                    heading = false; // reset the heading because we've already printed it
                                }
                                catch (Exception e)
                                {
                                    // The same error format is used for any other exception. The
                                    // column is not excluded from the later checks.
                                    HealthCheckerFeedback.LogTableError("jccode", recordset, "Cannot read value from 'jccode." + field + "'. Reason: " + e.Message + ".", "ja_ccode", "Cost Code", heading);
                                    heading = false; // reset the heading because we've already printed it
                                }

                                // This counter goes up once per column read in this loop, not once
                                // per row. With five columns present, 100000 reads are reached
                                // after 20000 records, and "batch 1" is logged then.
                                rowCount++;
                                // When the count reaches 100000, the batch number goes up, a
                                // progress message is logged, and the count starts again from
                                // zero.
                                if (rowCount == 100000)
                                {
                                    batches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(@"Checking for invalid values batch {0}", batches));
                                    rowCount = 0;
                                }
                            }

                            foreach (var field in minAllowedDates)
                            {
                                if (!recordset.IsDBNull(field.Key)) // can never compare a date against a NULL date value -> otherwise get "SqlDateTime too small. Must be between 1/1/1753 12:00:00 AM and 12/31/9999 11:59:59 PM."
                                {
                                    // Only reached for non-null values. The ordinal comes from the
                                    // field list, so it depends on the column order rule noted
                                    // above.
                                    var date = recordset.GetDateTime(field.Key);
                                    // Dates in 1899 or later pass. A year before 1753 is an error
                                    // and a year from 1753 to 1898 is a warning. For example,
                                    // 15/03/1700 gives an error and 15/03/1800 gives a warning.
                                    // These messages always pass true for the heading and do not
                                    // clear the shared heading flag.
                                    if (date.Year < 1899)
                                    {
                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jccode", recordset, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jccode", recordset, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A record is on hold when its state value, read as a string, is
                            // exactly "2". The Contains test comes first, so the state indexer is
                            // never touched when that column is absent. For an on-hold record, the
                            // mandatory-value checks below log warnings instead of errors.
                            var onHold = (fieldNames.Contains("state")) && (recordset["state"].ToString() == "2");

                            // Skips columns whose value failed to read with an
                            // InvalidOperationException for this record. For example, if ja_factor
                            // failed, its minimum and maximum checks are skipped for that record
                            // only.
                            foreach (var fieldInList in invalidValueCheckColumns.Where(x => !problematicFieldsForRecord.Contains(x.Value)))
                            {
                                // The cases are selected by column name. Each of the eight
                                // possible names has a case, and each case tests its own rules.
                                switch (fieldInList.Value)
                                {
                                    case "id":
                                        // Mandatory-value checks on id depend on the
                                        // MandatoryValues rule.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                        {
                                            // A NULL id is always flagged. An id of 0 is flagged
                                            // only when this is not a pre-migration check. So
                                            // during a pre-migration check, 0 passes and NULL
                                            // still fails.
                                            if ((recordset.IsDBNull(fieldInList.Key)) || (((recordset.GetInt32Safe(fieldInList.Key) == (int)0)) && (!IsPreMigrationHealthCheck)))
                                            {
                                                if (onHold)
                                                    HealthCheckerFeedback.LogTableWarning("jccode", recordset, "Field 'jccode.id' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, "Field 'jccode.id' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                // Clears the heading flag so later messages for this
                                                // scan do not print the heading again.
                                                heading = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                        {
                                            // A date counts as empty when it is NULL or equal to
                                            // VariantBlankDate. Any other date passes, including
                                            // the very old dates already reported by the date
                                            // check above.
                                            if ((recordset.IsDBNull(fieldInList.Key)) || (recordset.GetDateTime(fieldInList.Key) == VariantBlankDate))
                                            {
                                                if (onHold)
                                                    HealthCheckerFeedback.LogTableWarning("jccode", recordset, "Field 'jccode.datecreated' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, "Field 'jccode.datecreated' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                // Clears the shared heading flag after the first
                                                // message is logged.
                                                heading = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                        {
                                            // Uses the same NULL or VariantBlankDate test as
                                            // datecreated. Both messages follow the on-hold rule
                                            // for warning or error.
                                            if ((recordset.IsDBNull(fieldInList.Key)) || (recordset.GetDateTime(fieldInList.Key) == VariantBlankDate))
                                            {
                                                if (onHold)
                                                    HealthCheckerFeedback.LogTableWarning("jccode", recordset, "Field 'jccode.datemodified' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, "Field 'jccode.datemodified' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                // Clears the shared heading flag after the first
                                                // message is logged.
                                                heading = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                        {
                                            // A state counts as empty when it is NULL or its Int16
                                            // value is 0. An on-hold record has state "2", so it
                                            // never fails this test, but the on-hold choice is
                                            // still applied here in the same way as for the other
                                            // mandatory columns.
                                            if ((recordset.IsDBNull(fieldInList.Key)) || (recordset.GetInt16Safe(fieldInList.Key) == (int)0))
                                            {
                                                if (onHold)
                                                    HealthCheckerFeedback.LogTableWarning("jccode", recordset, "Field 'jccode.state' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, "Field 'jccode.state' value is empty but should have a value", "ja_ccode", "Cost Code", heading);
                                                // Clears the shared heading flag after the first
                                                // message is logged.
                                                heading = false;
                                            }
                                        }
                                        break;
                                    case "ja_csttype":
                                        // The ja_csttype column can get up to three separate
                                        // messages per record: a code-list warning, a minimum
                                        // error and a maximum error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValuesAreInList))
                                        {
                                            // NULL values are not tested against the code list.
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);

                                                // The value must equal one of eleven codes: 1 to 7,
                                                // 11, 12, 13 or 21. For example, 8 or 14 gives a
                                                // warning. It is a warning, not an error, and the
                                                // on-hold state has no effect on it.
                                                if ((fieldValue != decimal.One)
                                                    && (fieldValue != 2)
                                                    && (fieldValue != 3)
                                                    && (fieldValue != 4)
                                                    && (fieldValue != 5)
                                                    && (fieldValue != 6)
                                                    && (fieldValue != 7)
                                                    && (fieldValue != 11)
                                                    && (fieldValue != 12)
                                                    && (fieldValue != 13)
                                                    && (fieldValue != 21))
                                                {
                                                    // The message lists the recognized codes in text
                                                    // order, not numeric order.
                                                    HealthCheckerFeedback.LogTableWarning("jccode", recordset, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'jccode." + fieldInList.Value + "'. Recognized codes are '1, 11, 12, 13, 2, 21, 3, 4, 5, 6, 7'", "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        // The range checks run separately from the code-list
                                        // check, so a value such as 50 gets a list warning but no
                                        // range error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // Values from -9 to 99 pass, and zero is exempt from
                                                // both limits.
                                                decimal minValue = -9;

                                                // Zero is exempt from the test. The comparison
                                                // itself is done by FieldValueIsLess on the reader
                                                // column, not on the local decimal, which is used
                                                // only in the message.
                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsLess(fieldInList.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_csttype' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // The upper limit for ja_csttype. A value of 100
                                                // gives an error here and also fails the code-list
                                                // check above.
                                                decimal maxValue = 99;

                                                // Zero is exempt, and the comparison is done on the
                                                // reader column by FieldValueIsGreater.
                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsGreater(fieldInList.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_csttype' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ja_factor":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // For ja_factor the allowed range is -99999 to
                                                // 999999. For example, -100000 or 1000000 gives an
                                                // error.
                                                decimal minValue = -99999;

                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsLess(fieldInList.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_factor' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                decimal maxValue = 999999;

                                                // Zero is exempt, and the comparison uses
                                                // FieldValueIsGreater on the reader column.
                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsGreater(fieldInList.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_factor' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ja_factdps":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // For ja_factdps the allowed range is 0 to 9. Zero
                                                // is exempt anyway, so only negative values can fail
                                                // this minimum.
                                                decimal minValue = 0;

                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsLess(fieldInList.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_factdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // For example, a ja_factdps value of 10 gives an
                                                // error here.
                                                decimal maxValue = 9;

                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsGreater(fieldInList.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_factdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ja_qty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // For ja_qty the minimum is -999999999.
                                                decimal minValue = -999999999;

                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsLess(fieldInList.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaxAllowedValues))
                                        {
                                            if (!recordset.IsDBNull(fieldInList.Key))
                                            {
                                                decimal fieldValue = recordset.GetDecimalSafe(fieldInList.Key);
                                                // This literal is above the int range, so C# types
                                                // it as a long and converts it to decimal. The upper
                                                // limit is therefore exactly 9999999999.
                                                decimal maxValue = 9999999999;

                                                if ((fieldValue != decimal.Zero) && (recordset.FieldValueIsGreater(fieldInList.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("jccode", recordset, String.Format("Field 'jccode.ja_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "ja_ccode", "Cost Code", heading);
                                                    heading = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                        }

                        // The reader is closed before the duplicate and orphan phases open their
                        // own readers.
                        recordset.Close();
                        recordset = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,Summary,Invalid values");
                }

                // 2. Check for duplicate values in unique fields
                // --------------
                if (DoCheckRule(HealthCheckerRuleTypes.ValuesAreUnique))
                {
                    // The start time is logged even if the process is already cancelled. The
                    // matching end time below always follows.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,Summary,Duplicates");
                    // Duplicate ja_ccode values are checked in both normal and pre-migration
                    // checks.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ja_ccode"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each ja_ccode value that appears more than once, not
                        // one row per duplicate record.
                        SqlDataReader recordset = Database.GetDataReader("SELECT [ja_ccode], count(*) FROM [jccode] GROUP BY [ja_ccode] HAVING count(*) > 1", "jccode");
                        if (recordset != null)
                        {
                            int rowCount = 0;
                            while (recordset.Read())
                            {
                                // The heading flag is true only when rowCount is 0, so it is true
                                // on the first group and again after each reset at 100000.
                                HealthCheckerFeedback.LogTableError("jccode", recordset, "Duplicate values '" + recordset.GetExpression("ja_ccode") + "' found in 'ja_ccode'. This should be unique.", "ja_ccode", "Cost Code", rowCount == 0);

                                rowCount++;
                                // The reset to zero makes the next group pass true for the
                                // heading. For example, the 100001st duplicate group prints the
                                // heading again.
                                if (rowCount == 100000) rowCount = 0;
                            }
                            recordset.Close();
                            recordset = null;
                        }
                    }
                    // Duplicate ids are not checked during a pre-migration check, just as a zero
                    // id is not flagged then in the scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups by id and keeps only values that appear more than once.
                        SqlDataReader recordset = Database.GetDataReader("SELECT [id], count(*) FROM [jccode] GROUP BY [id] HAVING count(*) > 1", "jccode");
                        if (recordset != null)
                        {
                            int rowCount = 0;
                            while (recordset.Read())
                            {
                                // Unlike the other messages in this method, this one uses id and
                                // the label "Id" as its key.
                                HealthCheckerFeedback.LogTableError("jccode", recordset, "Duplicate values '" + recordset.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);

                                rowCount++;
                                if (rowCount == 100000) rowCount = 0;
                            }
                            recordset.Close();
                            recordset = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,Summary,Duplicates");
                }

                // 3. Find orphaned foreign keys
                // --------------
                if (DoCheckRule(HealthCheckerRuleTypes.ParentChildIntegrity))
                {
                    // Search for Orphan Records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldNames.Contains("ja_csttype"))
                        {
                            // Each orphan check has its own timing key, named after the parent
                            // table.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,jctype,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's columns are loaded so the query is skipped when
                            // the parent key column is missing. The timing pair is still logged in
                            // that case.
                            var parentfieldNames = Database.GetAllFieldNames("jctype", "jccode");
                            if (parentfieldNames.Contains("je_csttype"))
                            {
                                // The LEFT OUTER JOIN keeps child rows whose parent key is null,
                                // which means no jctype row matched. Children with ja_csttype 0
                                // are left out. A NULL ja_csttype is also left out, because
                                // comparing NULL with <> gives unknown in SQL.
                                SqlDataReader recordset = Database.GetDataReader(@"SELECT child.* FROM [jccode] child LEFT OUTER JOIN [jctype] parent on child.[ja_csttype] = parent.[je_csttype] where parent.[je_csttype] is null and (child.[ja_csttype] <> (0)) ", "jccode");
                                if (recordset != null)
                                {
                                    int rowCount = 0;
                                    while (recordset.Read())
                                    {
                                        // One error is logged per orphan child row. The heading
                                        // follows the same rowCount rule as the duplicate checks.
                                        HealthCheckerFeedback.LogTableError("jccode", recordset, "Referential integrity issue. No matching record can be found in 'jctype' for foreign key '" + recordset["ja_csttype"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", rowCount == 0);

                                        rowCount++;
                                        if (rowCount == 100000) rowCount = 0;
                                    }
                                    recordset.Close();
                                    recordset = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,jctype,Orphans");
                        }

                    // Search for Orphan Records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldNames.Contains("ja_pcode"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,ppurch,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The ppurch table's columns are loaded to check that pp_acode exists
                            // before the join query runs.
                            var parentfieldNames = Database.GetAllFieldNames("ppurch", "jccode");
                            if (parentfieldNames.Contains("pp_acode"))
                            {
                                // Finds child rows whose ja_pcode matches no pp_acode in ppurch.
                                // Empty-string and NULL codes are not reported.
                                SqlDataReader recordset = Database.GetDataReader(@"SELECT child.* FROM [jccode] child LEFT OUTER JOIN [ppurch] parent on child.[ja_pcode] = parent.[pp_acode] where parent.[pp_acode] is null and (child.[ja_pcode] <> '') ", "jccode");
                                if (recordset != null)
                                {
                                    int rowCount = 0;
                                    while (recordset.Read())
                                    {
                                        // The unmatched ja_pcode value is shown through
                                        // ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError("jccode", recordset, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + recordset["ja_pcode"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", rowCount == 0);

                                        rowCount++;
                                        if (rowCount == 100000) rowCount = 0;
                                    }
                                    recordset.Close();
                                    recordset = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,ppurch,Orphans");
                        }

                    // Search for Orphan Records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldNames.Contains("ja_scode"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,ssale,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The ssale table's columns are loaded to check that ss_acode exists
                            // before the join query runs.
                            var parentfieldNames = Database.GetAllFieldNames("ssale", "jccode");
                            if (parentfieldNames.Contains("ss_acode"))
                            {
                                // Finds child rows whose ja_scode matches no ss_acode in ssale.
                                // Empty-string and NULL codes are excluded.
                                SqlDataReader recordset = Database.GetDataReader(@"SELECT child.* FROM [jccode] child LEFT OUTER JOIN [ssale] parent on child.[ja_scode] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[ja_scode] <> '') ", "jccode");
                                if (recordset != null)
                                {
                                    int rowCount = 0;
                                    while (recordset.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("jccode", recordset, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + recordset["ja_scode"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", rowCount == 0);

                                        rowCount++;
                                        if (rowCount == 100000) rowCount = 0;
                                    }
                                    recordset.Close();
                                    recordset = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,ssale,Orphans");
                        }

                    // Search for Orphan Records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldNames.Contains("ja_stref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The cname table's columns are loaded to check that cn_ref exists
                            // before the join query runs.
                            var parentfieldNames = Database.GetAllFieldNames("cname", "jccode");
                            if (parentfieldNames.Contains("cn_ref"))
                            {
                                // Finds child rows whose ja_stref matches no cn_ref in cname.
                                // Empty-string and NULL references are excluded.
                                SqlDataReader recordset = Database.GetDataReader(@"SELECT child.* FROM [jccode] child LEFT OUTER JOIN [cname] parent on child.[ja_stref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[ja_stref] <> '') ", "jccode");
                                if (recordset != null)
                                {
                                    int rowCount = 0;
                                    while (recordset.Read())
                                    {
                                        // Each message is keyed by ja_ccode and shows the
                                        // unmatched ja_stref value.
                                        HealthCheckerFeedback.LogTableError("jccode", recordset, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + recordset["ja_stref"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", rowCount == 0);

                                        rowCount++;
                                        if (rowCount == 100000) rowCount = 0;
                                    }
                                    recordset.Close();
                                    recordset = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,cname,Orphans");
                        }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,Orphans");
                }
            }
            // Closes the phase opened at the start of the method, whether or not the table existed
            // and whether or not the process was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
