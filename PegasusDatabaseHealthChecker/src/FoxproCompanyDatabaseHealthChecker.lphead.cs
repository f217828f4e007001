using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        #region Table validation methods

        private void ValidateTable_lphead()
        {
            // The phase is opened before the existence check, so a missing table still produces a
            // started and ended phase with no messages.
            HealthCheckerFeedback.LogPhaseStart("Table lphead", "lphead", "Purchase Orders");

            if (Database.DoesTableExist("lphead"))
            {
                // The names come from the table schema, so each check list below holds only the
                // columns this table actually has. A missing column is skipped silently rather
                // than reported.
                string[] arrFieldNames = Database.GetAllFieldNames("lphead", "");
                List<string> decimalFields = new List<string>();

                #region Create List of Decimal Fields

                // Each decimal column is listed only when the Decimal rule is on. Listed columns
                // are read as text first, to catch values the provider cannot convert.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("id"))
                    decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("lh_odisc"))
                    decimalFields.Add("lh_odisc");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("lh_exrate"))
                    decimalFields.Add("lh_exrate");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("lh_dplace"))
                    decimalFields.Add("lh_dplace");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("lh_totval"))
                    decimalFields.Add("lh_totval");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("lh_editx"))
                    decimalFields.Add("lh_editx");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && arrFieldNames.Contains("lh_edivn"))
                    decimalFields.Add("lh_edivn");

                #endregion

                #region Create List of Date Fields

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Date columns are listed only when the Date rule is on. Each entry stores the
                // reader ordinal with the name used in messages.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && arrFieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated")+1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && arrFieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && arrFieldNames.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && arrFieldNames.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && arrFieldNames.Contains("lh_edidate"))
                    dateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_edidate") + 1, "lh_edidate"));

                #endregion

                #region Create List of Required Fields

                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();

                // Columns are listed without checking any rule. The rule is checked for each value
                // in the switch below, so the list is built the same way under any settings.
                if (arrFieldNames.Contains("id"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id")+1, "id"));
                if (arrFieldNames.Contains("datecreated"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated")+1, "datecreated"));
                if (arrFieldNames.Contains("datemodified"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified")+1, "datemodified"));
                if (arrFieldNames.Contains("state"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state")+1, "state"));
                if (arrFieldNames.Contains("lh_odisc"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_odisc")+1, "lh_odisc"));
                if (arrFieldNames.Contains("lh_exrate"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_exrate")+1, "lh_exrate"));
                if (arrFieldNames.Contains("lh_dplace"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_dplace")+1, "lh_dplace"));
                if (arrFieldNames.Contains("lh_totval"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_totval")+1, "lh_totval"));
                if (arrFieldNames.Contains("lh_editx"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_editx")+1, "lh_editx"));
                if (arrFieldNames.Contains("lh_edivn"))
                    requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lh_edivn")+1, "lh_edivn"));

                #endregion

                // If no checks apply, the table is not read at all. Duplicate checking below is
                // independent and can still run.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || requiredFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lphead,Summary,Invalid values");

                    // The recno column is column 0 of this reader, so the ordinals stored in
                    // dateFields and requiredFields already point past it. The decimal checks are
                    // unaffected because they look fields up by name.
                    OleDbDataReader Reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM lphead", "lphead", "");

                    // If no reader is returned, all row checks are skipped, but the end time is
                    // still logged so the start and end entries stay paired.
                    if (Reader != null)
                    {
                        int pBatchRecordCount = 0;
                        // This flag starts true and is cleared after the first logged problem.
                        // Later messages for this table then pass false.
                        bool pFirstError = true;
                        int BatchNo = 0;
                        string Value = string.Empty;

                        // Cancellation is checked before each record, so a cancelled run stops
                        // between records and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
                        {
                            #region Decimal Validation

                            // This list is rebuilt for each record, so one record's read failure
                            // never suppresses checks on another record. It is only filled when
                            // the Decimal rule is on, because decimalFields is empty otherwise.
                            List<string> WidthErrors = new List<string>();

                            foreach (string column in decimalFields)
                            {
                                try
                                {
                                    Value = Reader[column].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's message is matched by its text prefix so that
                                    // this common overflow case gets a clearer explanation. Any
                                    // other InvalidOperationException reports the raw message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Cannot read value from 'lphead." + column + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", pFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Cannot read value from 'lphead." + column + "'. Reason: " + e.Message + ".", "id", "Id", pFirstError);

                                    // Only an InvalidOperationException marks the column as
                                    // unreadable. The required and range checks below skip columns
                                    // in this list, so they do not read the same bad value a
                                    // second time. Any other exception leaves the column out of
                                    // the list, and the later checks still run on it.
                                    WidthErrors.Add(column);
                                    pFirstError = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("lphead", Reader, "Cannot read value from 'lphead." + column + "'. Reason: " + e.Message + ".", "id", "Id", pFirstError);
                                    pFirstError = false;
                                }

                                // This counter goes up once per decimal column read, not once per
                                // record. With 7 decimal columns, a batch message appears about
                                // every 14,286 records.
                                pBatchRecordCount++;

                                // Every 100000 reads, a progress message is logged and the count
                                // restarts, so long scans show they are still running.
                                if (pBatchRecordCount == 100000)
                                {
                                    BatchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNo));
                                    pBatchRecordCount = 0;
                                }
                            }

                            #endregion

                            #region Date Validation

                            foreach (KeyValuePair<int, string> column in dateFields)
                            {
                                // Dates from 1899 onward pass without a message. Dates before 1753
                                // are logged as errors, and dates from 1753 to 1898 as warnings. A
                                // null date is never checked here; the required-field check deals
                                // with that.
                                if (!Reader.IsDBNull(column.Key) && Reader.GetDateTime(column.Key).Year < 1899)
                                {
                                    DateTime DateValue = Reader.GetDateTime(column.Key);

                                    // These date messages always pass true as the last argument
                                    // instead of pFirstError, and they do not clear pFirstError.
                                    if (DateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            #region Required Field Validation

                            // A record whose state reads as "2" has its empty required values
                            // reported as warnings instead of errors. This is false whenever the
                            // table has no state column.
                            bool RecordWasInvoiced = arrFieldNames.Contains("state") && Reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> column in requiredFields)
                            {
                                // A column that failed to read in this record is skipped, so a
                                // width error is not repeated as an empty or out-of-range message.
                                if (!WidthErrors.Contains(column.Value))
                                {
                                    // Names in requiredFields that have no case here are ignored.
                                    switch (column.Value)
                                    {
                                        case "id":
                                            #region
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A null id is always reported. A zero id counts as
                                                // empty only outside a pre-migration check, so a
                                                // pre-migration run accepts zero ids.
                                                if (Reader.IsDBNull(column.Key) || (Reader.GetDecimalSafe(column.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (RecordWasInvoiced)
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, "Field 'lphead.id' value is empty but should have a value", "id", "Id", pFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Field 'lphead.id' value is empty but should have a value", "id", "Id", pFirstError);

                                                    pFirstError = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "datecreated":
                                            #region 
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as null.
                                                if (Reader.IsDBNull(column.Key) || Reader.GetDateTime(column.Key) == VariantBlankDate)
                                                {
                                                    if (RecordWasInvoiced)
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, "Field 'lphead.datecreated' value is empty but should have a value", "id", "Id", pFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Field 'lphead.datecreated' value is empty but should have a value", "id", "Id", pFirstError);

                                                    pFirstError = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "datemodified":
                                            #region 
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                if (Reader.IsDBNull(column.Key) || Reader.GetDateTime(column.Key) == VariantBlankDate)
                                                {
                                                    if (RecordWasInvoiced)
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, "Field 'lphead.datemodified' value is empty but should have a value", "id", "Id", pFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Field 'lphead.datemodified' value is empty but should have a value", "id", "Id", pFirstError);

                                                    pFirstError = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "state":
                                            #region 
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A state of zero counts as empty, the same as null.
                                                if (Reader.IsDBNull(column.Key) || Reader.GetInt16Safe(column.Key) == 0)
                                                {
                                                    if (RecordWasInvoiced)
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, "Field 'lphead.state' value is empty but should have a value", "id", "Id", pFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, "Field 'lphead.state' value is empty but should have a value", "id", "Id", pFirstError);

                                                    pFirstError = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "lh_odisc":
                                            #region
                                            // The range checks run under the Minimum and Maximum
                                            // rules, not the Required rule, even though these
                                            // columns sit in the required list.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MinimumValue = new decimal(-9999);

                                                    // Zero is never range-checked, so a zero value
                                                    // always passes. The comparison goes through
                                                    // FieldValueIsLess on the reader column rather than
                                                    // comparing DecimalValue directly.
                                                    if (DecimalValue != 0 && Reader.FieldValueIsLess(column.Key, MinimumValue))
                                                    {
                                                        // Out-of-range lh_odisc and lh_exrate values are
                                                        // reported as warnings. The other numeric columns
                                                        // below report theirs as errors.
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, string.Format("Field 'lphead.lh_odisc' value '{0}' is less than the expected minimum value '-9999' for this field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MaximumValue = new decimal(99999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsGreater(column.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, string.Format("Field 'lphead.lh_odisc' value '{0}' is greater than the expected maximum value '99999' for this field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "lh_exrate":
                                            #region
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MinimumValue = new decimal(-9999999999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsLess(column.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, string.Format("Field 'lphead.lh_exrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MaximumValue = new decimal(99999999999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsGreater(column.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lphead", Reader, string.Format("Field 'lphead.lh_exrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "lh_dplace":
                                            #region
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MinimumValue = new decimal(0);

                                                    // The lower bound here is 0. Because zero is already
                                                    // excluded and only negative values can fall below
                                                    // 0, this check reports only negative values.
                                                    if (DecimalValue != 0 && Reader.FieldValueIsLess(column.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_dplace' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MaximumValue = new decimal(9);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsGreater(column.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_dplace' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "lh_totval":
                                            #region
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MinimumValue = new decimal(-99999999999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsLess(column.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_totval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MaximumValue = new decimal(999999999999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsGreater(column.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_totval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "lh_editx":
                                            #region
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MinimumValue = new decimal(-999999999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsLess(column.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_editx' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MaximumValue = new decimal(9999999999);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsGreater(column.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_editx' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }

                                            #endregion
                                            break;
                                        case "lh_edivn":
                                            #region
                                            if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MinimumValue = new decimal(-9);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsLess(column.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_edivn' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                            {
                                                if (!Reader.IsDBNull(column.Key))
                                                {
                                                    decimal DecimalValue = Reader.GetDecimalSafe(column.Key);
                                                    decimal MaximumValue = new decimal(99);

                                                    if (DecimalValue != 0 && Reader.FieldValueIsGreater(column.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lphead", Reader, string.Format("Field 'lphead.lh_edivn' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", DecimalValue), "id", "Id", pFirstError);
                                                        pFirstError = false;
                                                    }
                                                }
                                            }

                                            #endregion
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }

                        // The reader is closed here. If an exception escapes the loop, this line
                        // is not reached.
                        Reader.Close();
                        Reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lphead,Summary,Invalid values");
                }

                // The duplicate check depends only on the Duplicates rule. It runs even when the
                // row checks were skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lphead,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not checked in a pre-migration run. This matches the
                        // acceptance of zero ids in that mode.
                        if (!IsPreMigrationHealthCheck && arrFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each returned row is one id value that appears more than once. Null
                            // ids are grouped together by the database, so this check does not
                            // account for them separately.
                            OleDbDataReader Reader = Database.GetDataReader("SELECT id, count(*) FROM lphead GROUP BY id HAVING count(*) > 1", "lphead", "");

                            if (Reader != null)
                            {
                                // This counter is used as a flag. It is true for the first
                                // duplicate and again after each reset.
                                int pFirstError = 0;

                                while (Reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("lphead", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", pFirstError == 0);
                                    pFirstError++;

                                    // Resetting at 100000 makes the next duplicate pass true
                                    // again, once every 100000 rows.
                                    if (pFirstError == 100000)
                                        pFirstError = 0;
                                }

                                // The duplicate reader is closed after every row has been
                                // reported.
                                Reader.Close();
                                Reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lphead,Summary,Duplicates");
                }
            }

            // The phase end is logged even when the table does not exist, so it always pairs with
            // the phase start above.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }
}
