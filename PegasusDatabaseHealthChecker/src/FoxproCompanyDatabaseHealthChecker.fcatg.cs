using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;
using static Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region "fcatg (Categories) Validation"

        private void ValidateTable_fcatg()
        {
            // The phase opened here is always closed at the end of the method, even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseStart($"Table {"fcatg"}", "fcatg", "Categories");

            // Validate
            if (Database.DoesTableExist("fcatg"))
            {
                // The field names decide which checks run, so a table that lacks a column simply
                // skips the checks for it.
                string[] fieldNames = Database.GetAllFieldNames("fcatg");

                #region "Not null fields"

                // Only fields that really exist in this copy of the table are added, so a missing
                // column never makes the reader throw.
                List<string> notNullFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    // The NotNull list decides which values are read on their own first, so that
                    // read failures can be caught field by field.
                    if (fieldNames.Contains("id"))
                        notNullFields.Add("id");
                    if (fieldNames.Contains("fc_bsgrp"))
                        notNullFields.Add("fc_bsgrp");
                    if (fieldNames.Contains("fc_depmeth"))
                        notNullFields.Add("fc_depmeth");
                    if (fieldNames.Contains("fc_explife"))
                        notNullFields.Add("fc_explife");
                    if (fieldNames.Contains("fc_deprate"))
                        notNullFields.Add("fc_deprate");
                }
                #endregion
                #region "Date fields"

                // Each entry pairs a reader ordinal with a field name. The date checks run only
                // when the DateValidation rule is on.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
                {
                    if (fieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

              #endregion

                #region "Fields to read"

                // This list is filled whether or not any rule is on. Each case below checks its
                // own rule before it reports anything.
                List<KeyValuePair<int, string>> fieldValues = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("fc_bsgrp"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fc_bsgrp") + 1, "fc_bsgrp"));
                if (fieldNames.Contains("fc_depmeth"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fc_depmeth") + 1, "fc_depmeth"));
                if (fieldNames.Contains("fc_explife"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fc_explife") + 1, "fc_explife"));
                if (fieldNames.Contains("fc_deprate"))
                  fieldValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fc_deprate") + 1, "fc_deprate"));
                #endregion

                #region "Summary"

                // The table is scanned only when at least one field is listed to check. The timing
                // entries are logged only when that scan happens.
                if ((notNullFields.Count > 0) || (dateFields.Count > 0) || (fieldValues.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.fcatg,Summary,Invalid values");
                    // RecNo() adds the physical record number as the first column. That is why
                    // every ordinal in dateFields and fieldValues is the field's index in
                    // fieldNames plus 1. For example, 'id' at index 0 of fieldNames is read from
                    // column 1.
                    OleDbDataReader reader = Database.GetDataReader($"SELECT RecNo() as recno, * FROM fcatg", "fcatg");

                    // A null reader means the table could not be opened. In that case the scan is
                    // skipped, but the end time is still logged.
                    if (reader != null)
                    {
                        int rowCount = 0;
                        bool showFieldSpecification = true;
                        int iBatchNumber = 0;
                        string sFieldValue = String.Empty;

                        // The cancel flag is checked before each row is read, so a cancellation
                        // stops the scan between rows and the reader is still closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Add errors for fields that cannot be read
                            List<string> fieldsCannotReadData = new List<string>();
                            foreach (var item in notNullFields)
                            {
                                try
                                {
                                    sFieldValue = reader[item].ToString();
                                }
                                catch (InvalidOperationException x)
                                {
                                    // This message prefix marks a numeric value that the OLE DB
                                    // provider could not turn into a Decimal. It gets its own
                                    // explanation that the value is too large for the field, and
                                    // every other message is passed on as it is.
                                    if (x.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Cannot read value from 'fcatg.{item}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showFieldSpecification);
                                    else
                                        HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Cannot read value from 'fcatg.{item}'. Reason: {x.Message}.", "id", "Id", showFieldSpecification);

                                    // Recording the field name here lets the value checks below
                                    // skip it for this row. The list is rebuilt for every row, so
                                    // a failure on one row does not hide the field on the next.
                                    fieldsCannotReadData.Add(item);
                                    // The field specification is attached only to the first
                                    // finding logged for the table, and every later call passes
                                    // false. The same flag is shared by all checks in the read
                                    // loop.
                                    showFieldSpecification = false;
                                }
                                catch (Exception x)
                                {
                                    HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Cannot read value from 'fcatg.{item}'. Reason: {x.Message}.", "id", "Id", showFieldSpecification);
                                    showFieldSpecification = false;
                                }

                                // Every 100000 increments, a batch progress message is logged and
                                // the counter starts again from 0.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    iBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iBatchNumber}");
                                    rowCount = 0;
                                }
                            }
                            #region "Date Validation"
                            // Date Fields
                            foreach (KeyValuePair<int, string> item in dateFields)
                            {
                                // Null dates are skipped here. The NotEmptyOrZero rule below
                                // reports them when it applies.
                                if (!reader.IsDBNull(item.Key))
                                {
                                    // The year is checked before the value is copied so that most
                                    // rows, which hold ordinary dates, only take one read. Dates
                                    // before 1753 are logged as errors and dates from 1753 up to
                                    // 1898 only as warnings, so a value of 15/06/1800 gives a
                                    // warning and 31/12/1752 an error.
                                    if (reader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime fieldDateValue = reader.GetDateTime(item.Key);
                                        if (fieldDateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $"Invalid date '{fieldDateValue.ToString("dd/MM/yyyy")}' in field '{item.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, $"Suspect date '{fieldDateValue.ToString("dd/MM/yyyy")}' in field '{item.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion
                            #region "Field Value Validation."
                            // A row counts as deleted only when the table has a 'state' column and
                            // its value reads as "2". Empty-value findings on such rows are logged
                            // as warnings instead of errors. The flag is worked out once per row,
                            // before the field loop, because every case below uses it.
                            bool recNoIsDeleted = (fieldNames.Contains("state") && reader["state"].ToString() == "2");

                            // Field Values
                            foreach (KeyValuePair<int, string> item in fieldValues)
                            {
                                // Fields that already failed to read with an
                                // InvalidOperationException are skipped here, so a single bad
                                // value is not reported again as empty or out of range.
                                if (!fieldsCannotReadData.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            {
                                                // Warn when not null blank or zero
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                                {
                                                    // When IsPreMigrationHealthCheck is set, a zero id
                                                    // is not reported and only a null id is. Outside
                                                    // that mode both null and zero count as empty.
                                                    if (reader.IsDBNull(item.Key) || (reader.GetDecimalSafe(item.Key) == 0.0M && !IsPreMigrationHealthCheck))
                                                    {
                                                        if (recNoIsDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, "Field 'fcatg.id' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, "Field 'fcatg.id' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        showFieldSpecification = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datecreated":
                                            {
                                                // Warn when not null blank or zero
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                                {
                                                    // A date equal to VariantBlankDate counts as empty,
                                                    // just like a null.
                                                    if (reader.IsDBNull(item.Key) || (reader.GetDateTime(item.Key) == VariantBlankDate))
                                                    {
                                                        if (recNoIsDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, "Field 'fcatg.datecreated' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, "Field 'fcatg.datecreated' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        showFieldSpecification = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datemodified":
                                            {
                                                // Warn when not null blank or zero
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                                {
                                                    if (reader.IsDBNull(item.Key) || (reader.GetDateTime(item.Key) == VariantBlankDate))
                                                    {
                                                        if (recNoIsDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, "Field 'fcatg.datemodified' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, "Field 'fcatg.datemodified' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        showFieldSpecification = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "state":
                                            {
                                                // Warn when not null blank or zero
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyOrZero))
                                                {
                                                    // A state of 0 counts as empty, just like a null.
                                                    if (reader.IsDBNull(item.Key) || (reader.GetInt16Safe(item.Key) == 0))
                                                    {
                                                        if (recNoIsDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, "Field 'fcatg.state' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, "Field 'fcatg.state' value is empty but should have a value", "id", "Id", showFieldSpecification);
                                                        showFieldSpecification = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "fc_bsgrp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = 0M;
                                                        // A value of zero is never reported by the range
                                                        // checks, because the empty-value rules deal with
                                                        // zeros. The range runs from 0 to 9, and the compare
                                                        // is done by FieldValueIsLess on the reader column.
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsLess<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Field 'fcatg.fc_bsgrp' value '{dValue}' is less than the allowed minimum value '{dDBCheckValue}' that should be stored in the database field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = 9M;
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsGreater<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Field 'fcatg.fc_bsgrp' value '{dValue}' is greater than the allowed maximum value '{dDBCheckValue}' that should be stored in the database field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "fc_depmeth":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldDefinition))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        // Only the codes 1 to 5 are recognised. Any other
                                                        // value, including 0, gives a warning here, and the
                                                        // same value is also range-checked against 0..9
                                                        // below.
                                                        if ((dValue != 1.0M) && (dValue != 2.0M) && (dValue != 3.0M) && (dValue != 4.0M) && (dValue != 5.0M))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, $"Unrecognized code '{dValue.ToKeyDisplayText()}' in field 'fcatg.{item.Value}'. Recognized codes are '1, 2, 3, 4, 5'", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = 0M;
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsLess<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Field 'fcatg.fc_depmeth' value '{dValue}' is less than the allowed minimum value '{dDBCheckValue}' that should be stored in the database field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = 9M;
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsGreater<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Field 'fcatg.fc_depmeth' value '{dValue}' is greater than the allowed maximum value '{dDBCheckValue}' that should be stored in the database field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "fc_explife":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = -999M;
                                                        // fc_explife may be negative down to -999 and may go
                                                        // up to 9999. Zero is left out of both checks.
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsLess<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Field 'fcatg.fc_explife' value '{dValue}' is less than the allowed minimum value '{dDBCheckValue}' that should be stored in the database field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = 9999M;
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsGreater<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("fcatg", reader, $@"Field 'fcatg.fc_explife' value '{dValue}' is greater than the allowed maximum value '{dDBCheckValue}' that should be stored in the database field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "fc_deprate":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.Minimum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = -999999999999M;
                                                        // Breaking the fc_deprate bounds is logged as a
                                                        // warning, not an error, unlike the other range
                                                        // checks in this table.
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsLess<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, $"Field 'fcatg.fc_deprate' value '{dValue }' is less than the expected minimum value '{dDBCheckValue}' for this field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.Maximum))
                                                {
                                                    if (!reader.IsDBNull(item.Key))
                                                    {
                                                        decimal dValue = reader.GetDecimalSafe(item.Key);
                                                        decimal dDBCheckValue = 9999999999999M;
                                                        if ((dValue != 0.0M) && (reader.FieldValueIsGreater<decimal>(item.Key, dDBCheckValue)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("fcatg", reader, $"Field 'fcatg.fc_deprate' value '{dValue }' is greater than the expected maximum value '{dDBCheckValue}' for this field", "id", "Id", showFieldSpecification);
                                                            showFieldSpecification = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                            #endregion
                        }
                        // The reader is closed explicitly once the loop ends, whether it finished
                        // or was cancelled, so the FoxPro table is released before the duplicate
                        // query opens it again.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.fcatg,Summary,Invalid values");
                }
                #endregion
                #region "Duplicates"

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesValidation))
                {
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.fcatg,Summary,Duplicates");
                    // The duplicate query is skipped if the user cancelled during the value scan,
                    // but the start and end times are still logged as a pair.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                      // Note duplicate key fields not tested on pre migration database because we are only validating the columns that we want to import
                      if (!IsPreMigrationHealthCheck)
 
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each row returned is one id value that occurs more than once. A null
                            // id may come back as a group of its own if several rows hold it.
                            OleDbDataReader readerDupKey = Database.GetDataReader($@"SELECT id, count(*) FROM fcatg GROUP BY id HAVING count(*) > 1", "fcatg");

                            if (readerDupKey != null)
                            {
                                int rowCount = 0;
                                while (readerDupKey.Read())
                                {
                                    // The field specification is shown only with the first
                                    // duplicate reported.
                                    HealthCheckerFeedback.LogTableError("fcatg", readerDupKey, $@"Duplicate values '{readerDupKey.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (rowCount == 0));

                                    rowCount++;
                                    if (rowCount == 100000)
                                        rowCount = 0;
                                }
                                readerDupKey.Close();
                                readerDupKey = null;
                            }
                        }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.fcatg,Summary,Duplicates");
                }
                #endregion
            }

            HealthCheckerFeedback.LogPhaseEnd();

        }
        #endregion
    }
}
