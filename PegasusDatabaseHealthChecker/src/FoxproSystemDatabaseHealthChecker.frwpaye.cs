/*
 * Checks one table for bad data and reports what it finds through HealthCheckerFeedback. It first
 * lists the table's columns, then builds three lists from the enabled rules: mandatory fields,
 * date columns and key columns. One pass over every row with a data reader runs all three kinds of
 * check. A grouped query then finds duplicate ids. The scan shares one flag, bLogIt, across all
 * checks, and the start and end logging calls are paired by the same label string.
 */
#pragma warning disable 1591
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using System.Security.Principal;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation Functions

        
        /// <summary>
        /// Checks the 'frwpaye' table for logical inconsistencies based on a set of 'Object and Module' rules
        /// </summary>
        void ValidateTable_frwpaye()
        {
            // Paired with LogPhaseEnd at the bottom of the method, which runs even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table frwpaye", "frwpaye", "PAYE Rates");

            // 
            // check the table exists in the database
            //
            if (Database.DoesTableExist("frwpaye"))
            {
                // Column names are used only to test whether a column exists and to find its
                // position. Any check whose column is absent is left out of the lists below.
                string[] sArray = Database.GetAllFieldNames("frwpaye");

                // Progress counter, reused by both the row scan and the duplicate query.
                int nRel;

                // Passed as the last argument to the logging calls. It starts true and is set
                // false after the first problem reported from a mandatory or key field, and
                // nothing sets it back to true for the rest of the scan.
                bool bLogIt = true;

                // Number of 100000-step batches reported so far, used only in the progress
                // message.
                int nBatchCount = 0;
                //
                // check for mandatory field
                //
                List<string> manditatoryFieldList = new List<string>();
                // Each mandatory field is added only when its rule type is enabled and the column
                // exists. These fields are read by name during the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && sArray.Contains("id"))
                    manditatoryFieldList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && sArray.Contains("we_number"))
                    manditatoryFieldList.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && sArray.Contains("we_intx"))
                    manditatoryFieldList.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && sArray.Contains("we_cmbw"))
                    manditatoryFieldList.Add("we_cmbw");

                //
                // create list of array indexes of 'date' fields to check for dates less than 01/01/1900
                //
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                // The key is the reader ordinal, not the name. The +1 makes room for the recno
                // column that the scan query puts first, so a column at array position 3 is read
                // at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidSQLDate) && sArray.Contains("datecreated"))
                    dateFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidSQLDate) && sArray.Contains("datemodified"))
                    dateFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("datemodified") + 1, "datemodified"));

                //
                // create list of array indexes of 'key' fields to check for empty values
                //
                List<KeyValuePair<int, string>> keyFieldList = new List<KeyValuePair<int, string>>();
                // Key fields are gathered whatever rules are enabled. The rule tests happen per
                // field inside the row loop, so a field can be listed here and still not be
                // checked.
                if (sArray.Contains("id"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("id") + 1, "id"));
                if (sArray.Contains("datecreated"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (sArray.Contains("datemodified"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (sArray.Contains("state"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("state") + 1, "state"));
                if (sArray.Contains("we_number"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("we_number") + 1, "we_number"));
                if (sArray.Contains("we_intx"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("we_intx") + 1, "we_intx"));
                if (sArray.Contains("we_cmbw"))
                    keyFieldList.Add(new KeyValuePair<int, string>(sArray.GetArrayIndex("we_cmbw") + 1, "we_cmbw"));


                //
                // only perform these checks if any of the following are TRUE
                //
                if (manditatoryFieldList.Count > 0 || dateFieldList.Count > 0 || keyFieldList.Count > 0)
                {
                    // The row scan runs only when at least one list has entries, so a table with
                    // none of these columns skips it and goes straight to the duplicate check.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpaye,Summary,Invalid values");

                    // RecNo() is selected first, which shifts every table column one ordinal to
                    // the right. The ordinals stored in the lists above depend on this order.
                    OleDbDataReader dataReader = Database.GetDataReader($"SELECT RecNo() as recno, * FROM frwpaye", "frwpaye");

                    if (dataReader != null)
                    {
                        // The counters and the flag are reset just before the loop so that the
                        // loop starts from known values.
                        nRel = 0;
                        bLogIt = true;
                        nBatchCount = 0;
                        string datachk = string.Empty;

                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between rows and still closes the reader below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Holds the mandatory fields on this row whose read failed with
                            // InvalidOperationException. The key checks skip those fields for the
                            // same row, so one unreadable value is not reported twice.
                            List<string> invalidFields = new List<string>();
                            //
                            // check 'charnull' charater field
                            //
                            foreach (string field in manditatoryFieldList)
                            {
                                // The read itself is the test here: fetching the value by name is
                                // what raises provider errors, such as a stored decimal too large
                                // for the column.
                                try
                                {
                                    datachk = dataReader[field].ToString();
                                }
                                catch (InvalidOperationException E)
                                {
                                    // The start of the provider message is matched to pick the
                                    // decimal overflow case, which gets a clearer reason than the
                                    // raw exception text.
                                    if (E.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Cannot read value from 'frwpaye.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bLogIt);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Cannot read value from 'frwpaye.{field}'. Reason: {E.Message}.", "id", "Id", bLogIt);
                                    // add field to invalid list
                                    invalidFields.Add(field);
                                    // Only this catch adds the field to invalidFields. The general
                                    // catch below logs the problem but leaves the field in the key
                                    // checks.
                                    bLogIt = false;
                                }
                                catch (Exception E)
                                {
                                    // Any other exception is logged with its message, and the key
                                    // checks for this field still run on the same row.
                                    HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Cannot read value from 'frwpaye.{field}'. Reason: {E.Message}.", "id", "Id", bLogIt);
                                    bLogIt = false;
                                }

                                // The counter is advanced once for each mandatory field read, not
                                // once per row. With four mandatory fields, a batch message
                                // appears about every 25000 rows.
                                nRel++;
                                if (nRel == 100000)
                                {
                                    nBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {nBatchCount}");
                                    nRel = 0;
                                }
                            }
                            //
                            // check 'datecreated' date field for valid dates
                            //
                            foreach (KeyValuePair<int, string> kvpField in dateFieldList)
                            {
                                // Null dates are skipped here. Whether an empty date is reported
                                // is decided by the key-field checks.
                                if (!dataReader.IsDBNull(kvpField.Key))
                                {
                                    // Only years before 1899 are looked at. A date in 1899 or
                                    // later passes without a report.
                                    if (dataReader.GetDateTime(kvpField.Key).Year < 1899)
                                    {
                                        DateTime fieldDate = dataReader.GetDateTime(kvpField.Key);
                                        // A year before 1753 is logged as an error, so 1700 gives
                                        // an error. A year from 1753 to 1898 gives a warning, so
                                        // 1850 gives a warning. Both calls pass true as the last
                                        // argument rather than bLogIt.
                                        if (fieldDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Invalid date '{fieldDate.ToString("dd/MM/yyyy")}' in field '{kvpField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Suspect date '{fieldDate.ToString("dd/MM/yyyy")}' in field '{kvpField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            //
                            // check 'key' field for spaces
                            //
                            bool sourceFileIsGhost = sArray.Contains("state") ? dataReader["state"].ToString() == "2" : false;

                            // The row counts as ghost only when the table has a state column and
                            // its value reads as "2". For such rows the empty-key problems below
                            // are logged as warnings instead of errors. Without a state column,
                            // every row is treated as not ghost.
                            foreach (KeyValuePair<int, string> kvpField in keyFieldList)
                            {
                                // The switch picks the check by column name. Each case tests its
                                // own rule type, so turning a rule off silences just that part.
                                if (!invalidFields.Contains(kvpField.Value))
                                {
                                    switch (kvpField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyKeyField))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // reported in any mode, but an id of 0 is reported
                                                // only when this is not a pre-migration check.
                                                if (dataReader.IsDBNull(kvpField.Key) || dataReader.GetDecimalSafe(kvpField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (sourceFileIsGhost)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.id' value is empty but should have a value", "id", "Id", bLogIt);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Field 'frwpaye.id' value is empty but should have a value", "id", "Id", bLogIt);

                                                    bLogIt = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyKeyField))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as DBNull.
                                                if (dataReader.IsDBNull(kvpField.Key) || dataReader.GetDateTime(kvpField.Key) == VariantBlankDate)
                                                {
                                                    if (sourceFileIsGhost)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.datecreated' value is empty but should have a value", "id", "Id", bLogIt);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Field 'frwpaye.datecreated' value is empty but should have a value", "id", "Id", bLogIt);

                                                    bLogIt = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyKeyField))
                                            {
                                                if (dataReader.IsDBNull(kvpField.Key) || dataReader.GetDateTime(kvpField.Key) == VariantBlankDate)
                                                {
                                                    if (sourceFileIsGhost)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.datemodified' value is empty but should have a value", "id", "Id", bLogIt);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Field 'frwpaye.datemodified' value is empty but should have a value", "id", "Id", bLogIt);

                                                    bLogIt = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyKeyField))
                                            {
                                                // A state of 0 counts as empty, the same as null. A
                                                // state of 2 is not empty, and it marks the row as
                                                // ghost.
                                                if (dataReader.IsDBNull(kvpField.Key) || dataReader.GetInt16Safe(kvpField.Key) == 0)
                                                {
                                                    if (sourceFileIsGhost)
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.state' value is empty but should have a value", "id", "Id", bLogIt);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Field 'frwpaye.state' value is empty but should have a value", "id", "Id", bLogIt);

                                                    bLogIt = false;
                                                }
                                            }
                                            break;
                                        case "we_number":
                                            // we_number is checked against the range -9 to 99.
                                            // Out-of-range values are logged as errors, while the
                                            // other two range-checked fields only log warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueSizeCheck))
                                            {
                                                if (!dataReader.IsDBNull(kvpField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(kvpField.Key);
                                                    decimal value1 = -9;
                                                    // A value of 0 is never reported, even though it
                                                    // lies inside the range anyway. The comparison
                                                    // itself is made by FieldValueIsLess on the column
                                                    // ordinal.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Field 'frwpaye.we_number' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", bLogIt);

                                                        bLogIt = false;
                                                    }
                                                }
                                            }
                                            // The max check reads the value again, separately from
                                            // the min check. Either check can log on its own, so a
                                            // single value can produce two reports.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueSizeCheck))
                                            {
                                                if (!dataReader.IsDBNull(kvpField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(kvpField.Key);
                                                    decimal value1 = 99;
                                                    // For example, 150 is non-zero and greater than 99,
                                                    // so it is logged, while 99 itself passes.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwpaye", dataReader, $"Field 'frwpaye.we_number' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", bLogIt);

                                                        bLogIt = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "we_intx":
                                            // For we_intx, values below -9999 or above 99999 are
                                            // logged as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueSizeCheck))
                                            {
                                                if (!dataReader.IsDBNull(kvpField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(kvpField.Key);
                                                    decimal value1 = -9999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.we_intx' value '{fieldValue}' is less than the expected minimum value '-9999' for this field", "id", "Id", bLogIt);

                                                        bLogIt = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueSizeCheck))
                                            {
                                                if (!dataReader.IsDBNull(kvpField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(kvpField.Key);
                                                    decimal value1 = 99999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.we_intx' value '{fieldValue}' is greater than the expected maximum value '99999' for this field", "id", "Id", bLogIt);

                                                        bLogIt = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "we_cmbw":
                                            // For we_cmbw, values below -999999999 or above
                                            // 9999999999 are logged as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueSizeCheck))
                                            {
                                                if (!dataReader.IsDBNull(kvpField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(kvpField.Key);
                                                    decimal value1 = -999999999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(kvpField.Key, value1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.we_cmbw' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", bLogIt);

                                                        bLogIt = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueSizeCheck))
                                            {
                                                if (!dataReader.IsDBNull(kvpField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(kvpField.Key);
                                                    decimal value1 = 9999999999;
                                                    // Zero is never reported, and null values are
                                                    // skipped before this test.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(kvpField.Key, value1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpaye", dataReader, $"Field 'frwpaye.we_cmbw' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", bLogIt);

                                                        bLogIt = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed here once the loop ends, whether it ended by
                        // reaching the last row or by cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Closes the timing entry opened with the same label before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpaye,Summary,Invalid values");
                }
                //
                // check for duplicates in primary key
                //
                if (DoCheckRule(HealthCheckerRuleTypes.PrimaryKeyCheck))
                {
                    // The timing entry is opened whenever the primary key rule is enabled, even
                    // when the query below is skipped, so the start and end are always paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpaye,Summary,Duplicates");

                    // The duplicate query is skipped when the run is cancelled, when this is a
                    // pre-migration check, or when there is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && sArray.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so each
                        // duplicated id is reported once, not once per copy.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM frwpaye GROUP BY id HAVING count(*) > 1", "frwpaye");

                        if (dataReader != null)
                        {
                            // nRel == 0 is passed as the last logging argument. It is true for the
                            // first duplicate and again after every 100000 rows, when the counter
                            // wraps back to 0.
                            nRel = 0;
                            while (dataReader.Read())
                            {
                                // Duplicates for id in System database source table 'frwpaye'
                                HealthCheckerFeedback.LogTableError("frwpaye", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", nRel == 0);

                                // Unlike the scan above, this loop does not check for
                                // cancellation, so it reads every duplicate group before it
                                // finishes.
                                nRel++;
                                if (nRel == 100000)
                                    nRel = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // The end timing entry is logged inside the rule check, matching the start
                    // entry.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpaye,Summary,Duplicates");
                }
            }

            // Ends the phase started at the top of the method. It runs whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }

}
