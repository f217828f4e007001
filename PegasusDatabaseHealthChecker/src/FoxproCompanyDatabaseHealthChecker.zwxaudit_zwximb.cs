using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Pegasus.Opera.Maintenance.Current

        /// <summary>
        /// Validates the table 'zwxaudit'
        /// </summary>
        private void ValidateTable_zwxaudit()
        {
            // Opens the phase for this table. It is always closed by LogPhaseEnd at the end of the
            // method, even when the table does not exist and no checks run.
            HealthCheckerFeedback.LogPhaseStart(@"Table zwxaudit", @"zwxaudit", @"PWX Audit Table");

            if (Database.DoesTableExist(@"zwxaudit"))
            {
                // The field names are matched below with exact, case-sensitive Contains calls, so
                // each check only runs for columns whose names match exactly.
                string[] fieldNames = Database.GetAllFieldNames("zwxaudit", "");

                // Numeric fields to check for nulls
                List<String> lstCheckForNull = new List<String>();
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldNames.Contains(@"id"))
                {
                    lstCheckForNull.Add(@"id");
                }

                // Date fields to be validated
                List<KeyValuePair<Int32, String>> lstValidateDate = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains(@"datecreated"))
                {
                    // The reader's query puts recno in front of every column, so reader ordinal =
                    // field index + 1. For example, a field at index 0 in fieldNames is read at
                    // ordinal 1, because ordinal 0 is recno.
                    lstValidateDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated") + 1, @"datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains(@"datemodified"))
                {
                    lstValidateDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified") + 1, @"datemodified"));
                }

                // Records to be checked for validity/empty
                // Key = Field Index Order, Value = Field Name
                List<KeyValuePair<Int32, String>> intFieldsToValidate = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                }
                if (fieldNames.Contains("datecreated"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (fieldNames.Contains("datemodified"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (fieldNames.Contains("state"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                }
                if (fieldNames.Contains("au_action"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("au_action") + 1, "au_action"));
                }

                // intFieldsToValidate is filled without any rule check, so this scan runs whenever
                // any of the listed columns exist, even if every rule is switched off.
                if (lstCheckForNull.Count > 0 || lstValidateDate.Count > 0 || intFieldsToValidate.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");

                    // Stage 1 : Validate
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.zwxaudit,Summary,Invalid values");

                    // Selecting recno first is what makes every stored ordinal one higher than its
                    // position in fieldNames.
                    OleDbDataReader oRs = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwxaudit", "zwxaudit");
                    if (oRs != null)
                    {
                        // iRecordCount goes up once per field in lstCheckForNull for each row, so
                        // the batch messages only appear when that list has entries.
                        Int32 iRecordCount = 0;
                        // True until the first problem is logged for this table, so only the first
                        // message asks the log for a header row.
                        Boolean bskipHeader = true;
                        Int32 intBatch = 0;
                        String strVal = String.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // partway and still logs the stage end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oRs.Read())
                        {
                            List<String> NullValues = new List<String>();
                            foreach (String iField in lstCheckForNull)
                            {
                                try
                                {
                                    // Reading the value is enough to find a numeric the provider
                                    // cannot convert. The string itself is not used afterwards.
                                    strVal = oRs[iField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message means the stored number is larger than
                                    // the column can hold. Only this exception type adds the field
                                    // to NullValues.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError(@"zwxaudit", oRs, @"Cannot read value from 'zwxaudit." + iField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bskipHeader);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(@"zwxaudit", oRs, @"Cannot read value from 'zwxaudit." + iField + "'. Reason: " + ex.Message + ".", "id", "Id", bskipHeader);
                                    }
                                    // Marks the field so key validation skips it for this row,
                                    // because reading it again with GetDecimalSafe would meet the
                                    // same unreadable value.
                                    NullValues.Add(iField);
                                    bskipHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other failures are logged but not added to NullValues, so
                                    // key validation still tries the field.
                                    HealthCheckerFeedback.LogTableError(@"zwxaudit", oRs, @"Cannot read value from 'zwxaudit." + iField + "'. Reason: " + ex.Message + ".", "id", "Id", bskipHeader);
                                    bskipHeader = false;
                                }
                                iRecordCount++;
                                // For example, with only id in lstCheckForNull, row 100,000 logs
                                // batch 1 and row 200,000 logs batch 2.
                                if (iRecordCount == 100000)
                                {
                                    intBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format(@"Checking for invalid values batch {0}", intBatch));
                                    iRecordCount = 0;
                                }
                            }

                            foreach (KeyValuePair<Int32, String> iField in lstValidateDate)
                            {
                                if (!oRs.IsDBNull(iField.Key))
                                {
                                    // Only dates before 1899 are examined. Those before 1753 are
                                    // errors and 1753 to 1898 are warnings. For example, 1752
                                    // gives an error, 1850 a warning, and 1899 nothing.
                                    if (oRs.GetDateTime(iField.Key).Year < 1899)
                                    {
                                        // We have a problem
                                        DateTime dtVal = oRs.GetDateTime(iField.Key);

                                        if (dtVal.Year < 1753)
                                        {
                                            // Date messages always pass true for the header flag
                                            // and do not change bskipHeader.
                                            HealthCheckerFeedback.LogTableError(@"zwxaudit", oRs, @"Invalid date '" + dtVal.ToString("dd/MM/yyyy") + @"' in field '" + iField.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning(@"zwxaudit", oRs, @"Suspect date '" + dtVal.ToString("dd/MM/yyyy") + @"' in field '" + iField.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            #region Validate Key Fields

                            // State is compared as text, so only a value that prints as "2" marks
                            // the row as suspended. Empty-field problems on such rows are logged
                            // as warnings instead of errors.
                            Boolean bSuspendedTransaction = fieldNames.Contains("state") && oRs[@"state"].ToString() == "2";

                            foreach (KeyValuePair<Int32, String> iFieldToValidate in intFieldsToValidate)
                            {
                                // A field whose value could not be read was already reported above
                                // and is not reported again as empty.
                                if (NullValues.Contains(iFieldToValidate.Value))
                                {
                                    // Data type causes error on extracting date. So expect a NULL value cause
                                    // it cannot be null
                                    continue;
                                }

                                // The first field is the ROW INDEX. This will skip that field
                                Boolean bSkipField = false;
                                switch (iFieldToValidate.Value)
                                {
                                    case "id":
                                    {
                                        // Null and blank values are only flagged when the
                                        // BlankValues rule is on. Otherwise bSkipField stays false
                                        // and nothing is logged for this field.
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                // A zero id counts as empty only outside a
                                                // pre-migration check. A null id is flagged in both
                                                // cases.
                                                if (oRs.GetDecimalSafe(iFieldToValidate.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Numeric fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "datecreated":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // empty, the same as a null.
                                                if (oRs.GetDateTime(iFieldToValidate.Key) == VariantBlankDate)
                                                {
                                                    // Date fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "datemodified":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                if (oRs.GetDateTime(iFieldToValidate.Key) == VariantBlankDate)
                                                {
                                                    // Date fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "state":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                // A zero state counts as empty, the same as a null.
                                                if (oRs.GetInt16Safe(iFieldToValidate.Key) == 0)
                                                {
                                                    // Numeric fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "au_action":
                                    {
                                        // This check is controlled by the HardCodedValues rule,
                                        // not BlankValues. A null au_action is never reported.
                                        if (DoCheckRule(HealthCheckerRuleTypes.HardCodedValues))
                                        {
                                            if (!oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                String strValue = oRs.GetStringSafe(iFieldToValidate.Key);
                                                // The comparison is exact and case-sensitive: "c" or
                                                // "C " count as unrecognized.
                                                if (!(strValue == @"C" || strValue == @"D" || strValue == @"U"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(@"zwxaudit", oRs, @"Unrecognized code '" + strValue.ToKeyDisplayText() + @"' in field 'zwxaudit." + iFieldToValidate.Value + @"'. Recognized codes are 'C, D, U'", "id", "Id", bskipHeader);
                                                    bskipHeader = false;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }

                                // bSkipField means "report as empty". The suspended state only
                                // decides how serious the report is.
                                if (bSkipField)
                                {
                                    if (bSuspendedTransaction)
                                    {
                                        HealthCheckerFeedback.LogTableWarning(@"zwxaudit", oRs, @"Field 'zwxaudit." + iFieldToValidate.Value + @"' value is empty but should have a value", "id", "Id", bskipHeader);
                                        bskipHeader = false;
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(@"zwxaudit", oRs, @"Field 'zwxaudit." + iFieldToValidate.Value + @"' value is empty but should have a value", "id", "Id", bskipHeader);
                                        bskipHeader = false;
                                    }
                                }
                            }

                            #endregion
                        }
                        oRs.Close();
                        oRs = null;
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.zwxaudit,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Stage 2: Check for duplicates
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.zwxaudit,Summary,Duplicates");
                    // Duplicates are not checked during a pre-migration health check of this
                    // table.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck &&
                        fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        OleDbDataReader dRs =
                            Database.GetDataReader(
                                @"SELECT id, count(*) FROM zwxaudit GROUP BY id HAVING count(*) > 1", "zwxaudit");
                        if (dRs != null)
                        {
                            Int32 iRecordCount = 0;
                            // Cancellation is not checked inside this loop. Once started, it reads
                            // every duplicate group.
                            while (dRs.Read())
                            {
                                // The header is requested for the first duplicate and again each
                                // time the counter wraps at 100,000.
                                HealthCheckerFeedback.LogTableError(@"zwxaudit", dRs, @"Duplicate values '" + dRs.GetExpression("id") + @"' found in 'id'. This should be unique.", "id", "Id", iRecordCount == 0);

                                iRecordCount++;
                                if (iRecordCount == 100000)
                                {
                                    iRecordCount = 0;
                                }
                            }
                            dRs.Close();
                            dRs = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.zwxaudit,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validates the table 'zwximb'
        /// </summary>
        private void ValidateTable_zwximb()
        {
            // Opens the phase for the batch header table. It is always closed by LogPhaseEnd, even
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart(@"Table zwximb", @"zwximb", @"PWX Batch Header");

            if (Database.DoesTableExist(@"zwximb"))
            {
                string[] fieldNames = Database.GetAllFieldNames("zwximb", "");

                // Numeric fields to check for nulls
                List<String> lstCheckForNull = new List<String>();
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && fieldNames.Contains(@"id"))
                {
                    lstCheckForNull.Add(@"id");
                }

                // Date fields to be validated
                List<KeyValuePair<Int32, String>> lstValidateDate = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains(@"datecreated"))
                {
                    lstValidateDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated") + 1, @"datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains(@"datemodified"))
                {
                    lstValidateDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified") + 1, @"datemodified"));
                }
                // This table also checks sq_crdate for old dates. It is not in the key-field list,
                // so it is never reported as blank.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains(@"sq_crdate"))
                {
                    lstValidateDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_crdate") + 1, @"sq_crdate"));
                }

                // Records to be checked for validity/empty
                // Key = Field Index Order, Value = Field Name
                List<KeyValuePair<Int32, String>> intFieldsToValidate = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                }
                if (fieldNames.Contains("datecreated"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (fieldNames.Contains("datemodified"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (fieldNames.Contains("state"))
                {
                    intFieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                }

                if (lstCheckForNull.Count > 0 || lstValidateDate.Count > 0 || intFieldsToValidate.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");

                    // Stage 1 : Validate
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.zwximb,Summary,Invalid values");

                    // recno is the first column, so the stored ordinals are each one higher than
                    // the field's index in fieldNames.
                    OleDbDataReader oRs = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximb", "zwximb");
                    if (oRs != null)
                    {
                        Int32 iRecordCount = 0;
                        Boolean bskipHeader = true;
                        Int32 intBatch = 0;
                        String strVal = String.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oRs.Read())
                        {
                            List<String> NullValues = new List<String>();
                            foreach (String iField in lstCheckForNull)
                            {
                                try
                                {
                                    strVal = oRs[iField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A value too large for the column is reported here and kept
                                    // out of key validation for this row.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError(@"zwximb", oRs, @"Cannot read value from 'zwximb." + iField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Batch ID", bskipHeader);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(@"zwximb", oRs, @"Cannot read value from 'zwximb." + iField + "'. Reason: " + ex.Message + ".", "id", "Batch ID", bskipHeader);
                                    }
                                    // Prevents a second read of the unreadable id by
                                    // GetDecimalSafe below.
                                    NullValues.Add(iField);
                                    bskipHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(@"zwximb", oRs, @"Cannot read value from 'zwximb." + iField + "'. Reason: " + ex.Message + ".", "id", "Batch ID", bskipHeader);
                                    bskipHeader = false;
                                }
                                iRecordCount++;
                                if (iRecordCount == 100000)
                                {
                                    intBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format(@"Checking for invalid values batch {0}", intBatch));
                                    iRecordCount = 0;
                                }
                            }

                            foreach (KeyValuePair<Int32, String> iField in lstValidateDate)
                            {
                                if (!oRs.IsDBNull(iField.Key))
                                {
                                    // The same thresholds apply here: before 1753 is an error,
                                    // 1753 to 1898 is a warning, and 1899 or later passes.
                                    if (oRs.GetDateTime(iField.Key).Year < 1899)
                                    {
                                        // We have a problem
                                        DateTime dtVal = oRs.GetDateTime(iField.Key);

                                        if (dtVal.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError(@"zwximb", oRs, @"Invalid date '" + dtVal.ToString("dd/MM/yyyy") + @"' in field '" + iField.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning(@"zwximb", oRs, @"Suspect date '" + dtVal.ToString("dd/MM/yyyy") + @"' in field '" + iField.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            #region Validate Key Fields

                            // A state that prints as "2" turns empty-field errors into warnings
                            // for this row.
                            Boolean bSuspendedTransaction = fieldNames.Contains("state") && oRs[@"state"].ToString() == "2";

                            foreach (KeyValuePair<Int32, String> iFieldToValidate in intFieldsToValidate)
                            {
                                if (NullValues.Contains(iFieldToValidate.Value))
                                {
                                    // Data type causes error on extracting date. So expect a NULL value cause
                                    // it cannot be null
                                    continue;
                                }

                                // The first field is the ROW INDEX. This will skip that field
                                Boolean bSkipField = false;
                                switch (iFieldToValidate.Value)
                                {
                                    case "id":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                // Unlike zwxaudit, a zero batch id is flagged even
                                                // in a pre-migration check.
                                                if (oRs.GetDecimalSafe(iFieldToValidate.Key) == 0)
                                                {
                                                    // Numeric fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "datecreated":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                if (oRs.GetDateTime(iFieldToValidate.Key) == VariantBlankDate)
                                                {
                                                    // Date fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "datemodified":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                if (oRs.GetDateTime(iFieldToValidate.Key) == VariantBlankDate)
                                                {
                                                    // Date fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                    case "state":
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                        {
                                            if (oRs.IsDBNull(iFieldToValidate.Key))
                                            {
                                                bSkipField = true;
                                            }
                                            else
                                            {
                                                if (oRs.GetInt16Safe(iFieldToValidate.Key) == 0)
                                                {
                                                    // Numeric fields
                                                    bSkipField = true;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }

                                if (bSkipField)
                                {
                                    if (bSuspendedTransaction)
                                    {
                                        HealthCheckerFeedback.LogTableWarning(@"zwximb", oRs, @"Field 'zwximb." + iFieldToValidate.Value + @"' value is empty but should have a value", "id", "Batch ID", bskipHeader);
                                        bskipHeader = false;
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(@"zwximb", oRs, @"Field 'zwximb." + iFieldToValidate.Value + @"' value is empty but should have a value", "id", "Batch ID", bskipHeader);
                                        bskipHeader = false;
                                    }
                                }
                            }

                            #endregion
                        }
                        oRs.Close();
                        oRs = null;
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.zwximb,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Stage 2: Check for duplicates
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.zwximb,Summary,Duplicates");
                    // Unlike zwxaudit, duplicates are checked here in pre-migration runs as well.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        OleDbDataReader dRs =
                            Database.GetDataReader(
                                @"SELECT id, count(*) FROM zwximb GROUP BY id HAVING count(*) > 1", "zwximb");
                        if (dRs != null)
                        {
                            Int32 iRecordCount = 0;
                            while (dRs.Read())
                            {
                                // The header is requested on the first duplicate and again after
                                // every 100,000 duplicates.
                                HealthCheckerFeedback.LogTableError(@"zwximb", dRs, @"Duplicate values '" + dRs.GetExpression("id") + @"' found in 'id'. This should be unique.", "id", "Batch ID", iRecordCount == 0);

                                iRecordCount++;
                                if (iRecordCount == 100000)
                                {
                                    iRecordCount = 0;
                                }
                            }
                            dRs.Close();
                            dRs = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.zwximb,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
