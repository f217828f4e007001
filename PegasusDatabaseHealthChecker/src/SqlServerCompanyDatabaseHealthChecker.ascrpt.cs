using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        #region Table ascrpt v2 and v3

        /// <summary>
        /// Checks ascrpt for unreadable ids, out-of-range dates, blank key fields and duplicate
        /// ids. Each check is switched by its rule type.
        /// </summary>
        private void ValidateTable_ascrpt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ascrpt", "ascrpt", "ECB Scripts");

            if (Database.DoesTableExist("ascrpt"))
            {
                // Indexes taken from this list are used as column ordinals on the "SELECT *"
                // reader below, so it must list the columns in the same order the reader returns
                // them.
                string[] fieldnames = Database.GetAllFieldNames("ascrpt", "");

                List<string> guidFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyGUID))
                    if (fieldnames.Contains("id")) guidFields.Add("id");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
                    if (fieldnames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
                    if (fieldnames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));

                List<KeyValuePair<int, string>> blankFields = new List<KeyValuePair<int, string>>();
                if (fieldnames.Contains("id")) blankFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id"), "id"));
                if (fieldnames.Contains("datecreated")) blankFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldnames.Contains("datemodified")) blankFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldnames.Contains("state")) blankFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state"), "state"));

                // blankFields does not depend on any rule, so the table is read whenever any of
                // these columns exist. This happens even when the BlankRow rule is off.
                if ((guidFields.Count > 0 || dateFields.Count > 0) || blankFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ascrpt,Summary,Invalid values");

                    SqlDataReader table = Database.GetDataReader("SELECT * FROM [ascrpt]", "ascrpt", "");
                    if (table != null)
                    {
                        int count = 0;
                        // Becomes false after the first id or blank-field problem is logged. The
                        // date checks pass true regardless.
                        bool firsttime = true;
                        int batch = 0;
                        string fieldvalue = string.Empty;
                        
                        // Stops between rows if the process is cancelled. The reader is still
                        // closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && table.Read())
                        {
                            // Collects the fields in this row whose read failed with
                            // InvalidOperationException, so the blank-field checks skip them for
                            // this row. A field that fails with any other exception is still
                            // checked.
                            List<string> badguids = new List<string>();
                            
                            foreach (string guidfield in guidFields)
                            {
                                try
                                {
                                    fieldvalue = table[guidfield].ToString();
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // Matched by message prefix to give a clearer reason when the
                                    // stored number is too large to read.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ascrpt", table, "Cannot read value from 'ascrpt." + guidfield + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firsttime);
                                    else
                                        HealthCheckerFeedback.LogTableError("ascrpt", table, "Cannot read value from 'ascrpt." + guidfield + "'. Reason: " + e.Message + ".", "id", "Id", firsttime);
                                    badguids.Add(guidfield);
                                    firsttime = false;
                                }
                                catch (Exception e)
                                {
                                    {
                                        HealthCheckerFeedback.LogTableError("ascrpt", table, "Cannot read value from 'ascrpt." + guidfield + "'. Reason: " + e.Message + ".", "id", "Id", firsttime);
                                        firsttime = false;
                                    }
                                }

                                // The count goes up once per GUID field read. With only "id"
                                // listed, that is once per row, so a batch message appears every
                                // 100,000 rows. When the EmptyGUID rule is off, nothing is
                                // counted.
                                count++;
                                if (count == 100000)
                                {
                                    batch += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    count = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                if (!(table.IsDBNull(field.Key))) 
                                {
                                    // Years 1753 to 1898 give a warning and years before 1753 give
                                    // an error. For example, 1800 gives a warning and 1700 an
                                    // error. 1753 is the lowest year the SQL Server datetime type
                                    // accepts.
                                    if (table.GetDateTime(field.Key).Year < 1899) 
                                    {
                                        DateTime fieldvalue2 = table.GetDateTime(field.Key);
                                        if (fieldvalue2.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ascrpt", table, "Invalid date '" + fieldvalue2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("ascrpt", table, "Suspect date '" + fieldvalue2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            
                            // A row whose state reads as "2" counts as deleted. Its blank fields
                            // are logged as warnings instead of errors.
                            bool deletedstate = (fieldnames.Contains("state") && (table["state"].ToString() == "2"));
                            
                            foreach (KeyValuePair<int, string> field in blankFields)
                            {
                                if (!badguids.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // A null id is always blank. A zero id counts as blank
                                            // only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRow))
                                                if (table.IsDBNull(field.Key) || (table.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (deletedstate) HealthCheckerFeedback.LogTableWarning("ascrpt", table, "Field 'ascrpt.id' value is empty but should have a value", "id", "Id", firsttime);
                                                    else HealthCheckerFeedback.LogTableError("ascrpt", table, "Field 'ascrpt.id' value is empty but should have a value", "id", "Id", firsttime);
                                                    firsttime = false;
                                                }
                                            break;

                                        case "datecreated":
                                            // A null date, or one equal to VariantBlankDate,
                                            // counts as blank.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRow))
                                                if (table.IsDBNull(field.Key) || (table.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (deletedstate) HealthCheckerFeedback.LogTableWarning("ascrpt", table, "Field 'ascrpt.datecreated' value is empty but should have a value", "id", "Id", firsttime);
                                                    else HealthCheckerFeedback.LogTableError("ascrpt", table, "Field 'ascrpt.datecreated' value is empty but should have a value", "id", "Id", firsttime);
                                                    firsttime = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRow))
                                                if (table.IsDBNull(field.Key) || (table.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (deletedstate) HealthCheckerFeedback.LogTableWarning("ascrpt", table, "Field 'ascrpt.datemodified' value is empty but should have a value", "id", "Id", firsttime);
                                                    else HealthCheckerFeedback.LogTableError("ascrpt", table, "Field 'ascrpt.datemodified' value is empty but should have a value", "id", "Id", firsttime);
                                                    firsttime = false;
                                                }
                                            break;

                                        case "state":
                                            // A null or zero state counts as blank.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankRow))
                                                if (table.IsDBNull(field.Key) || (table.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (deletedstate) HealthCheckerFeedback.LogTableWarning("ascrpt", table, "Field 'ascrpt.state' value is empty but should have a value", "id", "Id", firsttime);
                                                    else HealthCheckerFeedback.LogTableError("ascrpt", table, "Field 'ascrpt.state' value is empty but should have a value", "id", "Id", firsttime);
                                                    firsttime = false;
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        // The first reader is closed before the duplicates query opens another
                        // one.
                        table.Close();
                        table = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ascrpt,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ascrpt,Summary,Duplicates");
                
                    // Duplicates are not checked on a pre-migration check, after cancellation, or
                    // without an id column. The start and end times are still logged around the
                    // skipped check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && (fieldnames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that appears more than once, not one row
                        // per copy.
                        SqlDataReader table = Database.GetDataReader("SELECT [id], count(*) FROM [ascrpt] GROUP BY [id] HAVING count(*) > 1", "ascrpt", "");
                        if (table != null)
                        {
                            int count = 0;
                            while (table.Read())
                            {
                                // count == 0 passes true for the first duplicate. Because of the
                                // reset below, it also passes true for the 100,001st, 200,001st
                                // and so on.
                                HealthCheckerFeedback.LogTableError("ascrpt", table, "Duplicate values '" + table.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }
                            table.Close();
                            table = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ascrpt,Summary,Duplicates");
                }
            }
            // Runs even when the table does not exist, so every LogPhaseStart is matched by a
            // LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion Table ascrpt v2 and v3
    }
}
