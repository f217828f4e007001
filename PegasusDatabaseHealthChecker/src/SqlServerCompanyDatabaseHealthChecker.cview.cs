using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Methods

        /// <summary>
        /// Checks the cview table in three passes: mandatory fields that cannot be read, dates that
        /// are too old, and blank required fields; then duplicate id and cv_code values. If the
        /// table does not exist, only the phase start and end are logged.
        /// </summary>
        void ValidateTable_cview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cview", "cview", "Stock View");

            if (Database.DoesTableExist("cview") == true)
            {
                string[] FieldList = Database.GetAllFieldNames("cview");

                #region Look for blank values

                List<string> MandatoryFieldList = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) == true)
                {
                    if (FieldList.Contains("id") == true) MandatoryFieldList.Add("id");
                }

                List<KeyValuePair<int, string>> DateFieldList = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.Date) == true)
                {
                    if (FieldList.Contains("datecreated") == true) 
                    {
                        DateFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datecreated"), "datecreated"));
                    }
                    if (FieldList.Contains("datemodified") == true) 
                    {
                        DateFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datemodified"), "datemodified"));
                    }
                }

                List<KeyValuePair<int, string>> BlankFieldList = new List<KeyValuePair<int, string>>();

                if (FieldList.Contains("id") == true) BlankFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("id"), "id"));
                if (FieldList.Contains("datecreated") == true) BlankFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (FieldList.Contains("datemodified") == true) BlankFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (FieldList.Contains("state") == true) BlankFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("state"), "state"));
                if (FieldList.Contains("cv_code") == true) BlankFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("cv_code"), "cv_code"));
                if (FieldList.Contains("cv_name") == true) BlankFieldList.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("cv_name"), "cv_name"));

                if (MandatoryFieldList.Count > 0 || DateFieldList.Count > 0 || BlankFieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cview,Summary,Invalid values");

                    SqlDataReader DataRecordReader = Database.GetDataReader("SELECT * FROM [cview]", "cview");

                    if (DataRecordReader != null)
                    {
                        int RecordsRead = 0;

						bool IsTopOfDataset = true;
						
						int BatchNumber = 0;

                        String TempValue = String.Empty;

                        // Cancellation is checked only between records, so a cancel takes effect
                        // after the current record finishes. A cancelled run still closes the
                        // reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataRecordReader.Read())
                        {
                            //Keep track of fields we have previously logged errors for, because reading them will also trigger conversion errors
                            List<string> ProcessedFields = new List<string>();

                            foreach (string Field in MandatoryFieldList)
                            {
                                try
                                {
                                    // The value is read only so that any conversion failure is
                                    // thrown. A value too large for its decimal column throws
                                    // InvalidOperationException with the provider message tested
                                    // below.
                                    TempValue = DataRecordReader[Field].ToString();
                                }
                                catch (InvalidOperationException eio)
                                {
                                    if (eio.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Cannot read value from 'cview." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsTopOfDataset);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Cannot read value from 'cview." + Field + "'. Reason: " + eio.Message + ".", "id", "Id", IsTopOfDataset);
                                    }

                                    // Only the InvalidOperationException path records the field
                                    // here, so the blank checks skip it. Reading it again would
                                    // throw the same conversion error.
                                    ProcessedFields.Add(Field);
                                    IsTopOfDataset = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Cannot read value from 'cview." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", IsTopOfDataset);
                                    IsTopOfDataset = false;
                                }

                                // This counter goes up once per mandatory field read, not once per
                                // record. With only "id" mandatory it matches the record count. It
                                // is never incremented when the mandatory rule is off, so no batch
                                // messages appear then.
                                RecordsRead++;
                                // A progress message is logged every 100000 reads, and the counter
                                // is reset so it never grows past that.
                                if (RecordsRead == 100000)
								{
									BatchNumber++;
									HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values batch " + BatchNumber.ToString());
									RecordsRead = 0;
								}
                            }

                            foreach (KeyValuePair<int, string> ColumnDetails in DateFieldList)
                            {
                                // The Year < 1899 test runs only for non-null values, because
                                // GetDateTime throws on DBNull. Any year from 1899 onward is left
                                // unreported.
                                if (!DataRecordReader.IsDBNull(ColumnDetails.Key)
                                    && DataRecordReader.GetDateTime(ColumnDetails.Key).Year < 1899)
                                {
                                    DateTime TempDate = DataRecordReader.GetDateTime(ColumnDetails.Key);

                                    // 1753 is the lowest year SQL Server's datetime type can hold.
                                    // Earlier years are errors; 1753 to 1898 are only warnings.
                                    // For example, 1800 gives a warning and 1700 gives an error.
                                    if (TempDate.Year < 1753)
                                    {
                                        // Date messages always pass true for the top-of-dataset
                                        // flag and never clear IsTopOfDataset, unlike the other
                                        // messages in this loop.
                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Invalid date '" + TempDate.ToString("dd/MM/yyyy") + "' in field '" + ColumnDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Suspect date '" + TempDate.ToString("dd/MM/yyyy") + "' in field '" + ColumnDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #region Additional rules

                            // Records with state "2" still get checked, but their empty-field
                            // findings are logged as warnings instead of errors. If the table has
                            // no state column, every record is treated as non-blank.
                            bool IsBlankRecord = FieldList.Contains("state") && DataRecordReader["state"].ToString() == "2";  //Blank versions will have this state

                            foreach (KeyValuePair<int, string> ColumnDetails in BlankFieldList)
                            {
                                // Fields that already failed to read are skipped, so one bad value
                                // is not reported twice and the read is not retried.
                                if (ProcessedFields.Contains(ColumnDetails.Value) == false)
                                {
                                    switch (ColumnDetails.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blanks) == true)
                                            {
                                                // A zero id counts as empty only in a normal health
                                                // check. Before migration only a NULL id is
                                                // reported.
                                                if (DataRecordReader.IsDBNull(ColumnDetails.Key)
                                                    || (DataRecordReader.GetInt32Safe(ColumnDetails.Key) == 0 && //This can be empty on a blank record
                                                    this.IsPreMigrationHealthCheck == false))
                                                {
                                                    if (IsBlankRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Field 'cview.id' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Field 'cview.id' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    IsTopOfDataset = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blanks) == true)
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as NULL.
                                                if ((DataRecordReader.IsDBNull(ColumnDetails.Key) || DataRecordReader.GetDateTime(ColumnDetails.Key) == VariantBlankDate))
                                                {
                                                    if (IsBlankRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Field 'cview.datecreated' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Field 'cview.datecreated' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    IsTopOfDataset = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blanks) == true)
                                            {
                                                if ((DataRecordReader.IsDBNull(ColumnDetails.Key) || DataRecordReader.GetDateTime(ColumnDetails.Key) == VariantBlankDate))
                                                {
                                                    if (IsBlankRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Field 'cview.datemodified' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Field 'cview.datemodified' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    IsTopOfDataset = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blanks) == true)
                                            {
                                                // A state of 0 counts as empty, as well as NULL.
                                                if ((DataRecordReader.IsDBNull(ColumnDetails.Key) || DataRecordReader.GetInt16Safe(ColumnDetails.Key) == 0))
                                                {
                                                    if (IsBlankRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Field 'cview.state' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Field 'cview.state' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    IsTopOfDataset = false;
                                                }
                                            }
                                            break;

                                        case "cv_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blanks) == true)
                                            {
                                                // Only an exactly empty string counts as blank; the
                                                // comparison itself does not trim whitespace.
                                                if ((DataRecordReader.IsDBNull(ColumnDetails.Key) || DataRecordReader.GetStringSafe(ColumnDetails.Key) == ""))
                                                {
                                                    if (IsBlankRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Field 'cview.cv_code' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Field 'cview.cv_code' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    IsTopOfDataset = false;
                                                }
                                            }
                                            break;
                                        case "cv_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blanks) == true)
                                            {
                                                if ((DataRecordReader.IsDBNull(ColumnDetails.Key) || DataRecordReader.GetStringSafe(ColumnDetails.Key) == ""))
                                                {
                                                    if (IsBlankRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cview", DataRecordReader, "Field 'cview.cv_name' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Field 'cview.cv_name' value is empty but should have a value", "id", "Id", IsTopOfDataset);
                                                    }
                                                    IsTopOfDataset = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion

                        }
                        // The reader is closed before the duplicate queries open readers of their
                        // own on the same database.
                        DataRecordReader.Close();
                        DataRecordReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cview,Summary,Invalid values");
                }
                #endregion

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cview,Summary,Duplicates");

                    #region Look for duplicate values

                    // The duplicate id check is skipped in a pre-migration health check, matching
                    // the rule that zero ids are only reported in a normal check.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && this.IsPreMigrationHealthCheck == false && FieldList.Contains("id") == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id that occurs more than once, so each duplicated
                        // value is logged once however many copies there are.
                        SqlDataReader DataRecordReader = Database.GetDataReader("SELECT [id], count(*) FROM [cview] GROUP BY [id] HAVING count(*) > 1", "cview");

                        if (DataRecordReader != null)
                        {
                            int RecordsRead = 0;

                            while (DataRecordReader.Read())
                            {
                                // The top-of-dataset flag is true only for the first row. It
                                // becomes true again after the counter wraps at 100000.
                                HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Duplicate values '" + DataRecordReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (RecordsRead == 0));
                                RecordsRead++;
                                if (RecordsRead == 100000) RecordsRead = 0;
                            }
                            DataRecordReader.Close();
                            DataRecordReader = null;
                        }
                    }

                    #endregion

                    #region Look for duplicate values

                    // The cv_code duplicate check also runs before migration. It depends only on
                    // the column being present and the run not being cancelled.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && FieldList.Contains("cv_code") == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY puts all NULL cv_code values into one group, so several NULLs
                        // are reported as a single duplicate value.
                        SqlDataReader DataRecordReader = Database.GetDataReader("SELECT [cv_code], count(*) FROM [cview] GROUP BY [cv_code] HAVING count(*) > 1", "cview");

                        if (DataRecordReader != null)
                        {
                            int RecordsRead = 0;

                            while (DataRecordReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("cview", DataRecordReader, "Duplicate values '" + DataRecordReader.GetExpression("cv_code") + "' found in 'cv_code'. This should be unique.", "cv_code", "View Code", (RecordsRead == 0));
                                RecordsRead++;
                                if (RecordsRead == 100000) RecordsRead = 0;
                            }
                            DataRecordReader.Close();
                            DataRecordReader = null;
                        }
                    }

                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
