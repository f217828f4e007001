/*
 * Checks the fcatg table of an SQL Server company database, one column rule at a time, as one
 * partial piece of the health checker. The method opens a feedback phase and reads which known
 * columns exist. From them it builds three lists: columns to read as text to catch unconvertible
 * values, date columns to test for very old dates, and columns given relational, range or code
 * checks. It streams the rows through one data reader and logs errors or warnings through
 * HealthCheckerFeedback, then runs a grouped query for repeated id values. Each rule group runs
 * only when DoCheckRule enables its rule type, and a cancelled run stops the row loop early.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    /// <summary>
    /// A health checker that performs a health check on an SQL Server database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation Methods

        /// <summary>
        /// Perform the table validation/marshalling tasks for 'fcatg'
        /// </summary>
        /// <remarks>
        /// Table description :  Categories
        /// </remarks>
        private void ValidateTable_fcatg()
        {
            // Opens the feedback phase; LogPhaseEnd at the end of the method closes it on both the
            // missing-table path and the normal path.
            HealthCheckerFeedback.LogPhaseStart("Table fcatg", "fcatg", "Categories");

            // When the table is absent no checks run, and only the phase start and end are logged.
            if (this.Database.DoesTableExist("fcatg"))
            {
                // The names serve both as presence tests and, through GetArrayIndex, as ordinals
                // into the SELECT * reader, so the positional reads assume the reader's column
                // order matches this array's order.
                string[] tableFields = this.Database.GetAllFieldNames("fcatg");
                List<string> bigintFields = new List<string>();
                // Each column added here is read as text once per row, to catch stored values the
                // provider cannot convert; a column is added only when the table has it and the
                // SmallMoneyField rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_SmallMoneyField) && tableFields.Contains("id")) bigintFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_SmallMoneyField) && tableFields.Contains("fc_bsgrp")) bigintFields.Add("fc_bsgrp");
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_SmallMoneyField) && tableFields.Contains("fc_depmeth")) bigintFields.Add("fc_depmeth");
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_SmallMoneyField) && tableFields.Contains("fc_explife")) bigintFields.Add("fc_explife");
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_SmallMoneyField) && tableFields.Contains("fc_deprate")) bigintFields.Add("fc_deprate");

                // Each pair holds a column ordinal and its name, so the date checks read by
                // position and report by name.
                List<KeyValuePair<int, string>> timestampFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_TimeStampField) && tableFields.Contains("datecreated")) timestampFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SqlServer_TimeStampField) && tableFields.Contains("datemodified")) timestampFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                #region ForceMarshal relational fields

                // These columns are added whenever they exist, regardless of rule settings; the
                // rules are tested per column inside the row loop instead.
                List<KeyValuePair<int, string>> marshalFields = new List<KeyValuePair<int, string>>();
                // The order of additions sets the order of the checks within a row, and so which
                // problem in a row can be the one logged as the first error.
                if (tableFields.Contains("id")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("fc_bsgrp")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fc_bsgrp"), "fc_bsgrp"));
                if (tableFields.Contains("fc_depmeth")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fc_depmeth"), "fc_depmeth"));
                if (tableFields.Contains("fc_explife")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fc_explife"), "fc_explife"));
                if (tableFields.Contains("fc_deprate")) marshalFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fc_deprate"), "fc_deprate"));

                // Because marshalFields takes any of eight columns that exist, this test is false
                // only when none of them is present.
                if (bigintFields.Count > 0 || timestampFields.Count > 0 || marshalFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing label is paired with the LogEndTime call after the scan, and
                    // both are logged even if no reader is obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fcatg,Summary,Invalid values");

                    // A null reader skips the row scan; the start and end times are still logged.
                    System.Data.SqlClient.SqlDataReader dr = this.Database.GetDataReader("SELECT * FROM [fcatg]", "fcatg");
                    if (dr != null)
                    {
                        // checkCount counts column reads, not rows, and batchCounter numbers the
                        // progress messages. firstError is passed to most logging calls and set
                        // false after one of them, so only the earliest such problem in the table
                        // is flagged as first.
                        int checkCount = 0;
                        bool firstError = true;
                        int batchCounter = 0;
                        string fieldValueString = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel takes
                        // effect between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Columns whose read failed with InvalidOperationException are
                            // collected per row, so the marshal checks for that row skip them
                            // instead of reading the same value again.
                            List<string> readErrorFields = new List<string>();

                            #region Check BIGINT fields

                            foreach (string fieldName in bigintFields)
                            {
                                try
                                {
                                    // ToString forces the provider to convert the stored value, so
                                    // an out-of-range value surfaces here as an exception rather
                                    // than in a later check.
                                    fieldValueString = dr[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message prefix is matched so it can be
                                    // replaced with a plainer explanation that the value is too
                                    // large for the field; other InvalidOperationExceptions keep
                                    // their own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fcatg", dr, "Cannot read value from 'fcatg." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("fcatg", dr, "Cannot read value from 'fcatg." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    readErrorFields.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with their message, and the
                                    // column is not added to readErrorFields.
                                    HealthCheckerFeedback.LogTableError("fcatg", dr, "Cannot read value from 'fcatg." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // With all five columns present, the count rises by five per row,
                                // so a batch message appears every 20,000 rows. The counter resets
                                // to zero after each message.
                                checkCount++;
                                if (checkCount == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    checkCount = 0;
                                }
                            }

                            #endregion

                            #region Check Datetime fields

                            foreach (KeyValuePair<int, string> tsf in timestampFields)
                            {
                                // Null dates are not tested; a non-null value is read by ordinal
                                // as a DateTime.
                                if (!dr.IsDBNull(tsf.Key))
                                {
                                    // Dates before 1899 are flagged. A year before 1753, the
                                    // earliest year SQL Server's datetime type holds, is logged as
                                    // an error, and any other flagged year as a warning. For
                                    // example, 1700 logs an error, 1850 a warning, and 1899 or
                                    // later nothing. These calls pass true as the first-error flag
                                    // and leave firstError unchanged.
                                    if (dr.GetDateTime(tsf.Key).Year < 1899)
                                    {
                                        DateTime fieldValue = dr.GetDateTime(tsf.Key);
                                        if (fieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("fcatg", dr, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + tsf.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("fcatg", dr, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + tsf.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #endregion

                            #region Check ForceMarshal relational Fields

                            // Check to see if this record can be force marshaled
                            bool recordSetToDelete = (tableFields.Contains("state") && dr["state"].ToString() == "2");

                            // recordSetToDelete, set just above, is true when a state column
                            // exists and reads as 2. For such records the empty-value checks below
                            // log warnings instead of errors.
                            foreach (KeyValuePair<int, string> mf in marshalFields)
                            {
                                // Skips a column whose text read already failed for this row.
                                if (!readErrorFields.Contains(mf.Value))
                                {
                                    switch (mf.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Relational_MethodForceMarshal))
                                            {
                                                // An id counts as empty when it is null, or when it
                                                // is zero outside a pre-migration check; in a
                                                // pre-migration check a zero id passes.
                                                if (dr.IsDBNull(mf.Key) || (dr.GetInt32Safe(mf.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                                {
                                                    if (recordSetToDelete)
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, "Field 'fcatg.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, "Field 'fcatg.id' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Relational_MethodForceMarshal))
                                            {
                                                // A null date, or one equal to VariantBlankDate,
                                                // counts as empty for datecreated.
                                                if (dr.IsDBNull(mf.Key) || dr.GetDateTime(mf.Key) == VariantBlankDate)
                                                {
                                                    if (recordSetToDelete)
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, "Field 'fcatg.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, "Field 'fcatg.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Relational_MethodForceMarshal))
                                            {
                                                // Same empty test as datecreated, applied to
                                                // datemodified.
                                                if (dr.IsDBNull(mf.Key) || dr.GetDateTime(mf.Key) == VariantBlankDate)
                                                {
                                                    if (recordSetToDelete)
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, "Field 'fcatg.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, "Field 'fcatg.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Relational_MethodForceMarshal))
                                            {
                                                // A state that is null or reads as zero through
                                                // GetInt16Safe counts as empty.
                                                if (dr.IsDBNull(mf.Key) || dr.GetInt16Safe(mf.Key) == 0)
                                                {
                                                    if (recordSetToDelete)
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, "Field 'fcatg.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, "Field 'fcatg.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "fc_bsgrp":
                                            // fc_bsgrp must lie between 0 and 9, and zero is
                                            // exempt from both tests. For example, -3 logs a
                                            // below-minimum error, 12 an above-maximum error, and
                                            // 0 nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasLowerLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal minimumValue = 0;
                                                    // The decimal read above feeds the zero test and the
                                                    // message, while FieldValueIsLess compares the
                                                    // reader's value at the same ordinal with the limit.
                                                    if (fieldValue != 0 && dr.FieldValueIsLess<decimal>(mf.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, string.Format("Field 'fcatg.fc_bsgrp' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasUpperLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal maximumValue = 9;
                                                    if (fieldValue != 0 && dr.FieldValueIsGreater<decimal>(mf.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, string.Format("Field 'fcatg.fc_bsgrp' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "fc_depmeth":
                                            // fc_depmeth gets a code check and a range check that
                                            // run independently. For example, 7 gives only the
                                            // unrecognized-code warning, and -1 gives that warning
                                            // plus a below-minimum error. A value of 0 gives the
                                            // warning but skips the range tests, because zero is
                                            // exempt from them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Code_RecognizedValues))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    if (fieldValue != 1M && fieldValue != 2M && fieldValue != 3M && fieldValue != 4M && fieldValue != 5M)
                                                    {
                                                        // ToKeyDisplayText formats the offending code for
                                                        // the message text.
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'fcatg." + mf.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasLowerLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal minimumValue = 0;
                                                    if (fieldValue != 0 && dr.FieldValueIsLess<decimal>(mf.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, string.Format("Field 'fcatg.fc_depmeth' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasUpperLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal maximumValue = 9;
                                                    if (fieldValue != 0 && dr.FieldValueIsGreater<decimal>(mf.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, string.Format("Field 'fcatg.fc_depmeth' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "fc_explife":
                                            // fc_explife allows -999 to 9999. A nonzero value
                                            // outside that range, such as -1000 or 10000, logs an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasLowerLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal minimumValue = -999;
                                                    if (fieldValue != 0 && dr.FieldValueIsLess<decimal>(mf.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, string.Format("Field 'fcatg.fc_explife' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasUpperLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal maximumValue = 9999;
                                                    if (fieldValue != 0 && dr.FieldValueIsGreater<decimal>(mf.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fcatg", dr, string.Format("Field 'fcatg.fc_explife' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "fc_deprate":
                                            // fc_deprate uses far wider bounds, -999999999999 to
                                            // 9999999999999, and logs warnings rather than errors
                                            // when a nonzero value falls outside them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasLowerLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal minimumValue = -999999999999;
                                                    if (fieldValue != 0 && dr.FieldValueIsLess<decimal>(mf.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, string.Format("Field 'fcatg.fc_deprate' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Range_IntegerHasUpperLimit))
                                            {
                                                if (!dr.IsDBNull(mf.Key))
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe(mf.Key);
                                                    decimal maximumValue = 9999999999999;
                                                    if (fieldValue != 0 && dr.FieldValueIsGreater<decimal>(mf.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fcatg", dr, string.Format("Field 'fcatg.fc_deprate' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }

                        // The reader is closed once the loop ends, whether after the last row or
                        // on cancellation, before the duplicate query opens another reader.
                        dr.Close();
                        dr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fcatg,Summary,Invalid values");
                }
                #endregion

                // The duplicate timing is logged whenever the rule is enabled, even when the check
                // is skipped because of cancellation, a pre-migration check, or a missing id
                // column.
                if (DoCheckRule(HealthCheckerRuleTypes.Relational_Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fcatg,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id value that appears more than once,
                        // together with its count.
                        System.Data.SqlClient.SqlDataReader dr = this.Database.GetDataReader("SELECT [id], count(*) FROM [fcatg] GROUP BY [id] HAVING count(*) > 1", "fcatg");
                        if (dr != null)
                        {
                            int checkCount = 0;
                            while (dr.Read())
                            {
                                // checkCount equal to zero marks the first duplicate reported.
                                // Because the counter wraps to zero at 100,000, rows 1, 100,001
                                // and so on are also flagged as first.
                                HealthCheckerFeedback.LogTableError("fcatg", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (checkCount == 0));
                                checkCount++;
                                if (checkCount == 100000) checkCount = 0;
                            }
                            // Closes the duplicate reader once every grouped row has been logged.
                            dr.Close();
                            dr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fcatg,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
