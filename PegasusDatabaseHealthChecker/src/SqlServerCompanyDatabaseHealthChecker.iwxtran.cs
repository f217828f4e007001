/*
 * Validates the iwxtran table of a company database on SQL Server and reports problems through the
 * shared HealthCheckerFeedback object. The table's real column names decide which checks can run:
 * three lists are built from them, gated by rule switches, and one SELECT * pass then puts each
 * row through read-failure, old-date, empty-value and numeric-range checks. A field whose value
 * cannot be read is remembered for that row, and the range checks skip it. Two set-based queries
 * follow, one for repeated id values and one for rows whose iu_parent has no matching iwxhead id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the iwxtran checks in a fixed order: invalid values, then duplicates, then orphans.
        /// It takes no input and returns nothing. All findings go to HealthCheckerFeedback as
        /// errors or warnings with the key column id and the label Unique ID. The phase is opened
        /// and closed even when the table does not exist.
        /// </summary>
        private void ValidateTable_iwxtran()
        {
            // Opens the feedback phase. The LogPhaseEnd call at the end of the method runs whether
            // or not the table exists, so the two calls stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table iwxtran", "iwxtran", "Mobile Order Details");

            // A missing table is not reported as a fault. Every check is skipped, and only the
            // empty phase is logged.
            if (Database.DoesTableExist("iwxtran"))
            {
                // Column names as the database reports them. Each list below tests membership
                // first, so a column absent from this table is not checked, and the reader is
                // never asked for it. GetArrayIndex positions taken from this list are later used
                // as column ordinals on the SELECT * reader, so they only line up while both list
                // the columns in the same order.
                var allFieldNames = Database.GetAllFieldNames("iwxtran", "");

                

                // Fields whose values are read back one by one to catch values the provider cannot
                // convert. The list stays empty when the TableNotNullFields rule is off, and that
                // also stops the batch progress counter below.
                List<string> allNotNullFields = new List<string>();

                // The rule is tested again for each name. When it is off, none of the twelve names
                // is added.
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("id")) allNotNullFields.Add("id");
                // iu_parent gets only this read check. It has no case in the switch below, and its
                // link to iwxhead is tested by the orphan query.
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_parent")) allNotNullFields.Add("iu_parent");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_quan")) allNotNullFields.Add("iu_quan");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_qtdps")) allNotNullFields.Add("iu_qtdps");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_price")) allNotNullFields.Add("iu_price");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_prdps")) allNotNullFields.Add("iu_prdps");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_disc")) allNotNullFields.Add("iu_disc");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_exvat")) allNotNullFields.Add("iu_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_valdps")) allNotNullFields.Add("iu_valdps");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_factor")) allNotNullFields.Add("iu_factor");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_ordisc")) allNotNullFields.Add("iu_ordisc");
                if (DoCheckRule(HealthCheckerRuleTypes.TableNotNullFields) && allFieldNames.Contains("iu_orprice")) allNotNullFields.Add("iu_orprice");

                // Pairs of reader ordinal and column name for the date columns that are tested for
                // years before 1899. iu_due is checked only here; it has no empty-value case in
                // the switch.
                List<KeyValuePair<int, String>> allSuspectDates = new List<KeyValuePair<int, String>>();

                if (DoCheckRule(HealthCheckerRuleTypes.TableAllDateFields) && allFieldNames.Contains("datecreated")) allSuspectDates.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.TableAllDateFields) && allFieldNames.Contains("datemodified")) allSuspectDates.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.TableAllDateFields) && allFieldNames.Contains("iu_due")) allSuspectDates.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_due"), "iu_due"));

                // Every column that has a case in the switch below, with its ordinal. Unlike the
                // two lists above, this one is not gated by a rule. Each case tests its own rule
                // per row instead, so a column is listed whenever it exists.
                List<KeyValuePair<int, String>> allFields = new List<KeyValuePair<int, String>>();

                if (allFieldNames.Contains("id")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("iu_quan")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_quan"), "iu_quan"));
                if (allFieldNames.Contains("iu_qtdps")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_qtdps"), "iu_qtdps"));
                if (allFieldNames.Contains("iu_price")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_price"), "iu_price"));
                if (allFieldNames.Contains("iu_prdps")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_prdps"), "iu_prdps"));
                if (allFieldNames.Contains("iu_disc")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_disc"), "iu_disc"));
                if (allFieldNames.Contains("iu_exvat")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_exvat"), "iu_exvat"));
                if (allFieldNames.Contains("iu_valdps")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_valdps"), "iu_valdps"));
                if (allFieldNames.Contains("iu_factor")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_factor"), "iu_factor"));
                if (allFieldNames.Contains("iu_ordisc")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_ordisc"), "iu_ordisc"));
                if (allFieldNames.Contains("iu_orprice")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("iu_orprice"), "iu_orprice"));

                // Because allFields is built without any rule, the read pass runs whenever at
                // least one of the listed columns exists. A table with none of them goes straight
                // to the duplicate and orphan sections.
                if (allNotNullFields.Count > 0 || allSuspectDates.Count > 0 || allFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This timing key must match the LogEndTime call after the pass. That call
                    // runs even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iwxtran,Summary,Invalid values");

                    // Selecting every column lets the ordinals from allFieldNames be used
                    // directly. Each feedback call is handed the reader positioned on the
                    // offending row, together with the key column name id.
                    var reader = Database.GetDataReader("SELECT * FROM [iwxtran]", "iwxtran", "");

                    // With a null reader the pass is skipped without any message, and only the
                    // timing is closed.
                    if (reader != null)
                    {
                        // Progress counter for the batch messages. It is advanced inside the
                        // not-null loop, not once per row.
                        int recordCount = 0;
                        // Shared across the whole pass. It stays true until the first error or
                        // warning that passes it, and is then cleared so the table header is
                        // requested only once. The date messages always pass true and leave the
                        // flag unchanged.
                        bool outputTableHeaderMessage = true;
                        // Number shown in the batch progress message. It grows by one each time
                        // the counter reaches 100,000.
                        int currentBatch = 0;
                        // Holds the last value read. Only the act of reading matters; the value
                        // itself is never inspected.
                        var errCurrentFieldValue = String.Empty;

                        // Cancellation is checked before each Read, so a cancel stops the pass
                        // between rows. The reader is still closed after the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                               (reader.Read()))
                        {
                            // Rebuilt for each row. It holds the names of fields whose read threw
                            // InvalidOperationException, so the switch skips them instead of
                            // calling GetDecimalSafe or similar on a value that already failed.
                            List<string> nullFieldErrorFields = new List<string>();

                            foreach (var fieldName in allNotNullFields)
                            {
                                // Reading by name and calling ToString forces the provider to
                                // convert the stored value. A conversion failure is what this loop
                                // detects.
                                try
                                {
                                    errCurrentFieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioException)
                                {
                                    // The provider reports a decimal it cannot represent with this
                                    // message prefix. That case gets a plainer explanation that
                                    // the stored value is too large for the field; other
                                    // invalid-operation failures repeat the provider's own
                                    // message.
                                    if (ioException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Cannot read value from 'iwxtran." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", outputTableHeaderMessage);
                                    else
                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Cannot read value from 'iwxtran." + fieldName + "'. Reason: " + ioException.Message + ".", "id", "Unique ID", outputTableHeaderMessage);

                                    // Only this handler adds the field to the per-row skip list.
                                    nullFieldErrorFields.Add(fieldName);
                                    outputTableHeaderMessage = false;
                                }
                                catch (Exception exception)
                                {
                                    // Other exceptions are logged the same way and clear the
                                    // header flag. The field is not added to the skip list, so the
                                    // switch below still runs its checks on it.
                                    HealthCheckerFeedback.LogTableError("iwxtran", reader, "Cannot read value from 'iwxtran." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Unique ID", outputTableHeaderMessage);
                                    outputTableHeaderMessage = false;
                                }

                                // This counts field reads, not rows. With all twelve fields
                                // present and the rule on, 8,333 rows give 99,996 reads, so the
                                // 100,000th read falls within row 8,334 and each batch message
                                // covers about that many rows. When the list is empty no batch
                                // message ever appears.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    // The counter is reset to 0, so the equality test fires once
                                    // per 100,000 reads.
                                    currentBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", currentBatch));
                                    recordCount = 0;
                                }

                            }

                            // A date is flagged only when it is not null and its year is below
                            // 1899. For example, a year of 1800 gives a warning and a year of 1700
                            // gives an error.
                            foreach (var sd in allSuspectDates)
                            {
                                if (!reader.IsDBNull(sd.Key) &&
                                    reader.GetDateTime(sd.Key).Year < 1899)
                                {
                                    // Read again to build the message; the test above has already
                                    // shown it is not null.
                                    DateTime suspectDate = reader.GetDateTime(sd.Key);

                                    // The SQL Server datetime type cannot hold dates before 1
                                    // January 1753, so such dates are errors. Years 1753 to 1898
                                    // only give a warning that the date is unusually old.
                                    if (suspectDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Invalid date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + sd.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Suspect date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + sd.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row. When the state column exists and its text is
                            // 2, the four empty-value checks (id, datecreated, datemodified and
                            // state) log warnings instead of errors. The numeric range checks
                            // ignore this flag. The && keeps reader["state"] from being read when
                            // the column is absent.
                            bool outputAsWarning = (allFieldNames.Contains("state") && reader["state"].ToString() == "2");

                            foreach (var fieldInfo in allFields)
                            {
                                // Fields that already failed to read in this row are skipped, so
                                // each bad field is reported once rather than again by a range
                                // check.
                                if (!nullFieldErrorFields.Contains(fieldInfo.Value))
                                {
                                    // Every name in allFields has a case here. A case whose rule
                                    // is switched off does nothing for that row.
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            // The empty-value checks for id, datecreated,
                                            // datemodified and state all depend on the
                                            // TableNotZeroFields rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNotZeroFields))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so a
                                                // pre-migration run accepts 0 but still flags null.
                                                if ((reader.IsDBNull(fieldInfo.Key)) || (reader.GetInt32Safe(fieldInfo.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (outputAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.id' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.id' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);

                                                    outputTableHeaderMessage = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNotZeroFields))
                                            {
                                                // A date counts as empty when it is null or exactly
                                                // equal to VariantBlankDate. Any other date, however
                                                // old, is left to the suspect-date check above.
                                                if ((reader.IsDBNull(fieldInfo.Key)) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (outputAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.datecreated' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.datecreated' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);

                                                    outputTableHeaderMessage = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNotZeroFields))
                                            {
                                                // Same empty test as for datecreated, applied to
                                                // datemodified.
                                                if ((reader.IsDBNull(fieldInfo.Key)) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (outputAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.datemodified' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.datemodified' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);

                                                    outputTableHeaderMessage = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNotZeroFields))
                                            {
                                                // state is read as a 16-bit integer, and null or 0
                                                // counts as empty.
                                                if ((reader.IsDBNull(fieldInfo.Key)) || (reader.GetInt16Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (outputAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.state' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.state' value is empty but should have a value", "id", "Unique ID", outputTableHeaderMessage);

                                                    outputTableHeaderMessage = false;
                                                }
                                            }
                                            break;
                                        case "iu_quan":
                                            // The Minimum and Maximum rules are tested separately,
                                            // so either bound can be checked on its own. A zero
                                            // value skips the comparison. The comparison itself
                                            // goes through FieldValueIsLess on the reader column,
                                            // while fieldValue is used only for the zero test and
                                            // the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // Decimal.Zero - 99999999 is the decimal
                                                    // -99,999,999, so a quantity of -150,000,000 is
                                                    // reported as an error.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 99999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // The upper bound of 999,999,999 has one digit more
                                                    // than the lower bound. A quantity of 1,500,000,000
                                                    // is reported.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, 999999999m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "iu_qtdps":
                                            // iu_qtdps may hold 0 to 9, and both bounds give
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // A value of -1 is reported. A value of 0 never
                                                    // reaches this comparison because of the zero test.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, 0.0m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_qtdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // A value of 12 is over 9 and is reported as an
                                                    // error.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, 9m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_qtdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_price allows -999,999,999 to 9,999,999,999, and both
                                        // bounds give errors. iu_exvat and iu_orprice use the same
                                        // range.
                                        case "iu_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 999999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_price' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // Adding the long literal to Decimal.Zero makes the
                                                    // bound a decimal, so the comparison is done in
                                                    // decimal. A price of 12,000,000,000 is reported.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, Decimal.Zero + 9999999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_price' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_prdps may hold 0 to 9, the same range and severity as
                                        // iu_qtdps.
                                        case "iu_prdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, 0.0m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_prdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, 9m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_prdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For iu_disc, values outside the range give only
                                        // warnings, and the messages speak of an expected range
                                        // rather than an allowed one. iu_ordisc behaves the same
                                        // way.
                                        case "iu_disc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // The lower bound is -99,999, so a discount of
                                                    // -120,000 gives a warning.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 99999))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, String.Format("Field 'iwxtran.iu_disc' value '{0}' is less than the expected minimum value '-99999' for this field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    // The upper bound is 999,999, so a discount of
                                                    // 1,250,000 gives a warning.
                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, Decimal.Zero + 999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, String.Format("Field 'iwxtran.iu_disc' value '{0}' is greater than the expected maximum value '999999' for this field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_exvat is checked against the same bounds as iu_price,
                                        // and both bounds give errors.
                                        case "iu_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 999999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_exvat' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, Decimal.Zero + 9999999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_exvat' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_valdps may hold 0 to 9, the same range as iu_qtdps
                                        // and iu_prdps.
                                        case "iu_valdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, 0.0m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_valdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, 9m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_valdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_factor uses the same bounds as iu_disc, -99,999 to
                                        // 999,999, but reports errors, not warnings.
                                        case "iu_factor":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 99999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_factor' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, Decimal.Zero + 999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_factor' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_ordisc has the bounds and warning severity of
                                        // iu_disc.
                                        case "iu_ordisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 99999))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, String.Format("Field 'iwxtran.iu_ordisc' value '{0}' is less than the expected minimum value '-99999' for this field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, Decimal.Zero + 999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, String.Format("Field 'iwxtran.iu_ordisc' value '{0}' is greater than the expected maximum value '999999' for this field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // iu_orprice has the bounds and error severity of
                                        // iu_price.
                                        case "iu_orprice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsLess(fieldInfo.Key, Decimal.Zero - 999999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_orprice' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.TableNumericValueDbIntegerMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(fieldInfo.Key);

                                                    if (fieldValue != 0 &&  reader.FieldValueIsGreater(fieldInfo.Key, Decimal.Zero + 9999999999))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, String.Format("Field 'iwxtran.iu_orprice' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Unique ID", outputTableHeaderMessage);
                                                        outputTableHeaderMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop ends, whether it reached the last
                        // row or was cancelled, and before the duplicate and orphan queries open
                        // their own readers.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the timing for the invalid-value pass, including when the reader was
                    // null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,Summary,Invalid values");
                }

                #region Duplicate keys

                // Gated by its rule. When the rule is on, the start and end times are logged even
                // if the inner test skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iwxtran,Summary,Duplicates");

                    // Skipped when the run is cancelled, when it is a pre-migration check, or when
                    // there is no id column to group on.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (! IsPreMigrationHealthCheck) && (allFieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that appears more than once, with its
                        // count. Three rows sharing id 5 give a single report for 5, not three.
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [iwxtran] GROUP BY [id] HAVING count(*) > 1", "iwxtran", "");

                        if (reader != null)
                        {
                            int recordCount = 0;

                            // This loop does not check for cancellation and reads to the end of
                            // the result.
                            while (reader.Read())
                            {
                                // recordCount == 0 asks for the table header on the first report
                                // and again after every 100,000 reports, because the counter wraps
                                // back to 0. For example, the 1st and the 100,001st messages both
                                // carry it.
                                HealthCheckerFeedback.LogTableError("iwxtran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);
                                recordCount++;
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,Summary,Duplicates");
                }

                #endregion

                #region Orphans

                // Gated by its own rule, separate from the duplicate check.
                if (DoCheckRule(HealthCheckerRuleTypes.TableOrphans))
                {
                    // Needs the iu_parent column. Without it, or after a cancel, no orphan timing
                    // is started.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allFieldNames.Contains("iu_parent")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.iwxtran,iwxhead,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's column list, fetched to confirm that iwxhead has an
                        // id column to join on. If it does not, no query runs and only the timing
                        // is logged.
                        var availableFields = Database.GetAllFieldNames("iwxhead", "iwxtran");

                        if (availableFields.Contains("id"))
                        {
                            // The left join keeps every child row, and a null parent.[id] marks
                            // children with no matching parent. An iu_parent of 0 is excluded as
                            // having no parent. A null iu_parent is excluded too, because NULL <>
                            // 0 is not true in SQL.
                            var reader = Database.GetDataReader("SELECT child.* FROM [iwxtran] child LEFT OUTER JOIN [iwxhead] parent on child.[iu_parent] = parent.[id] where parent.[id] is null and (child.[iu_parent] <> (0)) ", "iwxtran", "");

                            if (reader != null)
                            {
                                int recordCount = 0;

                                while (reader.Read())
                                {
                                    // Reports the foreign key that has no match, formatted by
                                    // ToKeyDisplayText. The header flag works as in the duplicate
                                    // loop.
                                    HealthCheckerFeedback.LogTableError("iwxtran", reader, "Referential integrity issue. No matching record can be found in 'iwxhead' for foreign key '" + reader["iu_parent"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);
                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        // Closes the timing opened above for the iwxtran-to-iwxhead check.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,iwxhead,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,Orphans");
                }
                #endregion

            }

            // Closes the phase opened at the top. It is reached on every path through the method
            // that does not throw.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
