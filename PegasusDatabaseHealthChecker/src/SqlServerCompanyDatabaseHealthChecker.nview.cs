using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation methods

        /// <summary>
        /// Validates the nview table: one pass over every row for read failures, old dates and
        /// empty crucial fields, then grouped queries for duplicate id and nv_code values. Each
        /// check is set up only for columns that exist, so a table with fewer columns is checked
        /// only on the columns it has.
        /// </summary>
        private void ValidateTable_nview()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table nview", "nview", "Nominal View");

            if (Database.DoesTableExist("nview"))
            {
                string[] aTableFields = Database.GetAllFieldNames("nview");

                // Checks for empty fields

                List<string> lEmptyFields = new List<string>();

                // Only id gets this check. A column that cannot be read here is recorded per row
                // so that the crucial-field check below does not report it a second time.
                if (DoCheckRule(HealthCheckerRuleTypes.TempEmptyFields) && aTableFields.Contains("id"))
                    lEmptyFields.Add("id");

                // Checks for invalid field values

                List<KeyValuePair<int, string>> lInvalidFields = new List<KeyValuePair<int, string>>();

                // Keys are column positions taken from GetAllFieldNames and later used as reader
                // ordinals, so that name order must match the column order returned by SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValues) && aTableFields.Contains("datecreated"))
                    lInvalidFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValues) && aTableFields.Contains("datemodified"))
                    lInvalidFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("datemodified"), "datemodified"));

                // Checks for crucial empty fields

                List<KeyValuePair<int, string>> lCrucialFields = new List<KeyValuePair<int, string>>();

                // Crucial fields are listed whatever the rules are. The EmptyFields rule is tested
                // per row inside each case, so turning the rule off still leaves the pass running
                // if this list is not empty.
                if (aTableFields.Contains("id"))
                    lCrucialFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("id"), "id"));
                if (aTableFields.Contains("datecreated"))
                    lCrucialFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (aTableFields.Contains("datemodified"))
                    lCrucialFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("datemodified"), "datemodified"));

                if (aTableFields.Contains("state"))
                    lCrucialFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("state"), "state"));

                if (aTableFields.Contains("nv_code"))
                    lCrucialFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("nv_code"), "nv_code"));
                if (aTableFields.Contains("nv_name"))
                    lCrucialFields.Add(new KeyValuePair<int, string>(aTableFields.GetArrayIndex("nv_name"), "nv_name"));

                // Pass through table, firing queried routines as we go

                if ((lEmptyFields.Count > 0) || (lInvalidFields.Count > 0) || (lCrucialFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nview,Summary,Invalid values");

                    // A null reader skips the row pass, but the end time below is still logged.
                    SqlDataReader objTable = Database.GetDataReader("SELECT * FROM [nview]", "nview");

                    if (objTable != null)
                    {
                        Int32 iItem = 0;
                        Boolean bFirstIssue = true;
                        Int32 iCount = 0;
                        string sValue = String.Empty;

                        // Cancellation is checked before each row. A cancelled run stops mid-table
                        // and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && objTable.Read())
                        {
                            List<string> lInvalidFieldsFound = new List<string>();

                            // Checks for empty values

                            foreach (string sColumn in lEmptyFields)
                            {
                                try
                                {
                                    // Indexing the row forces the value to be converted, which is
                                    // where an out-of-range value throws.
                                    sValue = objTable[sColumn].ToString();
                                }
                                catch (InvalidOperationException exInvalidOperationException)
                                {
                                    if (exInvalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Cannot read value from 'nview." + sColumn + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Cannot read value from 'nview." + sColumn + "'. Reason: " + exInvalidOperationException.Message + ".", "id", "Id", bFirstIssue);

                                    // Only this catch marks the column as found invalid. A failure
                                    // caught by the general handler below still lets the
                                    // crucial-field check read the same column.
                                    lInvalidFieldsFound.Add(sColumn);
                                    bFirstIssue = false;
                                }
                                catch (Exception exException)
                                {
                                    HealthCheckerFeedback.LogTableError("nview", objTable, "Cannot read value from 'nview." + sColumn + "'. Reason: " + exException.Message + ".", "id", "Id", bFirstIssue);
                                    bFirstIssue = false;
                                }

                                // Counts column reads, not rows. With only id in lEmptyFields, a
                                // progress message appears every 100000 rows. With no empty-field
                                // checks, no batch messages appear at all.
                                iItem++;
                                if (iItem == 100000)
                                {
                                    iCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iCount));
                                    iItem = 0;
                                }
                            }

                            // Checks for invalid values

                            foreach (KeyValuePair<Int32, string> lInvalidDate in lInvalidFields)
                            {
                                if (!objTable.IsDBNull(lInvalidDate.Key))
                                {
                                    // Dates before 1753 are below the SQL Server datetime minimum
                                    // and are logged as errors. Years 1753 to 1898 are only
                                    // warnings. For example, 1850 gives a warning and 1700 gives
                                    // an error.
                                    if (objTable.GetDateTime(lInvalidDate.Key).Year < 1899)
                                    {
                                        DateTime dValue = objTable.GetDateTime(lInvalidDate.Key);
                                        if (dValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("nview", objTable, "Invalid date '" + dValue.ToString("dd/MM/yyyy") + "' in field '" + lInvalidDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("nview", objTable, "Suspect date '" + dValue.ToString("dd/MM/yyyy") + "' in field '" + lInvalidDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Checks for crucial empty fields

                            Boolean bGoodEnough = aTableFields.Contains("state") && (objTable["state"].ToString() == "2");
                            // A row whose state reads as "2" has its empty crucial fields logged
                            // as warnings instead of errors. The column is checked for existence
                            // first because indexing a missing column throws.
                            foreach (KeyValuePair<Int32, string> lInvalidField in lCrucialFields)
                            {
                                // Skips a column already reported as unreadable on this row.
                                if (lInvalidFieldsFound.Contains(lInvalidField.Value))
                                    continue;

                                switch (lInvalidField.Value)
                                {
                                    case "id":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // Before migration, only NULL counts as an empty id.
                                                // After migration, a zero id is also empty.
                                                if (objTable.IsDBNull(lInvalidField.Key) || ((objTable.GetInt32Safe(lInvalidField.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (bGoodEnough)
                                                        HealthCheckerFeedback.LogTableWarning("nview", objTable, "Field 'nview.id' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Field 'nview.id' value is empty but should have a value", "id", "Id", bFirstIssue);

                                                    bFirstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // A value equal to VariantBlankDate is treated the
                                                // same as NULL.
                                                if (objTable.IsDBNull(lInvalidField.Key) || (objTable.GetDateTime(lInvalidField.Key) == VariantBlankDate))
                                                {
                                                    if (bGoodEnough)
                                                        HealthCheckerFeedback.LogTableWarning("nview", objTable, "Field 'nview.datecreated' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Field 'nview.datecreated' value is empty but should have a value", "id", "Id", bFirstIssue);

                                                    bFirstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (objTable.IsDBNull(lInvalidField.Key) || (objTable.GetDateTime(lInvalidField.Key) == VariantBlankDate))
                                                {
                                                    if (bGoodEnough)
                                                        HealthCheckerFeedback.LogTableWarning("nview", objTable, "Field 'nview.datemodified' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Field 'nview.datemodified' value is empty but should have a value", "id", "Id", bFirstIssue);

                                                    bFirstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "state":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // A state of zero counts as empty, as well as NULL.
                                                if (objTable.IsDBNull(lInvalidField.Key) || (objTable.GetInt16Safe(lInvalidField.Key) == 0))
                                                {
                                                    if (bGoodEnough)
                                                        HealthCheckerFeedback.LogTableWarning("nview", objTable, "Field 'nview.state' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Field 'nview.state' value is empty but should have a value", "id", "Id", bFirstIssue);

                                                    bFirstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nv_code":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // Only an exactly empty string counts; a value of
                                                // spaces passes.
                                                if (objTable.IsDBNull(lInvalidField.Key) || (objTable.GetStringSafe(lInvalidField.Key) == ""))
                                                {
                                                    if (bGoodEnough)
                                                        HealthCheckerFeedback.LogTableWarning("nview", objTable, "Field 'nview.nv_code' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Field 'nview.nv_code' value is empty but should have a value", "id", "Id", bFirstIssue);

                                                    bFirstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "nv_name":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (objTable.IsDBNull(lInvalidField.Key) || (objTable.GetStringSafe(lInvalidField.Key) == ""))
                                                {
                                                    if (bGoodEnough)
                                                        HealthCheckerFeedback.LogTableWarning("nview", objTable, "Field 'nview.nv_name' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nview", objTable, "Field 'nview.nv_name' value is empty but should have a value", "id", "Id", bFirstIssue);

                                                    bFirstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Ignore unknown fields
                                    default: break;
                                }
                            }
                        }

                        // The reader is closed before the duplicate queries open their own
                        // readers.
                        objTable.Close();
                        objTable = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nview,Summary,Invalid values");
                }

                // Checks for duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.TempDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nview,Summary,Duplicates");

                    // The id duplicate check is skipped before migration, but the nv_code check
                    // below still runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aTableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY puts all NULL ids into one group, so two or more NULL ids are
                        // reported as one duplicate.
                        SqlDataReader objTable = Database.GetDataReader("SELECT [id], count(*) FROM [nview] GROUP BY [id] HAVING count(*) > 1", "nview");
                        if (objTable != null)
                        {
                            Int32 iCount = 0;
                            while (objTable.Read())
                            {
                                // The first duplicate is flagged as the first issue. The counter
                                // wraps at 100000, so the 100001st duplicate is flagged as a first
                                // issue again.
                                HealthCheckerFeedback.LogTableError("nview", objTable, "Duplicate values '" + objTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iCount == 0));
                                iCount++;
                                if (iCount == 100000)
                                    iCount = 0;
                            }
                            objTable.Close();
                            objTable = null;
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aTableFields.Contains("nv_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // NULL nv_code values are grouped together too, so several rows without a
                        // code show up as one duplicate.
                        SqlDataReader objTable = Database.GetDataReader("SELECT [nv_code], count(*) FROM [nview] GROUP BY [nv_code] HAVING count(*) > 1", "nview");
                        if (objTable != null)
                        {
                            Int32 iCount = 0;
                            while (objTable.Read())
                            {
                                HealthCheckerFeedback.LogTableError("nview", objTable, "Duplicate values '" + objTable.GetExpression("nv_code") + "' found in 'nv_code'. This should be unique.", "nv_code", "View Code", (iCount == 0));
                                iCount++;
                                if (iCount == 100000)
                                    iCount = 0;
                            }
                            objTable.Close();
                            objTable = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
