using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Microsoft.Win32;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for SQL Server company specific database
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region dmcallxs : HDC Accessories

        /// <summary>
        /// Validate tables
        /// </summary>
        private void ValidateTable_dmcallxs()
        {
            // When the table does not exist, only the phase start and end are logged and no checks
            // run.
            HealthCheckerFeedback.LogPhaseStart("Table dmcallxs", "dmcallxs", "HDC Accessories");

            if (this.Database.DoesTableExist("dmcallxs"))
            {
                #region Get list of field names

                string[] fields = this.Database.GetAllFieldNames("dmcallxs", "");

                #endregion
                #region Text fields

                List<string> textFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ArrayBounds) && fields.Contains("id")) textFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ArrayBounds) && fields.Contains("callxsid")) textFields.Add("callxsid");
                if (DoCheckRule(HealthCheckerRuleTypes.ArrayBounds) && fields.Contains("helpid")) textFields.Add("helpid");

                #endregion
                #region Date fields

                List<KeyValuePair<int, string>> dateColumns = new List<KeyValuePair<int, string>>();
                // Ordinals come from the field-name array, so its order must match the column
                // order that SELECT * returns.
                if (DoCheckRule(HealthCheckerRuleTypes.YearTooOld) && fields.Contains("datecreated")) dateColumns.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.YearTooOld) && fields.Contains("datemodified")) dateColumns.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));

                #endregion
                #region Fields that must not be empty

                List<KeyValuePair<int, string>> notEmpty = new List<KeyValuePair<int, string>>();
                // The not-empty list does not depend on any rule, so the scan below runs whenever
                // these columns exist. Each case then checks FieldCannotBeEmpty on every row.
                if (fields.Contains("id")) notEmpty.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) notEmpty.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) notEmpty.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) notEmpty.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));

                #endregion
                #region Check values

                // The table is read only when at least one check has a column to work on.
                if (textFields.Count > 0 || dateColumns.Count > 0 || notEmpty.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcallxs,Summary,Invalid values");

                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmcallxs]", "dmcallxs", "");

                    if (reader != null)
                    {
                        int batchCount = 0;
                        // Cleared after the first logged value or emptiness problem and passed on
                        // to each log call. The date checks always pass true instead.
                        bool firstError = true;
                        int batchNo = 0;
                        string expression = string.Empty;

                        // Cancellation is checked before each row. The reader is still closed
                        // below when the loop stops early.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            List<string> readError = new List<string>();

                            foreach (string name in textFields)
                            {
                                try
                                {
                                    // Reading the value as text is what surfaces values the
                                    // provider cannot convert.
                                    expression = reader[name].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // A decimal overflow is recognised only by this message
                                    // prefix. Any other InvalidOperationException is reported with
                                    // its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Cannot read value from 'dmcallxs." + name + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Cannot read value from 'dmcallxs." + name + "'. Reason: " + ex.Message +".", "id", "Id", firstError);

                                    // Recorded so that the not-empty check below skips this field
                                    // for this row. Only this exception type records it.
                                    readError.Add(name);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Cannot read value from 'dmcallxs." + name + "'. Reason: " + ex.Message +".", "id", "Id", firstError); 
                                    firstError = false;
                                }
                                // This counts field reads, not rows. With three text fields a
                                // batch message appears about every 33,334 rows (100,000 / 3).
                                // With no text fields it never appears.
                                batchCount++;
                                if (batchCount == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNo));
                                    batchCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> item in dateColumns)
                            {
                                if (!reader.IsDBNull(item.Key))
                                {
                                    // Dates before 1753, the SQL Server datetime minimum, are
                                    // errors. Years 1753 to 1898 only get a warning, and 1899
                                    // onwards passes.
                                    if (reader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime date = reader.GetDateTime(item.Key);

                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The && stops "state" being read when the column is absent. A state
                            // of "2" turns every emptiness finding on the row into a warning
                            // instead of an error.
                            bool allowBlank = (fields.Contains("state")) && (reader["state"].ToString() == "2");

                            foreach (KeyValuePair<int, string> item in notEmpty)
                            {
                                // Skip this item if already got an error on reading this field
                                if (readError.Contains(item.Value))
                                    continue;

                                switch (item.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                                        {
                                            // NULL always counts as empty. Zero counts as empty
                                            // only outside a pre-migration check.
                                            if (reader.IsDBNull(item.Key) || (reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (allowBlank)
                                                    HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, "Field 'dmcallxs.id' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Field 'dmcallxs.id' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                                        {
                                            // A date equal to VariantBlankDate is treated the same
                                            // as NULL.
                                            if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (allowBlank)
                                                    HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, "Field 'dmcallxs.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Field 'dmcallxs.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                                        {
                                            if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (allowBlank)
                                                    HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, "Field 'dmcallxs.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Field 'dmcallxs.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                                        {
                                            // A state of 0 is empty. Such a row cannot also have
                                            // state "2", so this is always logged as an error.
                                            if (reader.IsDBNull(item.Key) || reader.GetInt16Safe(item.Key) == 0)
                                            {
                                                if (allowBlank)
                                                    HealthCheckerFeedback.LogTableWarning("dmcallxs", reader, "Field 'dmcallxs.state' value is empty but should have a value", "id", "Id", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Field 'dmcallxs.state' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcallxs,Summary,Invalid values");
                }
                #endregion
                #region Check duplicates

                // Start and end times are logged even when cancellation or a pre-migration check
                // skips the duplicate query.
                if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicateKeys)) 
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcallxs,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicates are not checked in a pre-migration check or when the table
                        // has no id column.
                        if (!IsPreMigrationHealthCheck && fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each row returned is one id value that occurs more than once, not
                            // one per duplicate record.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmcallxs] GROUP BY [id] HAVING count(*) > 1", "dmcallxs", "");

                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // The flag is true for the first duplicate and again after
                                    // each 100,000, because count wraps back to 0.
                                    HealthCheckerFeedback.LogTableError("dmcallxs", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                    count++;
                                    if (count == 100000)
                                        count = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcallxs,Summary,Duplicates");
                }

                #endregion
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
