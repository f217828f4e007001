using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    //-------------------------------------------------------------------
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        //-------------------------------------------------------------------
        private void ValidateTable_seqco()
        {
            // This method checks the company-controls table for values it cannot read, very old
            // dates, empty required fields, out-of-range amounts, unknown codes, malformed BIC and
            // IBAN values, and duplicate ids.
            HealthCheckerFeedback.LogPhaseStart("Table seqco", "seqco", "Company Controls");
            // When the table is missing, no checks run, but the phase is still started and ended
            // so that the log stays paired.
            if (Database.DoesTableExist("seqco"))
            {
                #region seqco : Field Validation

                    // Get a list of all fields in the data table
                    string[] arrAllFields = Database.GetAllFieldNames("seqco", "");
                    List<string> lstZeroChecks = new List<string>();
                    // Every field in this list is read on every record. A read failure is the only
                    // thing these entries detect.
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("id")) lstZeroChecks.Add("id");
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_debtors")) lstZeroChecks.Add("co_debtors"); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_crdtors")) lstZeroChecks.Add("co_crdtors"); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_stockv")) lstZeroChecks.Add("co_stockv"); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_ordrbal")) lstZeroChecks.Add("co_ordrbal"); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_bankbal")) lstZeroChecks.Add("co_bankbal"); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_keepnts")) lstZeroChecks.Add("co_keepnts"); //(2,0) Decimal value 0-99
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroCheck) && arrAllFields.Contains("co_backdrops")) lstZeroChecks.Add("co_backdrops"); //(1,0) Decimal value

                    List<KeyValuePair<int, string>> lstDateFieldIndexes = new List<KeyValuePair<int, string>>();
                    // The stored index is the field's position plus one because the query puts
                    // RecNo() in front of "*" as column 0. For example, the third field (array
                    // index 2) is read from reader column 3. Dropping the +1 would make every date
                    // and not-blank check read the column to its left.
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("datecreated")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("datecreated") + 1, "datecreated")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("datemodified")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("datemodified") + 1, "datemodified")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_lastvrn")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_lastvrn") + 1, "co_lastvrn")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_lastesl")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_lastesl") + 1, "co_lastesl")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_lastssd")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_lastssd") + 1, "co_lastssd")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_lcalc")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_lcalc") + 1, "co_lcalc")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_lstesl2")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_lstesl2") + 1, "co_lstesl2")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_vatbsfr")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_vatbsfr") + 1, "co_vatbsfr")); //(8) Date - 19480109 to null
                    if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && arrAllFields.Contains("co_mtddate")) lstDateFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_mtddate") + 1, "co_mtddate")); //(8) Date - 19480109 to null

                    // Fields are added to this list whenever they exist, whatever rule is
                    // selected. Each case in the switch decides on its own which rules apply,
                    // including range, code and pattern checks, not just blank checks.
                    List<KeyValuePair<int, string>> lstNotBlankFieldIndexes = new List<KeyValuePair<int, string>>();
                    if (arrAllFields.Contains("id")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("id") + 1, "id")); //(10,0) Integer value
                    if (arrAllFields.Contains("datecreated")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("datecreated") + 1, "datecreated")); //(8) Date
                    if (arrAllFields.Contains("datemodified")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("datemodified") + 1, "datemodified")); //(8) Date
                    if (arrAllFields.Contains("state")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("state") + 1, "state")); //(1,0) Decimal value
                    if (arrAllFields.Contains("co_debtors")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_debtors") + 1, "co_debtors")); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (arrAllFields.Contains("co_crdtors")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_crdtors") + 1, "co_crdtors")); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (arrAllFields.Contains("co_stockv")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_stockv") + 1, "co_stockv")); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (arrAllFields.Contains("co_ordrbal")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_ordrbal") + 1, "co_ordrbal")); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (arrAllFields.Contains("co_barc")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_barc") + 1, "co_barc")); //(1)
                    if (arrAllFields.Contains("co_bankbal")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_bankbal") + 1, "co_bankbal")); //(16,4) Debit or Credit, (13,4) User Field, (13,4) System Field, (13,4) User Field, (9,2) System Field
                    if (arrAllFields.Contains("co_keepnts")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_keepnts") + 1, "co_keepnts")); //(2,0) Integer value
                    if (arrAllFields.Contains("co_backdrops")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_backdrops") + 1, "co_backdrops")); //(1,0) Decimal value
                    if (arrAllFields.Contains("co_inbkp")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_inbkp") + 1, "co_inbkp")); //(1)
                    if (arrAllFields.Contains("co_bic")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_bic") + 1, "co_bic")); //(12)
                    if (arrAllFields.Contains("co_iban")) lstNotBlankFieldIndexes.Add(new KeyValuePair<int, string>(arrAllFields.GetArrayIndex("co_iban") + 1, "co_iban")); //(34)

                    // The full scan runs only when at least one list has a field in it. The
                    // not-blank list does not depend on any rule switch, so any table that has one
                    // of its fields is scanned. The rule checks are then made inside each case.
                    if (lstZeroChecks.Count > 0 || lstDateFieldIndexes.Count > 0 || lstNotBlankFieldIndexes.Count > 0)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                        // Show progress
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.seqco,Summary,Invalid values");

                        // Look for invalid 0 values
                        OleDbDataReader objReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqco", "seqco", "");
                        // A null reader means the query could not be opened. The scan is then
                        // skipped, but the end time is still logged.
                        if (objReader != null)
                        {
                            int intRecordCount = 0;
                            int intBatchCount = 0;
                            // This flag is handed to every log call for the table and cleared
                            // after the first report. The feedback class can then tell the first
                            // reported problem in the table from the later ones.
                            bool fFirstRecordForTable = true;
                            string strZeroCheckValue = String.Empty;
                            // The loop checks for cancellation before reading each row, so a
                            // cancelled run stops between records. Checks already made on the
                            // current row are not undone.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && objReader.Read())
                            {
                                // The exclusion list is rebuilt for every record, so a field that
                                // failed to read on one record is still checked on the next.
                                List<string> lstZeroCheckExclusions = new List<string>();
                                bool fRecordIsFinished;

                                // Check whether zero value is ok but only if zero check is active
                                foreach (string strFieldName in lstZeroChecks)
                                {
                                    try
                                    {
                                        // The value is read only to find out whether the provider
                                        // can read it at all. The text itself is never checked, so
                                        // a readable zero passes here.
                                        strZeroCheckValue = objReader[strFieldName].ToString();
                                    }
                                    catch (System.InvalidOperationException vvex)
                                    {
                                        // Need this seperate exception because it gives some extra detail
                                        if (vvex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Cannot read value from 'seqco." + strFieldName + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", fFirstRecordForTable);
                                        else
                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Cannot read value from 'seqco." + strFieldName + @"'. Reason: " + vvex.Message + @".", "id", "Unique ID", fFirstRecordForTable);
                                        // A field that could not be read is left out of the
                                        // not-blank, range and code checks for this record. Those
                                        // checks would call the same getter on the same column and
                                        // fail again.
                                        lstZeroCheckExclusions.Add(strFieldName);
                                        fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                    }
                                    catch (System.Exception chex)
                                    {
                                        // Failures other than InvalidOperationException are
                                        // logged, but the field stays in the later checks for this
                                        // record.
                                        HealthCheckerFeedback.LogTableError("seqco", objReader, @"Cannot read value from 'seqco." + strFieldName + @"'. Reason: " + chex.Message + @".", "id", "Unique ID", fFirstRecordForTable);
                                        fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                    }

                                    // Show progress
                                    intRecordCount++;
                                    // A progress message is logged each time the counter reaches
                                    // 100000, and the counter then starts again from zero. The
                                    // counter goes up once for each field in the zero-check list
                                    // on each record.
                                    if (intRecordCount == 100000)
                                    {
                                        intBatchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format(@"Checking for invalid values batch {0}", intBatchCount));
                                        intRecordCount = 0;
                                    }
                                }

                                // Check for very old dates
                                foreach (KeyValuePair<int, string> kvp in lstDateFieldIndexes)
                                {
                                    //only continue if field is not empty and has a date value
                                    if (!objReader.IsDBNull(kvp.Key) && objReader.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        DateTime dtFieldValue = objReader.GetDateTime(kvp.Key);
                                        // Dates before 1753 are reported as errors and dates from
                                        // 1753 up to the end of 1898 only as warnings. For
                                        // example, 1752 gives an error and 1850 gives a warning.
                                        if (dtFieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Invalid date '" + dtFieldValue.ToString("dd/MM/yyyy") + @"' in field '" + kvp.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Suspect date '" + dtFieldValue.ToString("dd/MM/yyyy") + @"' in field '" + kvp.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                //check whether record is a deleted record, ie state = 2
                                fRecordIsFinished = arrAllFields.Contains("state") && objReader["state"].ToString() == "2";

                                // Check for not blank values
                                foreach (KeyValuePair<int, string> kvp in lstNotBlankFieldIndexes)
                                {
                                    if (!lstZeroCheckExclusions.Contains(kvp.Value))
                                    {
                                        // The switch matches the field names added to the
                                        // not-blank list. A field added there without a matching
                                        // case here is read by no check.
                                        switch (kvp.Value)
                                        {
                                            case "id":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotBlankCheck))
                                                {
                                                    //only continue if field is possibly invalid (stored as default value of decimal(10,0))  
                                                    if (objReader.IsDBNull(kvp.Key) || (objReader.GetDecimalSafe(kvp.Key) == Decimal.Zero && !IsPreMigrationHealthCheck))
                                                    {
                                                        if (fRecordIsFinished)
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Field 'seqco.id' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Field 'seqco.id' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        fFirstRecordForTable = false;  //no longer first record of this table to be detected!
                                                    }
                                                }
                                                break;
                                            case "datecreated":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotBlankCheck))
                                                {
                                                    //only continue if field is possibly invalid (stored as default value of date)  
                                                    if (objReader.IsDBNull(kvp.Key) || objReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                    {
                                                        if (fRecordIsFinished)
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Field 'seqco.datecreated' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Field 'seqco.datecreated' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        fFirstRecordForTable = false;  //no longer first record of this table to be detected!
                                                    }
                                                }
                                                break;
                                            case "datemodified":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotBlankCheck))
                                                {
                                                    //only continue if field is possibly invalid (stored as default value of date)  
                                                    if (objReader.IsDBNull(kvp.Key) || objReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                    {
                                                        if (fRecordIsFinished)
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Field 'seqco.datemodified' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Field 'seqco.datemodified' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        fFirstRecordForTable = false;  //no longer first record of this table to be detected!
                                                    }
                                                }
                                                break;
                                            case "state":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotBlankCheck))
                                                {
                                                    //only continue if field is possibly invalid (stored as default value of decimal(1,0))  
                                                    if (objReader.IsDBNull(kvp.Key) || objReader.GetInt16Safe(kvp.Key) == 0)
                                                    {
                                                        if (fRecordIsFinished)
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Field 'seqco.state' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, @"Field 'seqco.state' value is empty but should have a value", "id", "Unique ID", fFirstRecordForTable);
                                                        fFirstRecordForTable = false;  //no longer first record of this table to be detected!
                                                    }
                                                }
                                                break;
                                            case "co_debtors":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        // The lower bound has twelve nines and the upper
                                                        // bound has thirteen, so the range is asymmetric:
                                                        // -999999999999 to 9999999999999. The same pair is
                                                        // used for co_crdtors, co_stockv, co_ordrbal and
                                                        // co_bankbal.
                                                        decimal decMinValue = new Decimal(-999999999999L);
                                                        // Zero is skipped before the range test. The bounds
                                                        // shown here are passed to FieldValueIsLess and
                                                        // FieldValueIsGreater rather than compared with the
                                                        // decimal already read.
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_debtors' value '{0}' is less than the expected minimum value '-999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(9999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_debtors' value '{0}' is greater than the expected maximum value '9999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_crdtors":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMinValue = new Decimal(-999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_crdtors' value '{0}' is less than the expected minimum value '-999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(9999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_crdtors' value '{0}' is greater than the expected maximum value '9999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_stockv":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMinValue = new Decimal(-999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_stockv' value '{0}' is less than the expected minimum value '-999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(9999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_stockv' value '{0}' is greater than the expected maximum value '9999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_ordrbal":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMinValue = new Decimal(-999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_ordrbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(9999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_ordrbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_barc":  // Code Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.CodesCheck))
                                                {
                                                    //only continue if field is populated
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the field value against the list of recognized codes
                                                        string strFieldValue = objReader.GetStringSafe(kvp.Key);
                                                        //field can have a specific list of codes or it can be open ended
                                                        //start of code checking steps

                                                        if (strFieldValue != @"" && strFieldValue != @"E" && strFieldValue != @"N")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Unrecognized code '" + strFieldValue.ToKeyDisplayText() + @"' in field 'seqco." + kvp.Value + @"'. Recognized codes are '[Empty], E, N'", "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_bankbal":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMinValue = new Decimal(-999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_bankbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(9999999999999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, string.Format(@"Field 'seqco.co_bankbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_keepnts":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        // Values outside -99 to 999 are logged as errors,
                                                        // not warnings, because the wording treats them as
                                                        // values the field should never hold.
                                                        decimal decMinValue = new Decimal(-99L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, string.Format(@"Field 'seqco.co_keepnts' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(999L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, string.Format(@"Field 'seqco.co_keepnts' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_backdrops":  // Field Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.CodesCheck))
                                                {
                                                    //only continue if field is populated
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the field value against the list of recognized codes
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        //field can have a specific list of codes or it can be open ended
                                                        //start of code checking steps

                                                        if (decFieldValue != 0 && decFieldValue != 1 && decFieldValue != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Unrecognized code '" + decFieldValue.ToKeyDisplayText() + @"' in field 'seqco." + kvp.Value + @"'. Recognized codes are '0, 1, 2'", "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the minimum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        // A minimum of zero means that any negative value is
                                                        // reported.
                                                        decimal decMinValue = new Decimal(0);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsLess<decimal>(kvp.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, string.Format(@"Field 'seqco.co_backdrops' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                                {
                                                    //only continue if field is not empty, could be 0 so that needs checking
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the maximum value as specified in the table
                                                        decimal decFieldValue = objReader.GetDecimalSafe(kvp.Key);
                                                        decimal decMaxValue = new Decimal(9L);
                                                        if (decFieldValue != 0 && objReader.FieldValueIsGreater<decimal>(kvp.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqco", objReader, string.Format(@"Field 'seqco.co_backdrops' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", decFieldValue), "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_inbkp":  // Code Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.CodesCheck))
                                                {
                                                    //only continue if field is populated
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the field value against the list of recognized codes
                                                        string strFieldValue = objReader.GetStringSafe(kvp.Key);
                                                        //field can have a specific list of codes or it can be open ended
                                                        //start of code checking steps

                                                        if (strFieldValue != @"" && strFieldValue != @"B" && strFieldValue != @"L" && strFieldValue != @"P" && strFieldValue != @"W")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Unrecognized code '" + strFieldValue.ToKeyDisplayText() + @"' in field 'seqco." + kvp.Value + @"'. Recognized codes are '[Empty], B, L, P, W'", "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_bic":  // Pattern Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.PatternCheck))
                                                {
                                                    //only continue if field is populated
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the field value against the expected pattern
                                                        string strFieldValue = objReader.GetStringSafe(kvp.Key);
                                                        // The pattern is six letters, then a letter or a
                                                        // digit from 2 to 9, then a letter other than O or a
                                                        // digit, then an optional three-character branch
                                                        // code. Trailing spaces are allowed to cover
                                                        // fixed-width padding. "ABCDEF2A" and "ABCDEF2AXYZ
                                                        // " match. "ABCDEF1A" does not, and neither does a
                                                        // lowercase value.
                                                        string strExpectedValue = @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$";
                                                        //only continue if field is populated
                                                        if (!string.IsNullOrEmpty(strFieldValue) && !Regex.IsMatch(strFieldValue, strExpectedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Field 'seqco.co_bic' value '" + strFieldValue + @"' does not match the expected pattern for this field", "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                            case "co_iban":  // Pattern Check
                                                if (DoCheckRule(HealthCheckerRuleTypes.PatternCheck))
                                                {
                                                    //only continue if field is populated
                                                    if (!objReader.IsDBNull(kvp.Key))
                                                    {
                                                        //check the field value against the expected pattern
                                                        string strFieldValue = objReader.GetStringSafe(kvp.Key);
                                                        // The pattern is two uppercase letters, two digits,
                                                        // then 1 to 30 letters or digits, with trailing
                                                        // spaces allowed. "GB12ABCD1234" matches. A value
                                                        // with spaces inside it, such as "GB12 ABCD", does
                                                        // not match.
                                                        string strExpectedValue = @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$";
                                                        //only continue if field is populated
                                                        if (!string.IsNullOrEmpty(strFieldValue) && !Regex.IsMatch(strFieldValue, strExpectedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqco", objReader, @"Field 'seqco.co_iban' value '" + strFieldValue + @"' does not match the expected pattern for this field", "id", "Unique ID", fFirstRecordForTable);
                                                            fFirstRecordForTable = false; //no longer first record of this table to be detected!
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                            // The reader is closed before the duplicate query opens a second
                            // reader on the same table.
                            objReader.Close();
                            objReader = null;
                        }

                        // Show progress
                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.seqco,Summary,Invalid values");
                    }

                    if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                    {
                        // Show progress
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.seqco,Summary,Duplicates");

                        // Check for duplicates in the primary key
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrAllFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only id values that appear more than once are returned, with one row
                            // for each duplicated value, however many copies it has.
                            OleDbDataReader objReader = Database.GetDataReader("SELECT id, count(*) FROM seqco GROUP BY id HAVING count(*) > 1", "seqco", "");
                            if (objReader != null)
                            {
                                int intRecordCount = 0;
                                while (objReader.Read())
                                {
                                    // The first-record flag is true only for the first duplicate
                                    // logged and again after each counter reset at 100000.
                                    HealthCheckerFeedback.LogTableError("seqco", objReader, @"Duplicate values '" + objReader.GetExpression("id") + @"' found in 'id'. This should be unique.", "id", "Unique ID", intRecordCount == 0);
                                    intRecordCount++;
                                    // This counter resets after 100000 so that it cannot grow
                                    // without bound, and the reset turns the first-record flag
                                    // back on for the next entry.
                                    if (intRecordCount == 100000) intRecordCount = 0;
                                }
                                objReader.Close();
                                objReader = null;
                            }
                        }

                        // Show progress
                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.seqco,Summary,Duplicates");
                    }
                #endregion
            }
            // This is reached whether or not the table exists, and it closes the phase opened at
            // the start of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        //-------------------------------------------------------------------
    }
}
