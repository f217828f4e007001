using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the transaction codes table in two passes, invalid values then duplicates. When
        /// the table does not exist, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_dmtran()
        {
            string tableName = "dmtran";
            HealthCheckerFeedback.LogPhaseStart("Table dmtran", "dmtran", "Transaction Codes");
            if (Database.DoesTableExist(tableName))
            {
                // All the lists below are built from this column set. Their ordinals are used
                // against the reader for "SELECT *", so both must share one column order.
                string[] fieldNames = Database.GetAllFieldNames(tableName, string.Empty);

                #region Build String Field List
                List<string> stringFieldList = new List<string>();
                // The raw read of "id" depends on AllowBlankValuesInStringFields. With that rule
                // off this list is empty, failedFieldList stays empty, and the variant checks read
                // every column.
                if (DoCheckRule(HealthCheckerRuleTypes.AllowBlankValuesInStringFields))
                {
                    if (fieldNames.Contains("id"))
                        stringFieldList.Add("id");
                }
                #endregion

                #region Build date field list
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDatesInSqlServer) && fieldNames.Contains("datecreated"))
                    dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDatesInSqlServer) && fieldNames.Contains("datemodified"))
                    dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                #endregion

                #region Build Variant< field list
                // This list is not gated by any rule. Every case in the switch checks
                // DenyNullValuesInVariantFields itself.
                List<KeyValuePair<int, string>> variantFieldList = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    variantFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    variantFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    variantFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    variantFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                #endregion

                // The scan reads the whole table. It is skipped only when all three lists are
                // empty.
                if (stringFieldList.Count > 0 || dateFieldList.Count > 0 || variantFieldList.Count > 0)
                {
                    #region Check for 'valid' values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtran,Summary,Invalid values");

                    // A null reader skips the scan, but the start and end times are still logged.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [dmtran]", tableName, string.Empty);
                    if (dataReader != null)
                    {
                        int recordCount = 0;
                        bool firstRecord = true;
                        int batchCount = 0;
                        string val = string.Empty;
                        // Cancellation is tested once per row, before the next Read. A row already
                        // begun is always finished.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is rebuilt for every row, so a failed read hides the
                            // column only on that row.
                            List<string> failedFieldList = new List<string>();

                            #region Check string fields
                            foreach (string fieldName in stringFieldList)
                            {
                                try
                                {
                                    // The string is not used again. The read is made only so that
                                    // a conversion failure surfaces here.
                                    val = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOpEx)
                                {
                                    if (invalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Cannot read value from 'dmtran." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Cannot read value from 'dmtran." + fieldName + "'. Reason: " + invalidOpEx.Message + ".", "id", "Id", firstRecord);
                                    // Only this catch marks the column as failed. The variant
                                    // checks then skip that column on this row instead of reading
                                    // it again.
                                    failedFieldList.Add(fieldName);
                                    firstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged without marking the column, so
                                    // the variant checks still read it on this row.
                                    HealthCheckerFeedback.LogTableError(tableName, dataReader, "Cannot read value from 'dmtran." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRecord);
                                    firstRecord = false;
                                }

                                // This counts column reads, not rows. With only "id" in the list
                                // that is one read per row, and a batch message follows every
                                // 100000 reads.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCount = 0;
                                }
                            }
                            #endregion

                            #region Check date fields
                            foreach (KeyValuePair<int, string> dateFieldDetails in dateFieldList)
                            {
                                // Null dates are ignored. Only years before 1899 are examined
                                // further.
                                if (!dataReader.IsDBNull(dateFieldDetails.Key) && dataReader.GetDateTime(dateFieldDetails.Key).Year < 1899)
                                {
                                    DateTime dateVal = dataReader.GetDateTime(dateFieldDetails.Key);

                                    // 1753 is the lowest year the SQL Server datetime type holds.
                                    // Earlier years are errors, and 1753 to 1898 only warnings.
                                    // These calls always pass true as the last argument and leave
                                    // firstRecord unchanged.
                                    if (dateVal.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Invalid date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + dateFieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Suspect date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + dateFieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region Check Variant< fields
                            // A row whose state reads "2" has its empty-field findings logged as
                            // warnings. Without a state column, no row is treated this way.
                            bool rowIsWriteOffPost = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> df in variantFieldList)
                            {
                                if (!failedFieldList.Contains(df.Value))
                                {
                                    switch (df.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DenyNullValuesInVariantFields))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check.
                                                if (dataReader.IsDBNull(df.Key) || (dataReader.GetInt32Safe(df.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (rowIsWriteOffPost)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'dmtran.id' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'dmtran.id' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DenyNullValuesInVariantFields))
                                            {
                                                // VariantBlankDate counts as empty, just like NULL.
                                                if (dataReader.IsDBNull(df.Key) || dataReader.GetDateTime(df.Key) == VariantBlankDate)
                                                {
                                                    if (rowIsWriteOffPost)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'dmtran.datecreated' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'dmtran.datecreated' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DenyNullValuesInVariantFields))
                                            {
                                                if (dataReader.IsDBNull(df.Key) || dataReader.GetDateTime(df.Key) == VariantBlankDate)
                                                {
                                                    if (rowIsWriteOffPost)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'dmtran.datemodified' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'dmtran.datemodified' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DenyNullValuesInVariantFields))
                                            {
                                                // A state of 0 counts as empty, as does NULL.
                                                if (dataReader.IsDBNull(df.Key) || dataReader.GetInt16Safe(df.Key) == 0)
                                                {
                                                    if (rowIsWriteOffPost)
                                                        HealthCheckerFeedback.LogTableWarning(tableName, dataReader, "Field 'dmtran.state' value is empty but should have a value", "id", "Id", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tableName, dataReader, "Field 'dmtran.state' value is empty but should have a value", "id", "Id", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }

                        // The reader is closed before the duplicate query opens a reader of its
                        // own.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtran,Summary,Invalid values");

                    #endregion
                }


                if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicateValuesInSingleFields))
                {
                    #region Check for duplicates

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtran,Summary,Duplicates");

                    // Duplicates are not looked for after a cancel, in a pre-migration check, or
                    // when there is no "id" column. The start and end times are logged in every
                    // case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY puts all NULL ids into one group, so several NULL ids show as a
                        // single duplicate value.
                        SqlDataReader dataReader2 = Database.GetDataReader("SELECT [id], count(*) FROM [dmtran] GROUP BY [id] HAVING count(*) > 1", tableName, string.Empty);
                        if (dataReader2 != null)
                        {
                            int recordCount2 = 0;
                            while (dataReader2.Read())
                            {
                                // The last argument is true for the first row, and again after
                                // each reset every 100000 rows.
                                HealthCheckerFeedback.LogTableError(tableName, dataReader2, "Duplicate values '" + dataReader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount2 == 0);

                                recordCount2++;
                                if (recordCount2 == 100000)
                                    recordCount2 = 0;
                            }

                            dataReader2.Close();
                            dataReader2 = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtran,Summary,Duplicates");

                    #endregion
                }
            }

            // The phase is closed whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
