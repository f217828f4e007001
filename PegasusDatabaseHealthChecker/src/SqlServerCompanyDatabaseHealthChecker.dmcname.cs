/*
 * Checks the dmcname table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. When the table exists, the validation method first works out which checks
 * apply, from the enabled rule types and the columns actually present. It then reads every row
 * once to test that the id value can be read, that dates are not implausibly old and that required
 * columns are not empty. A second query groups rows by id to report duplicates. Phase start and
 * end messages bracket the whole run, and timing markers bracket each of the two passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// The underlying DHC logic for checking SQL SE Company databases
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidationRoutines

        /// <summary>
        /// Runs every dmcname check in one call; if the table is missing, only the phase start and
        /// end are logged. The bFirstError flag is shared by the read and empty-value checks across
        /// all rows, so it is true only for the first such finding in the table.
        /// </summary>
        private void ValidateTable_dmcname()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcname", "dmcname", "Stock ");

            if (Database.DoesTableExist("dmcname"))
            {
                // Column names in the order the table returns them. Their positions are later used
                // as ordinals into the SELECT * reader, so the two orders must match.
                string[] fields = Database.GetAllFieldNames("dmcname");

                // Columns whose raw value is read only to test that it can be read; this is just
                // id, and only when the invalid-value rule is on.
                List<string> incompletableFields = new List<string>();
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_InvalidValue))
                    if (fields.Contains("id")) incompletableFields.Add("id");

                // Pairs of column ordinal and name for the old-date test; each date column is
                // added only when the unlikely-date rule is enabled and the column exists.
                List<KeyValuePair<int, string>> validDates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_UnlikelyDate))
                    if (fields.Contains("datecreated")) validDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_UnlikelyDate))
                    if (fields.Contains("datemodified")) validDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));

                // Unlike the lists above, this one ignores the rule settings, because the
                // empty-value rule is checked per column inside the row loop. As a result the full
                // row scan below runs whenever any of these four columns exists, even if no rule
                // would report anything.
                List<KeyValuePair<int, string>> emptyValues = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))
                    emptyValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated"))
                    emptyValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified"))
                    emptyValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state"))
                    emptyValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));

                // The row scan is skipped only when all three lists are empty.
                if (incompletableFields.Count > 0 || validDates.Count > 0 || emptyValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcname,Summary,Invalid values");

                    // Reads the whole table in one pass; if the reader is null the scan is
                    // skipped, but the end time is still logged.
                    SqlDataReader rsStock = Database.GetDataReader("SELECT * FROM [dmcname]", "dmcname");
                    if (rsStock != null)
                    {
                        int iCounter = 0;
                        bool bFirstError = true;
                        int iBatch = 0;
                        string read = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // partway through the table and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rsStock.Read())
                        {
                            List<string> fieldsOnError = new List<string>();
                            var enumerator = incompletableFields.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                try
                                {
                                    // Converting to string forces the provider to produce the
                                    // value, which is where an out-of-range decimal throws.
                                    read = rsStock[enumerator.Current].ToString();
                                }
                                catch (InvalidOperationException exOp)
                                {
                                    // See https://stackoverflow.com/questions/11183771/a-specified-decimal-cast-is-invalid
                                    if (exOp.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Cannot read value from 'dmcname." + enumerator.Current + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Cannot read value from 'dmcname." + enumerator.Current + "'. Reason: " + exOp.Message + ".", "id", "Id", bFirstError);

                                    // Only this failure marks the column, so the empty-value check
                                    // below skips it for this row. Other exceptions are logged,
                                    // but the column is still checked.
                                    fieldsOnError.Add(enumerator.Current); bFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Cannot read value from 'dmcname." + enumerator.Current + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstError);
                                    bFirstError = false;
                                }

                                // The counter advances once per field read, not once per row, and
                                // only for columns in incompletableFields. With just id checked, a
                                // batch message appears every 100000 rows.
                                iCounter++;
                            
                                if (iCounter == 100000)
                                {
                                    iBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iBatch));
                                    iCounter = 0;
                                }
                            }

                            // Uses ordinals taken from fields; GetDateTime assumes these columns
                            // hold date values.
                            var enumerator2 = validDates.GetEnumerator();
                            while (enumerator2.MoveNext())
                            {
                                // Only years before 1899 are examined; null values are skipped.
                                if (!rsStock.IsDBNull(enumerator2.Current.Key) && rsStock.GetDateTime(enumerator2.Current.Key).Year < 1899)
                                {
                                    DateTime dtDate = rsStock.GetDateTime(enumerator2.Current.Key);
                                    // Example: a year of 1700 is reported as an error, 1850 as a
                                    // warning, and 1950 is not reported. Date findings always pass
                                    // true and leave bFirstError unchanged.
                                    if (dtDate.Year < 1753 ) // this is the SQL Epoch
                                        HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Invalid date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + enumerator2.Current.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcname", rsStock, "Suspect date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + enumerator2.Current.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Rows whose state reads as 2 have their empty-value findings
                            // downgraded from errors to warnings. If there is no state column, no
                            // row counts as imported.
                            bool isImported = fields.Contains("state") && rsStock["state"].ToString() == "2"; // Imported

                            var enumerator3 = emptyValues.GetEnumerator();
                            while (enumerator3.MoveNext())
                            {
                                // Skips a column whose value could not be read earlier in this
                                // same row.
                                if (fieldsOnError.Contains(enumerator3.Current.Value)) continue;

                                switch (enumerator3.Current.Value)
                                {
                                    case "id":
                                        // Because && binds tighter than ||, a null id is reported
                                        // in every mode, while an id of 0 is reported only when
                                        // this is not a pre-migration check.
                                        if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_EmptyValue))
                                            if (rsStock.IsDBNull(enumerator3.Current.Key) || rsStock.GetInt32Safe(enumerator3.Current.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (isImported) HealthCheckerFeedback.LogTableWarning("dmcname", rsStock, "Field 'dmcname.id' value is empty but should have a value", "id", "Id", bFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Field 'dmcname.id' value is empty but should have a value", "id", "Id", bFirstError);
                                                bFirstError = false;
                                            }
                                        break;
                                    case "datecreated":
                                        // Here empty means null or equal to VariantBlankDate; the
                                        // same test applies to datemodified below.
                                        if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_EmptyValue))
                                            if (rsStock.IsDBNull(enumerator3.Current.Key) || rsStock.GetDateTime(enumerator3.Current.Key) == this.VariantBlankDate)
                                            {
                                                if (isImported) HealthCheckerFeedback.LogTableWarning("dmcname", rsStock, "Field 'dmcname.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Field 'dmcname.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                                                bFirstError = false;
                                            }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_EmptyValue))
                                            if (rsStock.IsDBNull(enumerator3.Current.Key) || rsStock.GetDateTime(enumerator3.Current.Key) == this.VariantBlankDate)
                                            {
                                                if (isImported) HealthCheckerFeedback.LogTableWarning("dmcname", rsStock, "Field 'dmcname.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Field 'dmcname.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                                                bFirstError = false;
                                            }
                                        break;
                                    case "state":
                                        // Here empty means null or a value of 0 read with
                                        // GetInt16Safe.
                                        if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_EmptyValue))
                                            if (rsStock.IsDBNull(enumerator3.Current.Key) || rsStock.GetInt16Safe(enumerator3.Current.Key) == 0)
                                            {
                                                if (isImported) HealthCheckerFeedback.LogTableWarning("dmcname", rsStock, "Field 'dmcname.state' value is empty but should have a value", "id", "Id", bFirstError);
                                                else HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Field 'dmcname.state' value is empty but should have a value", "id", "Id", bFirstError);
                                                bFirstError = false;
                                            }
                                        break;
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens its own reader.
                        rsStock.Close();
                        rsStock = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcname,Summary,Invalid values");
                }

                if (DoCheckRule(Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.HC_RuleType_Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcname,Summary,Duplicates");

                    // Duplicates are not checked in a pre-migration run, after cancellation, or
                    // when there is no id column; the timing markers are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so one
                        // error is logged per duplicated id, not per duplicate row.
                        SqlDataReader rsStock = Database.GetDataReader("SELECT [id], count(*) FROM [dmcname] GROUP BY [id] HAVING count(*) > 1", "dmcname");
                        if (rsStock != null)
                        {
                            int iCounter = 0;
                            while (rsStock.Read())
                            {
                                // Passes true only for the first result. Because iCounter wraps to
                                // 0 at 100000, the 100001st duplicate id is passed true again.
                                HealthCheckerFeedback.LogTableError("dmcname", rsStock, "Duplicate values '" + rsStock.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iCounter == 0));

                                iCounter++;
                                if (iCounter == 100000) iCounter = 0;
                            }
                            rsStock.Close();
                            rsStock = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcname,Summary,Duplicates");
                }
            }

            // Logged whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
