#region Namespaces
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Handle checking the integrity of the company database.
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table and column validation

        /// <summary>
        /// Validate table "dmservitem".
        /// </summary>
        private void ValidateTable_dmservitem()
        {
            // Every call to LogPhaseStart is matched by the LogPhaseEnd at the end of this method.
            // That holds even when the table is missing, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table dmservitem", "dmservitem", "Contract Items");

            // Only validate if the table is present
            if (Database.DoesTableExist("dmservitem"))
            {
                // Get all the field names
                string[] allFields = Database.GetAllFieldNames("dmservitem");

                #region Numeric fields

                /// <summary>
                /// Numeric fields
                /// </summary>
                List<string> numericFields = new List<string>();
                // Numeric fields are read by name and only checked for readability. A field that
                // cannot be read is recorded per row so the later range and empty checks skip it.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("lvalue")) numericFields.Add("lvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("lpriceid")) numericFields.Add("lpriceid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("value")) numericFields.Add("value");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("servitemid")) numericFields.Add("servitemid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("servid")) numericFields.Add("servid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("eregid")) numericFields.Add("eregid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("fcrate")) numericFields.Add("fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("fcdec")) numericFields.Add("fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("fcvalue")) numericFields.Add("fcvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFields) && allFields.Contains("fclvalue")) numericFields.Add("fclvalue");

                #endregion

                #region Date fields

                /// <summary>
                /// Date fields
                /// </summary>
                List<int> dateFieldArrayIndexes = new List<int>();
                // One is added to each index because the data query puts RecNo() as recno ahead of
                // the table columns. Column 0 of the reader is therefore recno, and a field at
                // position 3 of allFields is reader ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("datecreated")) dateFieldArrayIndexes.Add(allFields.GetArrayIndex("datecreated") + 1);
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("datemodified")) dateFieldArrayIndexes.Add(allFields.GetArrayIndex("datemodified") + 1);
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("ldate")) dateFieldArrayIndexes.Add(allFields.GetArrayIndex("ldate") + 1);
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("startdate")) dateFieldArrayIndexes.Add(allFields.GetArrayIndex("startdate") + 1);
                if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("enddate")) dateFieldArrayIndexes.Add(allFields.GetArrayIndex("enddate") + 1);

                #endregion

                #region Check for null fields

                /// <summary>
                /// Note: An array index is passed rather than the column name itself as using the column name can cause problems with when there are duplicate column names.
                /// </summary>
                List<int> nullFieldArrayIndexes = new List<int>();
                // Empty and range checks are queued whatever the rules say. The rule test happens
                // per field inside the row loop, so turning a rule off still costs one pass over
                // the data.
                if (allFields.Contains("id")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("id") + 1);
                if (allFields.Contains("datecreated")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("datecreated") + 1);
                if (allFields.Contains("datemodified")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("datemodified") + 1);
                if (allFields.Contains("state")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("state") + 1);
                if (allFields.Contains("lvalue")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("lvalue") + 1);
                if (allFields.Contains("value")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("value") + 1);
                if (allFields.Contains("fcrate")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("fcrate") + 1);
                if (allFields.Contains("fcdec")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("fcdec") + 1);
                if (allFields.Contains("fcvalue")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("fcvalue") + 1);
                if (allFields.Contains("fclvalue")) nullFieldArrayIndexes.Add(allFields.GetArrayIndex("fclvalue") + 1);

                #endregion

                #region Check for invalid values

                // Perform the checks if there are any fields to check
                if (!(numericFields.Count <= 0 && dateFieldArrayIndexes.Count <= 0) || nullFieldArrayIndexes.Count > 0)
                {
                    // The start and end times are logged as a pair under the same key. The end
                    // time is logged even when no reader comes back.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservitem,Summary,Invalid values");

                    // Get the data
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmservitem", "dmservitem");
                    // A null reader means the table could not be read, so no row checks run and
                    // only the timing is logged.
                    if (reader != null)
                    {
                        // batchCount counts field reads, not rows. With all eleven numeric fields
                        // present, a batch message appears about every 9,091 rows (100000 / 11).
                        int batchCount = 0;
                        // Only the first logged problem in the whole pass gets a heading. After
                        // that showHeading stays false for every later row.
                        bool showHeading = true;
                        int fileBatchCount = 0;
                        string valueCheck = String.Empty;

                        // Cancellation is checked before each row, so a cancelled run leaves the
                        // rest of the table unchecked without reporting it.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            //Indicate which columns failed the numeric check for the row being checked, we only want to give one reason per row as to why the row failed the numeric check, otherwise we get a list of error messages relating to value check that the user doesn't need to know about
                            List<string> failedColumns = new List<string>();

                            #region Numeric fields

                            #region Numeric fields that determine SQL or table conversion type
                            // Reading the value as a string is enough to show whether the provider
                            // can convert it at all. The string itself is not used afterwards.
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    valueCheck = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message means the stored number does not fit
                                    // the decimal type. It is reported as a size problem rather
                                    // than with the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmservitem", reader, "Cannot read value from 'dmservitem." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showHeading);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmservitem", reader, "Cannot read value from 'dmservitem." + field + "'. Reason: " + ex.Message + ".", "id", "Id", showHeading);
                                    // Only this kind of failure marks the column. The empty and
                                    // range checks below then skip it, so the row gets one reason
                                    // instead of several follow-on errors.
                                    failedColumns.Add(field);
                                    showHeading = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged but do not add to failedColumns,
                                    // so the later checks on that column still run.
                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, "Cannot read value from 'dmservitem." + field + "'. Reason: " + ex.Message + ".", "id", "Id", showHeading);
                                    showHeading = false;
                                }
                                // The counter goes up after every field read, whether or not the
                                // read failed.
                                batchCount++;
                                // When the counter hits 100000 it is reset to zero, so
                                // fileBatchCount is the number of completed 100,000-read batches.
                                if (batchCount == 100000)
                                {
                                    fileBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", fileBatchCount));
                                    batchCount = 0;
                                }
                            }
                            #endregion

                            #endregion

                            #region Date fields
                            // The date checks do not look at failedColumns. They always use the
                            // ordinal, which already includes the recno offset.
                            foreach (int field in dateFieldArrayIndexes)
                            {
                                // Null dates are skipped. Only years before 1899 get a closer
                                // look, so dates around 1 January 1900 pass unreported.
                                if (!reader.IsDBNull(field) && reader.GetDateTime(field).Year < 1899) // Some of the very old dates seem to default to 1st Jan 1900
                                {
                                    DateTime dateValue = reader.GetDateTime(field);
                                    // Years before 1753 are errors and years from 1753 to 1898 are
                                    // only warnings. For example, 1752 is an error and 1850 is a
                                    // warning.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmservitem", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + allFields[field - 1] + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmservitem", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + allFields[field - 1] + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region Null fields

                            // When state is "2", every empty-field problem in this row is logged
                            // as a warning instead of an error. Range checks are not affected by
                            // this flag.
                            bool blockNullWartnings = allFields.Contains("state") && reader["state"].ToString() == "2";

                            foreach (int field in nullFieldArrayIndexes)
                            {
                                // allFields[field - 1] turns the reader ordinal back into the
                                // field name. A column whose value already failed to read is
                                // skipped here.
                                if (failedColumns.Contains(allFields[field - 1]))
                                    continue;

                                switch (allFields[field - 1])
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // reported. An id of zero is reported only when this
                                            // is not a pre-migration check.
                                            if (reader.IsDBNull(field) || reader.GetDecimalSafe(field) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (blockNullWartnings)
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, "Field 'dmservitem.id' value is empty but should have a value", "id", "Id", showHeading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, "Field 'dmservitem.id' value is empty but should have a value", "id", "Id", showHeading);
                                                showHeading = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                        {
                                            // A date equal to VariantBlankDate counts as empty in
                                            // the same way as a null date.
                                            if (reader.IsDBNull(field) || reader.GetDateTime(field) == VariantBlankDate)
                                            {
                                                if (blockNullWartnings)
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, "Field 'dmservitem.datecreated' value is empty but should have a value", "id", "Id", showHeading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, "Field 'dmservitem.datecreated' value is empty but should have a value", "id", "Id", showHeading);
                                                showHeading = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                        {
                                            if (reader.IsDBNull(field) || reader.GetDateTime(field) == VariantBlankDate)
                                            {
                                                if (blockNullWartnings)
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, "Field 'dmservitem.datemodified' value is empty but should have a value", "id", "Id", showHeading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, "Field 'dmservitem.datemodified' value is empty but should have a value", "id", "Id", showHeading);
                                                showHeading = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Null))
                                        {
                                            // A state of zero is treated as empty in the same way
                                            // as a null state.
                                            if (reader.IsDBNull(field) || reader.GetInt16Safe(field) == 0)
                                            {
                                                if (blockNullWartnings)
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, "Field 'dmservitem.state' value is empty but should have a value", "id", "Id", showHeading);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, "Field 'dmservitem.state' value is empty but should have a value", "id", "Id", showHeading);
                                                showHeading = false;
                                            }
                                        }
                                        break;
                                    case "lvalue":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                        {
                                            // A null value is skipped here, because whether a
                                            // field is empty is checked separately.
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                decimal minimumValue = -99999999999;
                                                // Zero is never out of range, so it skips the
                                                // comparison. The comparison is done by
                                                // FieldValueIsLess on the reader field, not on the
                                                // decimal read just above.
                                                if (value != 0 && reader.FieldValueIsLess(field, minimumValue))
                                                {
                                                    // For lvalue, going out of range is only a warning.
                                                    // The allowed range is -99999999999 to 999999999999,
                                                    // with one more nine on the positive side.
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, $"Field 'dmservitem.lvalue' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                decimal maximumValue = 999999999999;
                                                // The upper limit here has twelve nines and the
                                                // lower limit has eleven.
                                                if (value != 0 && reader.FieldValueIsGreater(field, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, $"Field 'dmservitem.lvalue' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "value":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                // value uses the same limits as lvalue, and going
                                                // outside them is also only a warning.
                                                decimal minimumValue = -99999999999;
                                                if (value != 0 && reader.FieldValueIsLess(field, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, $"Field 'dmservitem.value' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                decimal maximumValue = 999999999999;
                                                if (value != 0 && reader.FieldValueIsGreater(field, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, $"Field 'dmservitem.value' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fcrate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                // fcrate allows -9999999999 to 99999999999, ten
                                                // nines below and eleven above. Going outside that
                                                // range is a warning.
                                                decimal minimumValue = -9999999999;
                                                if (value != 0 && reader.FieldValueIsLess(field, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, $"Field 'dmservitem.fcrate' value '{value}' is less than the expected minimum value '-9999999999' for this field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                decimal maximumValue = 99999999999;
                                                if (value != 0 && reader.FieldValueIsGreater(field, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmservitem", reader, $"Field 'dmservitem.fcrate' value '{value}' is greater than the expected maximum value '99999999999' for this field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fcdec":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                // Because zero skips the check, this minimum only
                                                // catches negative values. Any negative fcdec is an
                                                // error.
                                                decimal minimumValue = 0;
                                                if (value != 0 && reader.FieldValueIsLess(field, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Field 'dmservitem.fcdec' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                // fcdec must be from 0 to 9 inclusive. A value of 10
                                                // is logged as an error.
                                                decimal maximumValue = 9;
                                                if (value != 0 && reader.FieldValueIsGreater(field, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Field 'dmservitem.fcdec' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fcvalue":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                // For fcvalue, going out of range is an error rather
                                                // than a warning. The allowed range is -999999999 to
                                                // 9999999999.
                                                decimal minimumValue = -999999999;
                                                if (value != 0 && reader.FieldValueIsLess(field, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Field 'dmservitem.fcvalue' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                decimal maximumValue = 9999999999;
                                                if (value != 0 && reader.FieldValueIsGreater(field, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Field 'dmservitem.fcvalue' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fclvalue":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                // fclvalue uses the same limits and the same error
                                                // severity as fcvalue.
                                                decimal minimumValue = -999999999;
                                                if (value != 0 && reader.FieldValueIsLess(field, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Field 'dmservitem.fclvalue' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValue))
                                        {
                                            if (!reader.IsDBNull(field))
                                            {
                                                decimal value = reader.GetDecimalSafe(field);
                                                decimal maximumValue = 9999999999;
                                                if (value != 0 && reader.FieldValueIsGreater(field, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Field 'dmservitem.fclvalue' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", showHeading);
                                                    showHeading = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                            #endregion
                        }
                        // The reader is closed only after the loop ends, whether it ended normally
                        // or was cancelled.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservitem,Summary,Invalid values");
                }

                #endregion

                #region Duplicate

                // The duplicate check has its own rule, separate from the invalid-value pass. It
                // runs even when no fields were queued above.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservitem,Summary,Duplicates");
                    // A run cancelled during the row pass still logs the duplicate start and end
                    // times but skips the query.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not checked in a pre-migration run. This matches the
                        // id check above, which also lets zero ids through in that mode.
                        if (!IsPreMigrationHealthCheck)
                        {
                            // Try and detect duplicate rows
                            if (allFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Each row returned is one id value that occurs more than once. A
                                // null id is grouped like any other value.
                                OleDbDataReader reader = Database.GetDataReader($"SELECT id, count(*) FROM dmservitem GROUP BY id HAVING count(*) > 1", "dmservitem");
                                if (reader != null)
                                {
                                    int batchCount = 0;
                                    while (reader.Read())
                                    {
                                        // The heading is shown for the first duplicate and then
                                        // again after every 100,000 duplicates, because batchCount
                                        // goes back to zero.
                                        HealthCheckerFeedback.LogTableError("dmservitem", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
                                        batchCount++;
                                        if(batchCount == 100000)
                                            batchCount = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                        }
                    }
                    // The end time is logged only when the duplicate rule is on, matching its
                    // start time.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservitem,Summary,Duplicates");
                }

                #endregion
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
