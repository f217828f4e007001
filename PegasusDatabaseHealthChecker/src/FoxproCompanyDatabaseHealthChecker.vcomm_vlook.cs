using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// HealthChecker for Foxpro Company databases
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region [ ValidateTable_ Methods ]

        /// <summary>
        /// Checks the vcomm table when it exists. One pass over every row checks that id can be
        /// read, that dates are plausible and that required fields are not empty. Two grouped
        /// queries then look for repeated vc_commod and id values. Row errors are identified by
        /// vc_commod, and date problems by id.
        /// </summary>
        private void ValidateTable_vcomm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table vcomm", "vcomm", "Commodities");

            if (Database.DoesTableExist("vcomm"))
            {
                string[] arrFieldNames = Database.GetAllFieldNames("vcomm");

                List<string> arrStringFieldNames = new List<string>();
                // id is the only field read-tested, and only under ValidateCompanyStringFields.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateCompanyStringFields) && arrFieldNames.Contains("id")) arrStringFieldNames.Add("id");

                List<KeyValuePair<int, string>> arrDateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForObscureDates))
                {
                    // Reader ordinals are one higher than field positions because the scan query
                    // puts recno in column 0, ahead of "*". A field at position 3 of arrFieldNames
                    // is read at ordinal 4, so these keys are valid only for that query.
                    if (arrFieldNames.Contains("datecreated")) arrDateFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (arrFieldNames.Contains("datemodified")) arrDateFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> arrInvalidValuesFieldNames = new List<KeyValuePair<int, string>>();
                // Same +1 offset as the date keys. This list is filled whatever rules are on, so
                // the scan below runs whenever any of these columns exists. Each switch case then
                // checks its own rule before reporting.
                if (arrFieldNames.Contains("id")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id") + 1, "id"));
                if (arrFieldNames.Contains("datecreated")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (arrFieldNames.Contains("datemodified")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (arrFieldNames.Contains("state")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state") + 1, "state"));

                // The table scan is skipped only when all three lists are empty.
                if ((arrStringFieldNames.Count > 0) || (arrDateFieldNames.Count > 0) || (arrInvalidValuesFieldNames.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vcomm,Summary,Invalid values");

                    // Use a recno() query for table as this is MUCH faster than using only the data fields which are indexed
                    OleDbDataReader RdrData = Database.GetDataReader("SELECT RecNo() as recno, * FROM vcomm", "vcomm");

                    // With no reader nothing is scanned, but the end time is still logged, so
                    // start and end stay paired.
                    if (RdrData != null)
                    {
                        int count = 0;
                        bool blnFirstTableEntry = true;
                        int newBatchCounter = 0;
                        string strPairValueInvalid = string.Empty;
                        // Cancellation is checked before each row. On cancel the reader is still
                        // closed and the end time logged.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && RdrData.Read())
                        {
                            #region [ Check String Fields are non-Numeric ]
                            // Built anew for each row, so a read failure on one row never
                            // suppresses checks on the next.
                            List<string> blnInvalidDataRead = new List<string>();
                            foreach (string strFieldName in arrStringFieldNames)
                            {
                                try
                                {
                                    // The value is read only to make the provider convert it. A
                                    // stored value too large for the field's type raises
                                    // InvalidOperationException here rather than inside a later
                                    // check.
                                    strPairValueInvalid = RdrData[strFieldName].ToString();                                        
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matches on the provider's message text. Any other wording
                                    // falls through to the generic message, which quotes
                                    // ex.Message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Cannot read value from 'vcomm." + strFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "vc_commod",
                                            "Commodity Code", blnFirstTableEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Cannot read value from 'vcomm." + strFieldName + "'. Reason: " + ex.Message + ".", "vc_commod",
                                                "Commodity Code", blnFirstTableEntry);

                                    // Only a field that failed here with InvalidOperationException
                                    // is skipped by this row's empty-field checks. A field that
                                    // failed with any other exception is still checked below.
                                    blnInvalidDataRead.Add(strFieldName);
                                    blnFirstTableEntry = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Cannot read value from 'vcomm." + strFieldName + "'. Reason: " + ex.Message + ".", "vc_commod",
                                            "Commodity Code", blnFirstTableEntry);
                                    // The field is not added to blnInvalidDataRead here, so its
                                    // empty-field check still runs for this row.
                                    blnFirstTableEntry = false;
                                }

                                // Counts field reads, not rows. With only "id" listed, a batch
                                // message appears every 100000 rows. With no string fields it
                                // never advances, so no batch message is shown.
                                count += 1;
                                if (count == 100000)
                                {
                                    newBatchCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", newBatchCounter));
                                    count = 0;
                                }
                            }
                            #endregion 
                            #region [ Check Date Fields are sensible ]
                            // Only years before 1899 are looked at. 1753 to 1898 gives a warning
                            // and earlier years an error, so 1850 warns and 1700 errors. The
                            // 30/12/1899 default and later dates are not flagged here.
                            foreach (KeyValuePair<int, string> arrDateField in arrDateFieldNames)
                            {
                                // unset date fields return M$ default 30/12/1899 - dates are underlying Doubles
                                if (!RdrData.IsDBNull(arrDateField.Key) && RdrData.GetDateTime(arrDateField.Key).Year < 1899)
                                {
                                    DateTime dtValue = RdrData.GetDateTime(arrDateField.Key);
                                    if (dtValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + arrDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("vcomm", RdrData, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + arrDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion 
                            #region [ Check Unspecified Fields are NOT empty ]
                            // A state of 2 turns every empty-field error on this row into a
                            // warning. A table without a state column never softens. The
                            // comparison is on text, so a numeric 2 matches through ToString.
                            bool blnSoftRule = (((arrFieldNames.Contains("state")) && (RdrData["state"].ToString() == "2")));
                            foreach (KeyValuePair<int, string> arrInvalidValueField in arrInvalidValuesFieldNames)
                            {
                                if (!blnInvalidDataRead.Contains(arrInvalidValueField.Value))
                                {
                                    switch (arrInvalidValueField.Value)
                                    {
                                        case "id":
                                            // && binds tighter than ||. A null id is reported in
                                            // every run, but a zero id is reported only outside a
                                            // pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetDecimalSafe(arrInvalidValueField.Key) == decimal.Zero) && (!IsPreMigrationHealthCheck)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vcomm", RdrData, "Field 'vcomm.id' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Field 'vcomm.id' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // Blank means either null or equal to
                                            // VariantBlankDate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetDateTime(arrInvalidValueField.Key) == VariantBlankDate)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vcomm", RdrData, "Field 'vcomm.datecreated' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Field 'vcomm.datecreated' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetDateTime(arrInvalidValueField.Key) == VariantBlankDate)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vcomm", RdrData, "Field 'vcomm.datemodified' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Field 'vcomm.datemodified' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of 0 counts as empty, the same as null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetInt16Safe(arrInvalidValueField.Key) == 0)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vcomm", RdrData, "Field 'vcomm.state' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Field 'vcomm.state' value is empty but should have a value", "vc_commod", "Commodity Code", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion 
                        }
						
                        RdrData.Close();
                        RdrData = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.vcomm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vcomm,Summary,Duplicates");

                    // Check for duplicates keyed on vc_commod
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (arrFieldNames.Contains("vc_commod")))
                    {
                        // Duplicates on vc_commod are looked for in pre-migration checks too,
                        // unlike the id check below.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader RdrData = Database.GetDataReader("SELECT vc_commod, count(*) FROM vcomm GROUP BY vc_commod HAVING count(*) > 1", "vcomm");

                        if (RdrData != null)
                        {
                            int count = 0;
                            // Cancellation is checked only before the query is run, not while the
                            // duplicate groups are read.
                            while (RdrData.Read())
                            {
                                // The first-entry flag is true for the first group only. count
                                // returns to 0 after 100000 groups, so group 100001 is passed as
                                // first again.
                                HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Duplicate values '" + RdrData.GetExpression("vc_commod") + "' found in 'vc_commod'. This should be unique.", "vc_commod", "Commodity Code", (count == 0));

                                count += 1;
                                if (count == 100000)
                                    count = 0;
                            }
                            RdrData.Close();
                            RdrData = null;
                        }
                    }

                    // Check for duplicates keyed on id (if NOT pre-migration)
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (arrFieldNames.Contains("id")))
                    {
                        // id duplicates are looked for only outside a pre-migration check and only
                        // when the table has an id column.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader RdrData = Database.GetDataReader("SELECT id, count(*) FROM vcomm GROUP BY id HAVING count(*) > 1", "vcomm");
                        if (RdrData != null)
                        {
                            int count = 0;
                            while (RdrData.Read())
                            {
                                HealthCheckerFeedback.LogTableError("vcomm", RdrData, "Duplicate values '" + RdrData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));

                                count += 1;
                                if (count == 100000)
                                    count = 0;
                            }
                            RdrData.Close();
                            RdrData = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.vcomm,Summary,Duplicates");
                }
            }

            // Called whether or not the table exists, closing the phase opened at the start of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Checks the vlook table the same way as ValidateTable_vcomm. It also checks lk_type codes
        /// and looks for duplicates on id only. Every row message here is identified by id.
        /// </summary>
        private void ValidateTable_vlook()
        {
            HealthCheckerFeedback.LogPhaseStart("Table vlook", "vlook", "Lookups");

            if (Database.DoesTableExist("vlook"))
            {
                string[] arrFieldNames = Database.GetAllFieldNames("vlook");

                List<string> arrStringFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateCompanyStringFields) && arrFieldNames.Contains("id")) arrStringFieldNames.Add("id");

                List<KeyValuePair<int, string>> arrDateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForObscureDates))
                {
                    // The +1 allows for the recno column that the scan query puts ahead of "*", as
                    // in ValidateTable_vcomm. A field at position 0 is read at ordinal 1.
                    if (arrFieldNames.Contains("datecreated")) arrDateFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (arrFieldNames.Contains("datemodified")) arrDateFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> arrInvalidValuesFieldNames = new List<KeyValuePair<int, string>>();
                // Filled regardless of rules, so the scan runs whenever any of these columns
                // exists. lk_type is checked only in this table.
                if (arrFieldNames.Contains("id")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id") + 1, "id"));
                if (arrFieldNames.Contains("datecreated")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (arrFieldNames.Contains("datemodified")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (arrFieldNames.Contains("state")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state") + 1, "state"));
                if (arrFieldNames.Contains("lk_type")) arrInvalidValuesFieldNames.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("lk_type") + 1, "lk_type"));

                if ((arrStringFieldNames.Count > 0) || (arrDateFieldNames.Count > 0) || (arrInvalidValuesFieldNames.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vlook,Summary,Invalid values");

                    // Use a recno() query for table as this is MUCH faster than using only the data fields which are indexed
                    OleDbDataReader RdrData = Database.GetDataReader("SELECT RecNo() as recno, * FROM vlook", "vlook");

                    if (RdrData != null)
                    {
                        int count = 0;
                        bool blnFirstTableEntry = true;
                        int newBatchCounter = 0;
                        string strPairValueInvalid = string.Empty;
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && RdrData.Read())
                        {
                            #region [ Check String Fields are non-Numeric ]
                            List<string> blnInvalidDataRead = new List<string>();
                            foreach (string strFieldName in arrStringFieldNames)
                            {
                                try
                                {
                                    strPairValueInvalid = RdrData[strFieldName].ToString();                                        
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Relies on the provider's message wording. Other messages are
                                    // reported with ex.Message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("vlook", RdrData, "Cannot read value from 'vlook." + strFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id",
                                            "Id", blnFirstTableEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("vlook", RdrData, "Cannot read value from 'vlook." + strFieldName + "'. Reason: " + ex.Message + ".", "id",
                                                "Id", blnFirstTableEntry);

                                    // Only this exception type excludes the field from this row's
                                    // empty-field checks. The general catch below does not.
                                    blnInvalidDataRead.Add(strFieldName);
                                    blnFirstTableEntry = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("vlook", RdrData, "Cannot read value from 'vlook." + strFieldName + "'. Reason: " + ex.Message + ".", "id",
                                            "Id", blnFirstTableEntry);
                                    // As in ValidateTable_vcomm, a failure caught here leaves the
                                    // field in this row's empty-field checks.
                                    blnFirstTableEntry = false;
                                }

                                // As in ValidateTable_vcomm, this counts field reads. It stays at
                                // 0 when no string field is listed.
                                count += 1;
                                if (count == 100000)
                                {
                                    newBatchCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", newBatchCounter));
                                    count = 0;
                                }
                            }
                            #endregion 
                            #region [ Check Date Fields are sensible ]
                            // Same rule as in ValidateTable_vcomm: before 1753 is an error, 1753
                            // to 1898 a warning.
                            foreach (KeyValuePair<int, string> arrDateField in arrDateFieldNames)
                            {
                                // unset date fields return M$ default 30/12/1899 - dates are underlying Doubles
                                if (!RdrData.IsDBNull(arrDateField.Key) && RdrData.GetDateTime(arrDateField.Key).Year < 1899)
                                {
                                    DateTime dtValue = RdrData.GetDateTime(arrDateField.Key);
                                    if (dtValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("vlook", RdrData, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + arrDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("vlook", RdrData, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + arrDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion 
                            #region [ Check Unspecified Fields are NOT empty ]
                            // Same softening as in ValidateTable_vcomm. It does not apply to the
                            // lk_type warning, which is a warning anyway.
                            bool blnSoftRule = (((arrFieldNames.Contains("state")) && (RdrData["state"].ToString() == "2")));
                            foreach (KeyValuePair<int, string> arrInvalidValueField in arrInvalidValuesFieldNames)
                            {
                                if (!blnInvalidDataRead.Contains(arrInvalidValueField.Value))
                                {
                                    switch (arrInvalidValueField.Value)
                                    {
                                        case "id":
                                            // As in ValidateTable_vcomm, && binds tighter than ||.
                                            // A null id is reported in every run, and a zero id
                                            // only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetDecimalSafe(arrInvalidValueField.Key) == decimal.Zero) && (!IsPreMigrationHealthCheck)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vlook", RdrData, "Field 'vlook.id' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vlook", RdrData, "Field 'vlook.id' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetDateTime(arrInvalidValueField.Key) == VariantBlankDate)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vlook", RdrData, "Field 'vlook.datecreated' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vlook", RdrData, "Field 'vlook.datecreated' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetDateTime(arrInvalidValueField.Key) == VariantBlankDate)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vlook", RdrData, "Field 'vlook.datemodified' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vlook", RdrData, "Field 'vlook.datemodified' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyFields) && ((RdrData.IsDBNull(arrInvalidValueField.Key)) || (RdrData.GetInt16Safe(arrInvalidValueField.Key) == 0)))
                                            {
                                                if (blnSoftRule)
                                                    HealthCheckerFeedback.LogTableWarning("vlook", RdrData, "Field 'vlook.state' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError("vlook", RdrData, "Field 'vlook.state' value is empty but should have a value", "id", "Id", blnFirstTableEntry);
                                                
                                                blnFirstTableEntry = false;
                                            }
                                            break;
                                        case "lk_type":
                                            // Nulls are skipped. The comparison is exact and
                                            // case-sensitive, so "l" is unrecognised. An
                                            // unrecognised code is always a warning, whatever the
                                            // state.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLookupCodeFields) && (!RdrData.IsDBNull(arrInvalidValueField.Key)))
                                            {
                                                string strCodeValue = RdrData.GetStringSafe(arrInvalidValueField.Key);
                                                if ((strCodeValue != "L") && (strCodeValue != "M") && (strCodeValue != "N"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("vlook", RdrData, "Unrecognized code '" + strCodeValue.ToKeyDisplayText() + "' in field 'vlook." + arrInvalidValueField.Value + "'. Recognized codes are 'L, M, N'", "id", "Id", blnFirstTableEntry);
                                                    blnFirstTableEntry = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion 
                        }
						
                        RdrData.Close();
                        RdrData = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.vlook,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // vlook has no vc_commod check. Only id is checked for duplicates, and not in
                    // a pre-migration check.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vlook,Summary,Duplicates");

                    // Check for duplicates keyed on id (if NOT pre-migration)
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (arrFieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader RdrData = Database.GetDataReader("SELECT id, count(*) FROM vlook GROUP BY id HAVING count(*) > 1", "vlook");
                        if (RdrData != null)
                        {
                            int count = 0;
                            while (RdrData.Read())
                            {
                                // As above, count wraps after 100000 groups, so group 100001 is
                                // passed as first again.
                                HealthCheckerFeedback.LogTableError("vlook", RdrData, "Duplicate values '" + RdrData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));

                                count += 1;
                                if (count == 100000)
                                    count = 0;
                            }
                            RdrData.Close();
                            RdrData = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.vlook,Summary,Duplicates");
                }
            }

            // Always reached, pairing with LogPhaseStart even when vlook is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion 
    }
}
