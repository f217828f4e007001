#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Foxpro Health Checker
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Column Checks

        /// <summary>
        /// Validate the jctype table
        /// </summary>
        private void ValidateTable_jctype()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jctype", "jctype", "Costing Types");

            // Check Table Exists
            if (Database.DoesTableExist("jctype"))
            {
                // Get all the field names
                string[] fieldNames = Database.GetAllFieldNames("jctype");

                // Create the specific lists of field names we want to check
                List<string> blankFieldNames = new List<string>();
                // Both rules use the same setting, so turning off UnreadableValueError disables
                // the readability probe for both fields. The probe is a plain read; a blank value
                // is handled later by the blank checks, not here.
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValueError) && fieldNames.Contains("id")) blankFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValueError) && fieldNames.Contains("je_csttype")) blankFieldNames.Add("je_csttype");

                // Create the list of date fields which can have the default Variant blank date
                List<KeyValuePair<int, string>> variantBlankDateFields = new List<KeyValuePair<int,string>>();
                // The ordinal is the field's position in fieldNames plus one, to skip the recno
                // column added by the SELECT below. If that query's column list changes, these
                // offsets must change with it.
                if (DoCheckRule(HealthCheckerRuleTypes.VariantBlankDate) && fieldNames.Contains("datecreated")) variantBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantBlankDate) && fieldNames.Contains("datemodified")) variantBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Some fields need to be read for use in error messages so will internally always be checked regardless of configuration
                List<KeyValuePair<int, string>> informationFields = new List<KeyValuePair<int, string>>();
                // These ordinals follow the same plus-one rule as the date fields. Only fields
                // that exist in the table are added, so a table without "state" or "je_csttype"
                // simply skips those checks.
                if (fieldNames.Contains("id")) informationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) informationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) informationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) informationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("je_csttype")) informationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("je_csttype") + 1, "je_csttype"));

                // Note that running SELECT * FROM jctype will remove any trailing spaces from text fields. Do not use aggregates on the fields as the fields will have minimum field widths and ignore and trailing spaces.
                if (blankFieldNames.Count > 0 || variantBlankDateFields.Count > 0 || informationFields.Count > 0)
                {
                    // Just phase feedback for reporting
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jctype,Summary,Invalid values");
                    // RecNo() is selected alongside * so every row carries its physical record
                    // number for the error reports. Because of the extra leading column, the
                    // ordinals stored in the field lists (array index + 1) line up with the
                    // reader's columns: field 0 of the table is reader column 1.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jctype", "jctype");
                    if (reader != null)
                    {
                        int batchSize = 0;
                        bool firstError = true;
                        int batchCount = 0;

                        string fieldValue = string.Empty;
                        // Cancellation is checked only between rows. A row that has started is
                        // always checked to the end before the loop exits.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Create a temp list of field names that have the expected problem that are to be excluded from further checking
                            List<string> excludedFieldNames = new List<string>();

                            // Check individual fields that cannot be accessed normally
                            foreach (var fieldName in blankFieldNames)
                            {
                                // Inner try/catch to suppress already seen errors
                                try
                                {
                                    // Only report in catch if the value cannot be read, not for general blank checks
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException iox)
                                {
                                    // The Foxpro OleDB decimal value check and change bug fix.
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Cannot read value from 'jctype." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "je_csttype", "Cost Type", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Cannot read value from 'jctype." + fieldName + "'. Reason: " + iox.Message + ".", "je_csttype", "Cost Type", firstError);
                                    // Only the provider's InvalidOperationException marks the
                                    // field as excluded, so the later value checks skip a field
                                    // already known to be unreadable. The general catch below does
                                    // not exclude it, so that field is still checked and may throw
                                    // again there.
                                    excludedFieldNames.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("jctype", reader, "Cannot read value from 'jctype." + fieldName + "'. Reason: " + ex.Message + ".", "je_csttype", "Cost Type", firstError);
                                    firstError = false;
                                }
                                // The counter advances once per probed field, not per row. With
                                // two probed fields, the batch message appears roughly every
                                // 50,000 rows.
                                batchSize++;
                                if (batchSize == 100000)
                                {
                                    ++batchCount;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    batchSize = 0;
                                }
                            }

                            // A date is checked only if it is not null and its year is before
                            // 1899. Years before 1753 are errors, and 1753 to 1898 are warnings.
                            // For example, 1700 is an error and 1850 is a warning. Both are always
                            // logged with the "first" flag set, and they are not downgraded for
                            // failed imports.
                            foreach (var fieldInformation in variantBlankDateFields)
                            {
                                // We now need to test for dates that actually have invalid ranges, as we can't yet determine which ones are converted ones yet
                                if (!reader.IsDBNull(fieldInformation.Key) && reader.GetDateTime(fieldInformation.Key).Year < 1899)
                                {
                                    // Reading the value again gives the same DateTime as the test
                                    // above. Note that GetDateTime is called without a guard here,
                                    // so an unreadable date would throw out of the row loop.
                                    DateTime dateError = reader.GetDateTime(fieldInformation.Key);

                                    if (dateError.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Invalid date '" + dateError.ToString("dd/MM/yyyy") + "' in field '" + fieldInformation.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jctype", reader, "Suspect date '" + dateError.ToString("dd/MM/yyyy") + "' in field '" + fieldInformation.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Determine if this is a failed import, in which case the errors are reported as warnings rather than errors
                            bool unsuccessfulImport = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Finally, go through the information fields and test all of the fields for any invalid values
                            foreach (var fieldInformation in informationFields)
                            {
                                // Check if we know we have already tested this field
                                if (!excludedFieldNames.Contains(fieldInformation.Value))
                                {
                                    // The switch is on the lower-cased name, but the names added
                                    // to informationFields are already lower case, so each case
                                    // label must also stay lower case.
                                    switch (fieldInformation.Value.ToLower())
                                    {
                                        case "id":
                                            // An id of zero counts as blank only outside a
                                            // pre-migration check. A null id is reported in both
                                            // modes, because && binds tighter than ||.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesError))
                                            {
                                                // Is Null, Blank
                                                if (reader.IsDBNull(fieldInformation.Key) || reader.GetDecimalSafe(fieldInformation.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // A state of "2" marks a failed import. For such
                                                    // rows a blank value is logged as a warning instead
                                                    // of an error. This applies only to the blank
                                                    // checks.
                                                    if (unsuccessfulImport)
                                                        HealthCheckerFeedback.LogTableWarning("jctype", reader, "Field 'jctype.id' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Field 'jctype.id' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesError))
                                            {
                                                // A null value or VariantBlankDate both count as
                                                // "empty". Dates before 1899 are reported separately
                                                // by the range loop above.
                                                bool isBlank = reader.IsDBNull(fieldInformation.Key) || reader.GetDateTime(fieldInformation.Key) == VariantBlankDate;
                                                if (isBlank)
                                                {
                                                    if (unsuccessfulImport)
                                                        HealthCheckerFeedback.LogTableWarning("jctype", reader, "Field 'jctype.datecreated' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Field 'jctype.datecreated' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesError))
                                            {
                                                bool isBlank = reader.IsDBNull(fieldInformation.Key) || reader.GetDateTime(fieldInformation.Key) == VariantBlankDate;
                                                if (isBlank)
                                                {
                                                    if (unsuccessfulImport)
                                                        HealthCheckerFeedback.LogTableWarning("jctype", reader, "Field 'jctype.datemodified' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Field 'jctype.datemodified' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesError))
                                            {
                                                // A null or zero state is reported as blank. State 2
                                                // rows still pass this test and simply have their
                                                // reports downgraded.
                                                if (reader.IsDBNull(fieldInformation.Key) || reader.GetInt16Safe(fieldInformation.Key) == 0)
                                                {
                                                    if (unsuccessfulImport)
                                                        HealthCheckerFeedback.LogTableWarning("jctype", reader, "Field 'jctype.state' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jctype", reader, "Field 'jctype.state' value is empty but should have a value", "je_csttype", "Cost Type", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "je_csttype":
                                            // The same decimal is read again inside each rule
                                            // block, because either rule may be switched off on
                                            // its own.
                                            decimal currentValue;
                                            if (DoCheckRule(HealthCheckerRuleTypes.Decimal8_2MinimumError))
                                            {
                                                if (!reader.IsDBNull(fieldInformation.Key))
                                                {
                                                    currentValue = reader.GetDecimalSafe(fieldInformation.Key);
                                                    decimal minimumValue = (decimal)-9;
                                                    // A value of zero is exempt from the range checks.
                                                    // The accepted range is -9 to 99 inclusive. For
                                                    // example, -10 fails the minimum check, while -9 and
                                                    // 99 pass.
                                                    if (currentValue != 0 && reader.FieldValueIsLess(fieldInformation.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jctype", reader, string.Format("Field 'jctype.je_csttype' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", currentValue), "je_csttype", "Cost Type", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Decimal8_2MaximumError))
                                            {
                                                if (!reader.IsDBNull(fieldInformation.Key))
                                                {
                                                    currentValue = reader.GetDecimalSafe(fieldInformation.Key);
                                                    decimal maximumValue = (decimal)99;
                                                    // The comparison goes through FieldValueIsGreater on
                                                    // the reader rather than on currentValue. The
                                                    // current value is only used to build the message.
                                                    if (currentValue != 0 && reader.FieldValueIsGreater(fieldInformation.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jctype", reader, string.Format("Field 'jctype.je_csttype' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", currentValue), "je_csttype", "Cost Type", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Close file after reading
                        reader.Close();
                        // Setting the reader to null after Close keeps it from being reused. The
                        // duplicate blocks each declare their own reader in a separate scope.
                        reader = null;
                    }
                    // LogEndTime pairs with the LogStartTime above, even when the reader could not
                    // be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jctype,Summary,Invalid values");
                }

                // The duplicate checks run as separate GROUP BY queries after the row scan, and
                // only when DuplicateValueError is enabled. Duplicates are never downgraded for
                // failed imports.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueError))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jctype,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("je_csttype"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Create New Statement, new objects and fill them
                        OleDbDataReader reader = Database.GetDataReader("SELECT je_csttype, count(*) FROM jctype GROUP BY je_csttype HAVING count(*) > 1", "jctype");
                        if (reader != null)
                        {
                            int batchSize = 0;
                            // This loop, unlike the row scan, does not check for cancellation
                            // while reading. Cancellation is tested only before each query starts.
                            while (reader.Read())
                            {
                                // The "first" flag is true for the first group and then again
                                // after each 100,000 groups, when the counter resets.
                                HealthCheckerFeedback.LogTableError("jctype", reader, "Duplicate values '" + reader.GetExpression("je_csttype") + "' found in 'je_csttype'. This should be unique.", "je_csttype", "Cost Type", batchSize == 0);
                                batchSize++;
                                if (batchSize == 100000)
                                    batchSize = 0;
                            }

                            // Close file after reading
                            reader.Close();
                            reader = null;
                        }
                    }
                    // The id uniqueness check is skipped during a pre-migration check, matching
                    // the way zero ids are treated as acceptable in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Create New Statement, new objects and fill them
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM jctype GROUP BY id HAVING count(*) > 1", "jctype");
                        if (reader != null)
                        {
                            int batchSize = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jctype", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchSize == 0);
                                batchSize++;
                                if (batchSize == 100000)
                                    batchSize = 0;
                            }

                            // Close file after reading
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jctype,Summary,Duplicates");
                }
            }
            // The phase always ends, even when the table does not exist, so the feedback phases
            // stay balanced.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
