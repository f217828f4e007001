using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the table 'dmphase' in the Foxpro database
        /// </summary>
        private void ValidateTable_dmphase()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmphase", "dmphase", "Project Phase");

            // If the table does not exist, all checks are skipped, but the phase is still closed
            // below so that LogPhaseStart and LogPhaseEnd stay paired.
            if (Database.DoesTableExist("dmphase"))
            {
                var allFieldNames = Database.GetAllFieldNames("dmphase");

                #region Setup List of Field Names

                List<string> nullableFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues))
                {
                    if (allFieldNames.Contains("id"))
                        nullableFields.Add("id");
                    if (allFieldNames.Contains("phaseid"))
                        nullableFields.Add("phaseid");
                    if (allFieldNames.Contains("budget"))
                        nullableFields.Add("budget");
                    if (allFieldNames.Contains("percentage"))
                        nullableFields.Add("percentage");
                    if (allFieldNames.Contains("sprojid"))
                        nullableFields.Add("sprojid");
                    if (allFieldNames.Contains("ownerid"))
                        nullableFields.Add("ownerid");
                    if (allFieldNames.Contains("createdid"))
                        nullableFields.Add("createdid");
                    if (allFieldNames.Contains("jid"))
                        nullableFields.Add("jid");
                }

                List<KeyValuePair<Int32, string>> dateFields = new List<KeyValuePair<Int32, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Checkfor1753Dates))
                {
                    if (allFieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("startdate"))
                        dateFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("startdate") + 1, "startdate"));
                    if (allFieldNames.Contains("plancomp"))
                        dateFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("plancomp") + 1, "plancomp"));
                    if (allFieldNames.Contains("actcomp"))
                        dateFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("actcomp") + 1, "actcomp"));
                }

                List<KeyValuePair<Int32, string>> mandatoryFields = new List<KeyValuePair<Int32, string>>();
                if (allFieldNames.Contains("id")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("budget")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("budget") + 1, "budget"));
                if (allFieldNames.Contains("percentage")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("percentage") + 1, "percentage"));
                if (allFieldNames.Contains("jid")) mandatoryFields.Add(new KeyValuePair<Int32, string>(allFieldNames.GetArrayIndex("jid") + 1, "jid"));

                #endregion Setup List of Field Names
                #region Invalid database record data checks

                // The record scan runs only if at least one field list is non-empty. The null and
                // date lists depend on their rules being enabled, but the mandatory list does not.
                if (nullableFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphase,Summary,Invalid values");

                    OleDbDataReader dReader;
                    // RecNo() is prepended to the row as column 0, which is what makes the +1
                    // ordinals in dateFields and mandatoryFields line up with the reader's
                    // columns.
                    dReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmphase", "dmphase");
                    if (dReader != null)
                    {
                        int row = 0;
                        bool firstErrorMessageInTable = true;
                        int batch = 0;
                        string textValue = string.Empty;
                        // The cancel flag is checked before each Read, so a cancellation stops the
                        // scan at the next record. The reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dReader.Read())
                        {
                            var field_Read_failed = new List<string>();
                            //  Check text and char field type conversions when reading the OleDB result
                            #region Check text and char field type conversions when reading the OleDB result

                            foreach (var fieldName in nullableFields)
                            {
                                try
                                {
                                    textValue = dReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Cannot read value from 'dmphase.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstErrorMessageInTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Cannot read value from 'dmphase.{fieldName}'. Reason: {ex.Message}.", "id", "Id", firstErrorMessageInTable);
                                    // Only InvalidOperationException marks the field as
                                    // unreadable. The mandatory-field checks below skip fields in
                                    // this list, so each bad value is reported once instead of
                                    // failing again on the typed read. Other exceptions are
                                    // logged, but the field is still checked later.
                                    field_Read_failed.Add(fieldName);
                                    // The first table message is flagged so that the feedback log
                                    // can treat it differently. Every logging branch clears the
                                    // flag afterwards, so only one message per table carries it.
                                    firstErrorMessageInTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Cannot read value from 'dmphase.{fieldName}'. Reason: {ex.Message}.", "id", "Id", firstErrorMessageInTable);
                                    firstErrorMessageInTable = false;
                                }

                                // This counter advances once per nullable field read, not once per
                                // record. With 8 nullable fields, a batch message appears about
                                // every 12,500 records.
                                row++;
                                if (row == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    row = 0;
                                }
                            }

                            #endregion Check text and char field type conversions when reading the OleDB result
                            //  Check dates
                            #region Check dates

                            foreach (var dateField in dateFields)
                            {
                                // The null test has to come before GetDateTime, because reading a
                                // DBNull column as a DateTime throws.
                                if (!dReader.IsDBNull(dateField.Key))
                                {
                                    DateTime dateFieldValue = dReader.GetDateTime(dateField.Key);
                                    // The result has three bands: years before 1753 are errors,
                                    // 1753 to 1898 are warnings, and 1899 onwards passes. For
                                    // example, 1600 is an error, 1850 is a warning and 1900 is not
                                    // reported.
                                    if (dateFieldValue.Year < 1899)
                                    {
                                        // Dates before 1st January 1753 are invalid
                                        if (dateFieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Invalid date '{dateFieldValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmphase", dReader, $"Suspect date '{dateFieldValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #endregion Check dates
                            //  Check mandatory fields to see if they have empty values
                            #region Check mandatory fields to see if they have empty values

                            bool recordIsReadOnly = allFieldNames.Contains("state") && dReader["state"].ToString() == "2";

                            foreach (var field in mandatoryFields)
                            {
                                // This skips fields whose read already failed above, so one bad
                                // value does not produce a second message or a second exception.
                                if (!field_Read_failed.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        #region field 'dmphase.id'

                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFieldsAreNotEmpty))
                                            {
                                                // Any errors in ReadOnly (Opera demo) records are logged as warning messages as they won't be fixed in the 
                                                // migration utility but we still want to be notified about them.
                                                if (dReader.IsDBNull(field.Key) || dReader.GetDecimalSafe(field.Key) == Convert.ToDecimal(0.0) && !IsPreMigrationHealthCheck)
                                                {
                                                    // A state of "2" marks a read-only record. Its empty
                                                    // fields are downgraded to warnings, but they are
                                                    // still reported.
                                                    if (recordIsReadOnly)
                                                        HealthCheckerFeedback.LogTableWarning("dmphase", dReader, "Field 'dmphase.id' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, "Field 'dmphase.id' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    firstErrorMessageInTable = false;
                                                }
                                            }
                                            break;

                                        #endregion field 'dmphase.id'
                                        #region field 'dmphase.datecreated'

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFieldsAreNotEmpty))
                                            {
                                                // A date counts as empty when it is null or when it
                                                // equals VariantBlankDate, so both forms of a blank
                                                // date are caught.
                                                if (dReader.IsDBNull(field.Key) || dReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (recordIsReadOnly)
                                                        HealthCheckerFeedback.LogTableWarning("dmphase", dReader, "Field 'dmphase.datecreated' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, "Field 'dmphase.datecreated' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    firstErrorMessageInTable = false;
                                                }
                                            }
                                            break;

                                        #endregion field 'dmphase.datecreated'
                                        #region field 'dmphase.datemodified'

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFieldsAreNotEmpty))
                                            {
                                                if (dReader.IsDBNull(field.Key) || dReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (recordIsReadOnly)
                                                        HealthCheckerFeedback.LogTableWarning("dmphase", dReader, "Field 'dmphase.datemodified' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, "Field 'dmphase.datemodified' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    firstErrorMessageInTable = false;
                                                }
                                            }
                                            break;

                                        #endregion field 'dmphase.datemodified'
                                        #region field 'dmphase.state'

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFieldsAreNotEmpty))
                                            {
                                                // For state, a value of 0 counts as empty just like
                                                // null.
                                                if (dReader.IsDBNull(field.Key) || dReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (recordIsReadOnly)
                                                        HealthCheckerFeedback.LogTableWarning("dmphase", dReader, "Field 'dmphase.state' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, "Field 'dmphase.state' value is empty but should have a value", "id", "Id", firstErrorMessageInTable);
                                                    firstErrorMessageInTable = false;
                                                }
                                            }
                                            break;

                                        #endregion field 'dmphase.state'
                                        #region field 'dmphase.budget'

                                        case "budget":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinumumValues))
                                            {
                                                if (!dReader.IsDBNull(field.Key))
                                                {
                                                    decimal budgetValue = dReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = new decimal(-99999999999);
                                                    // A zero budget is never range-checked, so the
                                                    // limits apply only to non-zero values. Budget
                                                    // outside -99999999999 to 999999999999 is logged
                                                    // only as a warning, whereas percentage and jid are
                                                    // logged as errors.
                                                    if (budgetValue != Convert.ToDecimal(0.0) && dReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmphase", dReader, $"Field 'dmphase.budget' value '{budgetValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstErrorMessageInTable);
                                                        firstErrorMessageInTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dReader.IsDBNull(field.Key))
                                                {
                                                    decimal budgetValue = dReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = new decimal(999999999999);
                                                    // The upper limit 999999999999 is ten times the size
                                                    // of the lower limit -99999999999. This leaves one
                                                    // more digit for positive values than for negative
                                                    // ones, as with the other ranges here.
                                                    if (budgetValue != Convert.ToDecimal(0.0) && dReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmphase", dReader, $"Field 'dmphase.budget' value '{budgetValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstErrorMessageInTable);
                                                        firstErrorMessageInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion field 'dmphase.budget'
                                        #region field 'dmphase.percentage'

                                        case "percentage":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinumumValues))
                                            {
                                                if (!dReader.IsDBNull(field.Key))
                                                {
                                                    decimal percField = dReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = new decimal(-99);
                                                    // The percentage range is -99 to 999, so a value of
                                                    // 150 passes and 1000 is an error. As with budget,
                                                    // zero is exempt.
                                                    if (percField != Convert.ToDecimal(0.0) && dReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Field 'dmphase.percentage' value '{percField}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", firstErrorMessageInTable);
                                                        firstErrorMessageInTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dReader.IsDBNull(field.Key))
                                                {
                                                    decimal percField = dReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = new decimal(999);
                                                    if (percField != Convert.ToDecimal(0.0) && dReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Field 'dmphase.percentage' value '{percField}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", firstErrorMessageInTable);
                                                        firstErrorMessageInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion field 'dmphase.percentage'
                                        #region field 'dmphase.jid'

                                        case "jid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinumumValues))
                                            {
                                                if (!dReader.IsDBNull(field.Key))
                                                {
                                                    decimal jIDField = dReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = new decimal(-999999999);
                                                    // The jid range is -999999999 to 9999999999, and
                                                    // zero is exempt. A null jid is never checked for
                                                    // range.
                                                    if (jIDField != Convert.ToDecimal(0.0) && dReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Field 'dmphase.jid' value '{jIDField}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", firstErrorMessageInTable);
                                                        firstErrorMessageInTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dReader.IsDBNull(field.Key))
                                                {
                                                    decimal jIDField = dReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = new decimal(9999999999);
                                                    if (jIDField != Convert.ToDecimal(0.0) && dReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Field 'dmphase.jid' value '{jIDField}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", firstErrorMessageInTable);
                                                        firstErrorMessageInTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                            #endregion field 'dmphase.jid'
                                    }
                                }
                            }

                            #endregion Check mandatory fields to see if they have empty values
                        }
                        // The reader is closed before the duplicate query opens its own reader on
                        // the same table.
                        dReader.Close();
                        dReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphase,Summary,Invalid values");
                }

                #endregion Invalid database record data checks
                #region Check for Duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.CheckFordUplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphase,Summary,Duplicates");
                    // Duplicate detection runs only when id exists and the run has not been
                    // cancelled, and it is skipped entirely in a pre-migration check. The start
                    // and end times are logged regardless.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader dReader;
                        // Each returned row is one id that appears more than once, so an id
                        // present three times is reported once.
                        dReader = Database.GetDataReader("SELECT id, count(*) FROM dmphase GROUP BY id HAVING count(*) > 1", "dmphase");
                        if (dReader != null)
                        {
                            int rowCount = 0;
                            while (dReader.Read())
                            {
                                // The first-message flag is passed as true at the first duplicate
                                // and again after every 100,000 duplicates, when the counter
                                // resets.
                                HealthCheckerFeedback.LogTableError("dmphase", dReader, $"Duplicate values '{dReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000)
                                    rowCount = 0;
                            }

                            dReader.Close();
                            dReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphase,Summary,Duplicates");
                }

                #endregion Check for Duplicates
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
