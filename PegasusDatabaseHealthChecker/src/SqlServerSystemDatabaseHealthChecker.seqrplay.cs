using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_seqrplay()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqrplay", "seqrplay", "Report Printer Table");

            // If the table does not exist, nothing is checked, but the phase is still started and
            // ended so the feedback log stays balanced.
            if (Database.DoesTableExist("seqrplay"))
            {
                // Get field list from database
                string[] fields = Database.GetAllFieldNames("seqrplay", "");

                #region Fields to Test

                // Single bit
                // ** do_pspooler is not mentioned in help guide and not in database update script
                List<string> bitFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("id")) 
                        bitFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_margin")) 
                        bitFields.Add("do_margin");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_psize")) 
                        bitFields.Add("do_psize");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_pwidth")) 
                        bitFields.Add("do_pwidth");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_plength")) 
                        bitFields.Add("do_plength");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_yres")) 
                        bitFields.Add("do_yres");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_ncopies")) 
                        bitFields.Add("do_ncopies");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_source"))
                        bitFields.Add("do_source");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidChars) && fields.Contains("do_quality")) 
                        bitFields.Add("do_quality");

                // Dates
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();  // Key = field index, Value = field name
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fields.Contains("datecreated")) 
                        dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fields.Contains("datemodified")) 
                        dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fields.Contains("sq_date")) 
                        dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_date"), "sq_date"));  // ** not mentioned in help guide

                // Fields to Check for Blanks
                List<KeyValuePair<int, string>> blankCheckFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))                                       blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated"))                         blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified"))                           blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state"))                                          blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("do_margin"))                                 blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("do_margin"), "do_margin"));
                if (fields.Contains("do_ncopies"))                              blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("do_ncopies"), "do_ncopies"));
                if (fields.Contains("do_source"))                                 blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("do_source"), "do_source"));
                if (fields.Contains("do_quality"))                                blankCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("do_quality"), "do_quality"));

                #endregion

                // The table is scanned only when at least one list has a field. The blank-check
                // list depends only on which columns exist, so the scan still runs when every rule
                // is switched off.
                if ((bitFields.Count > 0) || (dateFields.Count > 0) || (blankCheckFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqrplay,Summary,Invalid values");

                    // Open table
                    SqlDataReader tableDataReader = Database.GetDataReader("SELECT * FROM [seqrplay]", "seqrplay", "");
                    if (tableDataReader != null)
                    {
                        // IsFirstRowInBlock is set to false after the first logged problem and is
                        // never set back to true in this loop, so only the first error of the
                        // whole scan opens a block.
                        int rowCount = 0;             // Reset every 100,000 records to ensure don't display out of memory error
                        bool IsFirstRowInBlock = true;
                        int batchCount = 0;
                        string cellValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // mid-table and the reader is still closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && tableDataReader.Read())
                        {
                            List<string> badFields = new List<string>();

                            #region Check for Invalid Chars

                            foreach (string bitField in bitFields)
                            {
                                try
                                {
                                    cellValue = tableDataReader[bitField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal stored with more digits than .NET decimal can hold
                                    // fails here rather than on the column read, so this message
                                    // is matched to give staff the likely cause.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Cannot read value from 'seqrplay." + bitField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", IsFirstRowInBlock);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Cannot read value from 'seqrplay." + bitField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", IsFirstRowInBlock);

                                    // Only this branch marks the field bad; the blank and range
                                    // checks below skip fields listed here, so they never re-read
                                    // a value that could not be read once.
                                    badFields.Add(bitField);
                                    IsFirstRowInBlock = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is reported but the field is not
                                    // added to badFields, so the later checks for it still run and
                                    // may throw again.
                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Cannot read value from 'seqrplay." + bitField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", IsFirstRowInBlock);
                                    IsFirstRowInBlock = false;
                                }
                                // This counter advances once per bit field read, not once per row,
                                // so a batch message comes after 100,000 field reads; with nine
                                // bit fields that is about every 11,112 rows.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    rowCount = 0;
                                }
                            }

                            #endregion

                            #region Check for Invalid Dates

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Null dates are skipped here; an empty datecreated or
                                // datemodified is reported by the blank checks instead.
                                if (!tableDataReader.IsDBNull(dateField.Key))
                                {
                                    // ** NOTE **  SQL allows any date between 1753 - 9999

                                    if (tableDataReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime fieldDate = tableDataReader.GetDateTime(dateField.Key);
                                        if (fieldDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqrplay", tableDataReader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #endregion

                            #region Check for Blanks

                            // Check if record has been submitted (state = 2), e.g. submitted report
                            bool submittedRecord = (fields.Contains("state") && (tableDataReader["state"].ToString() == "2"));

                            foreach (KeyValuePair<int, string> blankCheckField in blankCheckFields)
                            {
                                if (badFields.Contains(blankCheckField.Value)) continue;

                                switch (blankCheckField.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankFields))
                                        {
                                            // A zero id counts as empty except in a pre-migration
                                            // check, where only a null id is reported.
                                            if (tableDataReader.IsDBNull(blankCheckField.Key) || (tableDataReader.GetInt32Safe(blankCheckField.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                // Submitted records (state 2) get a warning instead
                                                // of an error for an empty required field; the same
                                                // rule applies to each blank check below.
                                                if (submittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", tableDataReader, "Field 'seqrplay.id' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Field 'seqrplay.id' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                IsFirstRowInBlock = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankFields))
                                        {
                                            // A date equal to VariantBlankDate is treated as empty
                                            // in the same way as null.
                                            if (tableDataReader.IsDBNull(blankCheckField.Key) || (tableDataReader.GetDateTime(blankCheckField.Key) == VariantBlankDate))
                                            {
                                                if (submittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", tableDataReader, "Field 'seqrplay.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Field 'seqrplay.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                IsFirstRowInBlock = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankFields))
                                        {
                                            if (tableDataReader.IsDBNull(blankCheckField.Key) || (tableDataReader.GetDateTime(blankCheckField.Key) == VariantBlankDate))
                                            {
                                                if (submittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", tableDataReader, "Field 'seqrplay.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Field 'seqrplay.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                IsFirstRowInBlock = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankFields))
                                        {
                                            // A state of 0 counts as empty, so any row with state
                                            // 0 is reported even though it is not a submitted
                                            // record.
                                            if (tableDataReader.IsDBNull(blankCheckField.Key) || tableDataReader.GetInt16Safe(blankCheckField.Key) == 0)
                                            {
                                                if (submittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", tableDataReader, "Field 'seqrplay.state' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Field 'seqrplay.state' value is empty but should have a value", "id", "Unique ID", IsFirstRowInBlock);
                                                IsFirstRowInBlock = false;
                                            }
                                        }
                                        break;

                                    // do_margin, do_ncopies, do_source and do_quality are in the
                                    // blank-check list but are only range-checked; an empty or
                                    // zero value is never reported for them.
                                    case "do_margin":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsBelowMin))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                // The limits are compared through FieldValueIsLess
                                                // and FieldValueIsGreater on the column itself,
                                                // while fieldValue is only used in the message text.
                                                decimal minDecimal = new decimal(-999999999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsLess(blankCheckField.Key, minDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_margin' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsOverMax))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                // For do_margin the allowed range is -999999999 to
                                                // 9999999999; the maximum has one more digit than
                                                // the minimum.
                                                decimal maxDecimal = new decimal(9999999999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsGreater(blankCheckField.Key, maxDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_margin' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "do_ncopies":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsBelowMin))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                // For do_ncopies the allowed range is -999 to 9999.
                                                decimal minDecimal = new decimal(-999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsLess(blankCheckField.Key, minDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_ncopies' value '{fieldValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsOverMax))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                decimal maxDecimal = new decimal(9999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsGreater(blankCheckField.Key, maxDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_ncopies' value '{fieldValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "do_source":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsBelowMin))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                // For do_source the allowed range is -99 to 999.
                                                decimal minDecimal = new decimal(-99);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsLess(blankCheckField.Key, minDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_source' value '{fieldValue}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsOverMax))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                decimal maxDecimal = new decimal(999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsGreater(blankCheckField.Key, maxDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_source' value '{fieldValue}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        break;

                                    case "do_quality":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsBelowMin))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                // For do_quality the allowed range is -999 to 9999.
                                                decimal minDecimal = new decimal(-999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsLess(blankCheckField.Key, minDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_quality' value '{fieldValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForFieldsOverMax))
                                        {
                                            if (!tableDataReader.IsDBNull(blankCheckField.Key))
                                            {
                                                decimal fieldValue = tableDataReader.GetDecimalSafe(blankCheckField.Key);
                                                decimal maxDecimal = new decimal(9999);
                                                // NB Must include test for zero here because Opera uses that as it's "don't care" value 
                                                if (fieldValue != 0 && tableDataReader.FieldValueIsGreater(blankCheckField.Key, maxDecimal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, $"Field 'seqrplay.do_quality' value '{fieldValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", IsFirstRowInBlock);
                                                    IsFirstRowInBlock = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                            #endregion
                        }
                        // The reader is closed before the duplicates query opens a second reader
                        // on the same database.
                        tableDataReader.Close();
                        tableDataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqrplay,Summary,Invalid values");
                }

                #region Duplicates

                // Duplicate ids are found with one grouped query rather than the row scan, so this
                // check does not depend on the earlier pass.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicatePrimaryKeys))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqrplay,Summary,Duplicates");

                    // Duplicates are not checked in a pre-migration check, matching the relaxed
                    // zero-id rule above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck) && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Open table
                        SqlDataReader tableDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [seqrplay] GROUP BY [id] HAVING count(*) > 1", "seqrplay", "");
                        if (tableDataReader != null)
                        {
                            // Here the flag is a counter; a new block starts at the first
                            // duplicate and again after every 100,000 duplicates.
                            int IsFirstRowInBlock = 0;
                            while (tableDataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("seqrplay", tableDataReader, "Duplicate values '" + tableDataReader.GetExpression("id")
                                    + "' found in 'id'. This should be unique.", "id", "Unique ID", IsFirstRowInBlock == 0);
                                IsFirstRowInBlock++;
                                if (IsFirstRowInBlock == 100000) IsFirstRowInBlock = 0;
                            }
                            tableDataReader.Close();
                            tableDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqrplay,Summary,Duplicates");
                }

                #endregion
            }

            // This runs whether or not the table exists or the run was cancelled, so every
            // LogPhaseStart has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
