using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the clndct table. Each step runs only if its rule type is enabled and the
        /// fields it needs exist, so an older or partial table structure is checked as far as it
        /// can be. Every issue is logged against the record's 'id' value.
        /// </summary>
        private void ValidateTable_clndct()
        {
            HealthCheckerFeedback.LogPhaseStart("Table clndct", "clndct", "Stock LC Types");

            if (Database.DoesTableExist("clndct"))
            {
                string[] fieldList = Database.GetAllFieldNames("clndct");

                // Check field values can be read
                List<string> excludeList = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks) && fieldList.Contains("id")) excludeList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks) && fieldList.Contains("clc_method")) excludeList.Add("clc_method");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks) && fieldList.Contains("clc_mthval")) excludeList.Add("clc_mthval");

                // Check for invalid dates
                List<KeyValuePair<int, string>> serverList = new List<KeyValuePair<int, string>>();
                // The ordinal is the field's position in fieldList plus 1, because the reader's
                // first column is RecNo(). For example, a field at array index 2 is read from
                // reader column 3.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldList.Contains("datecreated")) serverList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldList.Contains("datemodified")) serverList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Read all required fields to check table
                List<KeyValuePair<int, string>> checkList = new List<KeyValuePair<int, string>>();
                if (fieldList.Contains("id")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id") + 1, "id"));
                if (fieldList.Contains("datecreated")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldList.Contains("datemodified")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldList.Contains("state")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state") + 1, "state"));
                if (fieldList.Contains("clc_code")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("clc_code") + 1, "clc_code"));
                if (fieldList.Contains("clc_desc")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("clc_desc") + 1, "clc_desc"));
                if (fieldList.Contains("clc_method")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("clc_method") + 1, "clc_method"));
                if (fieldList.Contains("clc_mthval")) checkList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("clc_mthval") + 1, "clc_mthval"));

                if (excludeList.Count > 0 || serverList.Count > 0 || checkList.Count > 0)
                {
                    // Invalid values
                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values"));
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clndct,Summary,Invalid values");

                    // RecNo() is selected as the first column, so every table field sits one place
                    // later in the reader than in fieldList. This is why each ordinal above adds
                    // 1. If the column is removed from this query or moved, every ordinal-based
                    // read points at the wrong field.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM clndct", "clndct");
                    if (reader != null)
                    {
                        int totalRecordsCheckedInTheBatch = 0;
                        bool firstErrorInTheTable = true;
                        int batchNumber = 0;

                        string valueBeingChecked = string.Empty;

                        // The loop stops at the next record once cancellation is requested.
                        // Results already logged are kept.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            List<string> corruptedFields = new List<string>();

                            foreach (string field in excludeList)
                            {
                                try
                                {
                                    valueBeingChecked = reader[field].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    // Checked by message text because the provider uses
                                    // InvalidOperationException for many causes. This prefix is
                                    // the case where a stored numeric value is too large for its
                                    // declared field size, so it gets a clearer explanation.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Cannot read value from 'clndct." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstErrorInTheTable);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Cannot read value from 'clndct." + field + "'. Reason: " + ioEx.Message + ".", "id", "Unique ID", firstErrorInTheTable);
                                    }
                                    // Only failures caught here mark the field as corrupted. For
                                    // the rest of this record, the typed checks then ignore it.
                                    corruptedFields.Add(field);
                                    firstErrorInTheTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("clndct", reader, "Cannot read value from 'clndct." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstErrorInTheTable);
                                    firstErrorInTheTable = false;
                                }

                                totalRecordsCheckedInTheBatch++;
                                if (totalRecordsCheckedInTheBatch == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    totalRecordsCheckedInTheBatch = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in serverList)
                            {
                                // Only dates before 1899 are looked at. Values from 1753 to 1898
                                // are reported as a warning. Anything earlier is an error, because
                                // 1753 is the earliest year a SQL Server datetime column accepts.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime dt = reader.GetDateTime(field.Key);
                                    if (dt.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of "2" marks an imported record. For those records, empty
                            // required values are downgraded from errors to warnings.
                            bool isImportedRecord = (fieldList.Contains("state") && reader["state"].ToString() == "2");

                            foreach (KeyValuePair<int, string> field in checkList)
                            {
                                // Fields that could not be read in the first pass are skipped
                                // here. A typed Get call on them would throw again.
                                if (!corruptedFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNulls))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported. A zero id is reported only outside a
                                                // pre-migration check.
                                                if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isImportedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Field 'clndct.id' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Field 'clndct.id' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    firstErrorInTheTable = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNulls))
                                            {
                                                // VariantBlankDate is the value this checker treats
                                                // as an empty date, so it counts the same as null.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isImportedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Field 'clndct.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Field 'clndct.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    firstErrorInTheTable = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNulls))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isImportedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Field 'clndct.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Field 'clndct.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    firstErrorInTheTable = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNulls))
                                            {
                                                // A state of 0 is treated as empty, the same as
                                                // null.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isImportedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Field 'clndct.state' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Field 'clndct.state' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    firstErrorInTheTable = false;
                                                }
                                            }
                                            break;

                                        case "clc_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNulls))
                                            {
                                                // A null string and an empty string are both treated
                                                // as missing.
                                                if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isImportedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Field 'clndct.clc_code' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Field 'clndct.clc_code' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    firstErrorInTheTable = false;
                                                }
                                            }
                                            break;

                                        case "clc_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNulls))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isImportedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Field 'clndct.clc_desc' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, "Field 'clndct.clc_desc' value is empty but should have a value", "id", "Unique ID", firstErrorInTheTable);
                                                    firstErrorInTheTable = false;
                                                }
                                            }
                                            break;

                                        case "clc_method":
                                            // Null codes are not checked here. Any value other
                                            // than 1, 2 or 3 is a warning, not an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckCodes))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal recordValue = reader.GetDecimalSafe(field.Key);
                                                    if (recordValue != 1 && recordValue != 2 && recordValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, "Unrecognized code '" + recordValue.ToKeyDisplayText() + "' in field 'clndct." + field.Value + "'. Recognized codes are '1, 2, 3'", "id", "Unique ID", firstErrorInTheTable);
                                                        firstErrorInTheTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinBounds))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal recordValue = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    // Zero is left out of the bounds checks, so a zero
                                                    // method passes the range test and is caught only by
                                                    // the code check above. The allowed stored range is
                                                    // -9 to 99, and breaching it is an error.
                                                    if (recordValue != 0 && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, string.Format("Field 'clndct.clc_method' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", recordValue), "id", "Unique ID", firstErrorInTheTable);
                                                        firstErrorInTheTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxBounds))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal recordValue = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (recordValue != 0 && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("clndct", reader, string.Format("Field 'clndct.clc_method' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", recordValue), "id", "Unique ID", firstErrorInTheTable);
                                                        firstErrorInTheTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "clc_mthval":
                                            // The range for clc_mthval is -99999999999 to
                                            // 999999999999. Unlike clc_method, values outside it
                                            // give warnings, and zero is never range-checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinBounds))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal recordValue = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99999999999;
                                                    if (recordValue != 0 && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, string.Format("Field 'clndct.clc_mthval' value '{0}' is less than the expected minimum value '-99999999999' for this field", recordValue), "id", "Unique ID", firstErrorInTheTable);
                                                        firstErrorInTheTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxBounds))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal recordValue = reader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (recordValue != 0 && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("clndct", reader, string.Format("Field 'clndct.clc_mthval' value '{0}' is greater than the expected maximum value '999999999999' for this field", recordValue), "id", "Unique ID", firstErrorInTheTable);
                                                        firstErrorInTheTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the next query opens a reader on the same
                        // table.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,Summary,Invalid values");
                }

                // Duplicate keys
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateData))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clndct,Summary,Duplicates");

                    // Duplicate ids are not checked during a pre-migration health check, nor when
                    // the table has no id field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for duplicates"));
                        // Each returned row is one id value that occurs more than once. One error
                        // is logged per duplicated value, not per duplicate record.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM clndct GROUP BY id HAVING count(*) > 1", "clndct");
                        if (reader != null)
                        {
                            int totalRecordsCheckedInTheBatch = 0;
                            while (reader.Read())
                            {
                                // True only for the first row reported by this query.
                                HealthCheckerFeedback.LogTableError("clndct", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (totalRecordsCheckedInTheBatch == 0));
                                totalRecordsCheckedInTheBatch++;
                                if (totalRecordsCheckedInTheBatch == 100000)
                                    totalRecordsCheckedInTheBatch = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,Summary,Duplicates");
                }

                //  Referential Integrity
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {
                    // Orphan checks need the group code field in clndct and the clg_code field in
                    // clndcg. If either is absent, the join is not run.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldList.Contains("clc_grpcde"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.clndct,clndcg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for orphaned records"));

                        var otherDatabaseFieldList = Database.GetAllFieldNames("clndcg", "clndct");
                        if (otherDatabaseFieldList.Contains("clg_code"))
                        {
                            // The LEFT OUTER JOIN with IsNull(parent.clg_code) keeps only the
                            // clndct records that have no matching clndcg group. Blank group codes
                            // are excluded, because an unset group is not treated as a broken
                            // link.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM clndct child LEFT OUTER JOIN clndcg parent on child.clc_grpcde == parent.clg_code where IsNull(parent.clg_code) and (child.clc_grpcde != \"\") ", "clndct");
                            if (reader != null)
                            {
                                int totalRecordsCheckedInTheBatch = 0;
                                while (reader.Read())
                                {
                                    // The foreign key value is shown in the message so the missing
                                    // group can be identified.
                                    HealthCheckerFeedback.LogTableError("clndct", reader, "Referential integrity issue. No matching record can be found in 'clndcg' for foreign key '" + reader["clc_grpcde"].ToKeyDisplayText() + "'", "id", "Unique ID", (totalRecordsCheckedInTheBatch == 0));
                                    totalRecordsCheckedInTheBatch++;
                                    if (totalRecordsCheckedInTheBatch == 100000)
                                        totalRecordsCheckedInTheBatch = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,clndcg,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,Orphans");
                }
            }
            // Closes the phase opened at the start. It is called even when the table does not
            // exist, so the start and end of the phase always pair up.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
