/*
 * Validates the wcvrlett table of a company SQL Server database and reports what it finds through
 * HealthCheckerFeedback, as one part of the partial health checker class. ValidateTable_wcvrlett
 * first reads the table's column names and builds three lists: columns to probe for unreadable
 * values, date columns, and required columns. It then streams every row once to check them. After
 * that it runs a GROUP BY query for repeated id values and a LEFT OUTER JOIN query for rows whose
 * wcl_ref has no matching wname.wn_ref. Stages are switched on by DoCheckRule rules, by the shared
 * cancellation flag on HealthCheckerFeedback.Result and by IsPreMigrationHealthCheck, and most
 * bracket their work with LogStartTime and LogEndTime.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the wcvrlett checks in a fixed order: row scan, then duplicates, then orphans.
        /// Nothing is returned and findings go only to HealthCheckerFeedback. The LogPhaseStart
        /// call below is matched by the LogPhaseEnd call at the end of the method.
        /// </summary>
        private void ValidateTable_wcvrlett()
        {

            HealthCheckerFeedback.LogPhaseStart("Table wcvrlett", "wcvrlett", "Cover Letter Content");

            // When the table is absent, no checks run and only the phase start and end are logged.
            if (Database.DoesTableExist("wcvrlett"))
            {
                // Get the full list of fields
				String[] fields = Database.GetAllFieldNames("wcvrlett", "");

                #region *** Check for zero length key fields
                // Holds columns whose values are read once per row purely to see whether the read
                // throws. Only id can be added, and only when the ZeroLengthKeyFields rule is
                // enabled and the column exists.
                List<String> keyFieldsThatAreZeroLength = new List<string>();

				// Key Field: id
				if ((DoCheckRule(HealthCheckerRuleTypes.ZeroLengthKeyFields)) && (fields.Contains("id")))
					{ keyFieldsThatAreZeroLength.Add("id"); }
                #endregion

                #region *** Criteria for checking for zero dates in the fields
                // Each entry pairs a column ordinal with its name. The ordinal is the column's
                // position in fields and is later passed to reader.IsDBNull and GetDateTime on a
                // SELECT * reader, so it relies on GetAllFieldNames returning columns in the
                // table's own column order.
                List<KeyValuePair<Int32, String>> datesThatAreZeroDate = new List<KeyValuePair<Int32, String>>();
                if ((DoCheckRule(HealthCheckerRuleTypes.ZeroDates)) && (fields.Contains("datecreated")))
                    { datesThatAreZeroDate.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datecreated"), "datecreated")); }
                if ((DoCheckRule(HealthCheckerRuleTypes.ZeroDates)) && (fields.Contains("datemodified")))
                    { datesThatAreZeroDate.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datemodified"), "datemodified")); }
                if ((DoCheckRule(HealthCheckerRuleTypes.ZeroDates)) && (fields.Contains("wcl_lstusd")))
                    { datesThatAreZeroDate.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("wcl_lstusd"), "wcl_lstusd")); }
                if ((DoCheckRule(HealthCheckerRuleTypes.ZeroDates)) && (fields.Contains("sq_crdate")))
                    { datesThatAreZeroDate.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("sq_crdate"), "sq_crdate")); }
                if ((DoCheckRule(HealthCheckerRuleTypes.ZeroDates)) && (fields.Contains("sq_amdate")))
                    { datesThatAreZeroDate.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("sq_amdate"), "sq_amdate")); }
                #endregion

                #region *** Criteria for checking for empty values or values not in set
                // Unlike the lists above, entries here are added whenever the column exists,
                // without consulting any rule; the rules are tested per row inside the switch
                // below. So the row scan runs whenever any of these columns exist, even if the
                // rules for them are off.
                List<KeyValuePair<Int32, String>> fieldsThatMustHaveAVal = new List<KeyValuePair<Int32, String>>();
                if (fields.Contains("id"))
                    { fieldsThatMustHaveAVal.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("id"), "id")); }
                if (fields.Contains("datecreated"))
                    { fieldsThatMustHaveAVal.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datecreated"), "datecreated")); }
                if (fields.Contains("datemodified"))
                    { fieldsThatMustHaveAVal.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datemodified"), "datemodified")); }
                if (fields.Contains("state"))
                    { fieldsThatMustHaveAVal.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("state"), "state")); }
                if (fields.Contains("wcl_doctyp"))
                    { fieldsThatMustHaveAVal.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("wcl_doctyp"), "wcl_doctyp")); }
                if (fields.Contains("wcl_lettyp"))
                    { fieldsThatMustHaveAVal.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("wcl_lettyp"), "wcl_lettyp")); }
                #endregion

                // Check for invalid **dates** and **empty keys* and **empty tracking fields** and **empty fields where flag is on**
                if ((keyFieldsThatAreZeroLength.Count > 0) || (datesThatAreZeroDate.Count > 0) || (fieldsThatMustHaveAVal.Count > 0))
                {
                    // The scan is skipped entirely when all three lists are empty, for example for
                    // a table with none of the listed columns.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcvrlett,Summary,Invalid values");

                    // Streams every row of the table; a null reader skips the scan, but the end
                    // time below is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wcvrlett]", "wcvrlett", "");

                    if (reader != null)
                    {
                        #region *** Variable declaration and initialisation
                        // loopCnt counts probed key values, not rows. Every 100000 of them
                        // batchCnt rises and a progress message is logged; with only id probed,
                        // that is one message per 100000 rows.
                        int loopCnt = 0;
                        // True until the first issue of the row scan is logged. It is passed to
                        // each log call so the feedback can mark the first entry, and is then
                        // cleared. The zero-date messages below always pass true and leave it
                        // unchanged.
                        bool firstIssueLogged = true;
                        int batchCnt = 0;
                        #endregion

                        // Cancellation is tested before each row, so a cancelled run stops after
                        // the current row and still reaches the reader's Close call.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (reader.Read()))
                        {
                            #region *** Values blank or not null
                            // Recreated for every row. It names the columns of this row whose
                            // value could not be read, so that the required-value checks below
                            // skip them.
                            List<String> fieldsThatAreNull = new List<String>();

                            foreach (String item in keyFieldsThatAreZeroLength)
                            {
                                try
                                {
                                    // The comparison result is discarded; the read is there to
                                    // raise the exception that a stored value the provider cannot
                                    // convert would cause.
                                    if (reader[item].ToString() != "") { }
                                }
                                catch (InvalidOperationException err)
                                {
                                    // An unrepresentable decimal gets a message pointing at an
                                    // oversized value; any other InvalidOperationException reports
                                    // its own message.
                                    if (err.Message.StartsWith("The provider could not determine the Decimal value"))
                                        { HealthCheckerFeedback.LogTableError("wcvrlett", reader, "Cannot read value from 'wcvrlett." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."
                                            , "id", "Unique ID", firstIssueLogged); }
                                    else
                                        { HealthCheckerFeedback.LogTableError("wcvrlett", reader, "Cannot read value from 'wcvrlett." + item + "'. Reason: " + err.Message + "."
                                            , "id", "Unique ID", firstIssueLogged); }

                                    // Only this catch marks the column unreadable, so the column
                                    // is left out of this row's required-value checks.
                                    fieldsThatAreNull.Add(item);
                                    firstIssueLogged = false;
                                }
                                catch (Exception err)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // fieldsThatAreNull and stays in the required-value checks.
                                    HealthCheckerFeedback.LogTableError("wcvrlett", reader, ("Cannot read value from 'wcvrlett." + item + "'. Reason: " + err.Message + ".")
                                        , "id", "Unique ID", firstIssueLogged); 
                                    
                                    firstIssueLogged = false;
                                }

                                loopCnt++;

                                if (loopCnt == 100000)
                                {
                                    batchCnt++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCnt));
                                    loopCnt = 0;
                                }
                            }
                            #endregion

                            #region *** Zero Dates Check
                            foreach (KeyValuePair<Int32, String> item in datesThatAreZeroDate)
                            {
                                // Null dates are left to the required-value checks. Dates from
                                // 1753 up to 1898 give a warning, and earlier ones give an error,
                                // since 1753 is the first year the SQL Server datetime type can
                                // hold. For example, 12/03/1850 gives a warning, 01/01/1600 gives
                                // an error and 01/01/1899 passes.
                                if (!reader.IsDBNull(item.Key))
                                    if (reader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime itm = reader.GetDateTime(item.Key);
                                        if (itm.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wcvrlett", reader, ("Invalid date '" + itm.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753."),
                                                "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, ("Suspect date '" + itm.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered."),
                                                "id", "Unique ID", true);
                                    }
                            }
                            #endregion

                            #region *** Values must be something
                            // Rows whose state reads "2" get warnings instead of errors for empty
                            // values. The Contains test short-circuits, so reader["state"] is
                            // never read when the column is missing.
                            bool ItmState = fields.Contains("state") && (reader["state"].ToString() == "2");

                            foreach (KeyValuePair<Int32, String> item in fieldsThatMustHaveAVal)
                            {
                                // A column that failed the read probe in this row is not read
                                // again.
                                if (!fieldsThatAreNull.Contains(item.Value))
                                {
                                    switch(item.Value)
                                    {
                                        case "id":
                                            // A null id always counts as empty. A zero id counts
                                            // only outside a pre-migration check, so during one a
                                            // row with id 0 passes.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyValuesCheck)) && ( (reader.IsDBNull(item.Key) == true) || ((reader.GetInt32Safe(item.Key) == 0) 
                                               && (IsPreMigrationHealthCheck == false)) ))
                                            {
                                                if (ItmState) HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, "Field 'wcvrlett.id' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged); 
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", reader, "Field 'wcvrlett.id' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged); 

                                                // Cleared only when an issue is actually logged, so
                                                // later issues in the scan are not marked as the
                                                // first.
                                                firstIssueLogged = false; 
                                            }

                                            break;

                                        case "datecreated":
                                            // Blank means null or equal to VariantBlankDate. Any
                                            // other date passes here, even one already flagged
                                            // above as too old.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyValuesCheck)) && ((reader.IsDBNull(item.Key) == true) || (reader.GetDateTime(item.Key) == VariantBlankDate)))
                                            { 
                                                if (ItmState) HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, "Field 'wcvrlett.datecreated' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged);
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", reader, "Field 'wcvrlett.datecreated' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged); 

                                                firstIssueLogged = false; 
                                            }

                                            break;

                                        case "datemodified":
                                            // Same test as datecreated, applied to the
                                            // modification date.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyValuesCheck)) && ((reader.IsDBNull(item.Key) == true) || (reader.GetDateTime(item.Key) == VariantBlankDate)))
                                            { 
                                                if (ItmState) HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, "Field 'wcvrlett.datemodified' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged);
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", reader, "Field 'wcvrlett.datemodified' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged); 

                                                firstIssueLogged = false; 
                                            }

                                            break;

                                        case "state":
                                            // State is read as a 16-bit value, and null or 0
                                            // counts as empty.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyValuesCheck)) && ((reader.IsDBNull(item.Key) == true) || (reader.GetInt16Safe(item.Key) == 0)))
                                            { 
                                                if (ItmState) HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, "Field 'wcvrlett.state' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged); 
                                                else HealthCheckerFeedback.LogTableError("wcvrlett", reader, "Field 'wcvrlett.state' value is empty but should have a value",
                                                    "id", "Unique ID", firstIssueLogged); 

                                                firstIssueLogged = false; 
                                            }

                                            break;

                                        case "wcl_doctyp":
                                            // Null codes are not reported here. A non-null code
                                            // other than 6, P, W or Y, as returned by
                                            // GetStringSafe, gives a warning rather than an error,
                                            // whatever the row's state.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.ExtendedValidationChecks)) && (reader.IsDBNull(item.Key) == false))
                                            {
                                                string itm = reader.GetStringSafe(item.Key);

                                                if ((itm != "6") && (itm != "P") && (itm != "W") && (itm != "Y"))
                                                { HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, "Unrecognized code '" + itm.ToKeyDisplayText() + "' in field 'wcvrlett." + item.Value + "'. Recognized codes are '6, P, W, Y'"
                                                    , "id", "Unique ID", firstIssueLogged); 

                                                    firstIssueLogged = false; 
                                                }
                                            }

                                            break;

                                        case "wcl_lettyp":
                                            // Same pattern as wcl_doctyp, with D and E as the only
                                            // accepted codes.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.ExtendedValidationChecks)) && (reader.IsDBNull(item.Key) == false))
                                            {
                                                string itm = reader.GetStringSafe(item.Key);

                                                if ((itm != "D") && (itm != "E"))
                                                { HealthCheckerFeedback.LogTableWarning("wcvrlett", reader, "Unrecognized code '" + itm.ToKeyDisplayText() + "' in field 'wcvrlett." + item.Value + "'. Recognized codes are 'D, E'"
                                                    , "id", "Unique ID", firstIssueLogged); 

                                                    firstIssueLogged = false; 
                                                }
                                            }

											break;

                                        default:
                                            // do nothing
                                            break;
                                    }
                                }

                            }
                            #endregion
                        }

                        // Closed once the loop ends, whether all rows were read or the run was
                        // cancelled.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,Summary,Invalid values");
                }

                #region *** Check for Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcvrlett,Summary,Duplicates");

                    #region *** Duplicate check: id
                    // Skipped in a pre-migration check, when the run is cancelled, or when id is
                    // missing; the surrounding start and end times are still logged.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (fields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, together
                        // with its count. For example, three rows sharing id 42 produce one result
                        // row and one error.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wcvrlett] GROUP BY [id] HAVING count(*) > 1", "wcvrlett", "");

                        if (reader != null)
                        {
                            int i = 0;

                            while (reader.Read())
                            {
                                // i == 0 is true for the first duplicate and again after every
                                // 100000, because i wraps back to 0.
                                HealthCheckerFeedback.LogTableError("wcvrlett", reader, ("Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.")
                                    , "id", "Unique ID", i == 0);

                                i++;
                                if (i == 100000) i = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }
                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,Summary,Duplicates");
                }
                #endregion

                #region *** Check Relationships
                if (DoCheckRule(HealthCheckerRuleTypes.RelationshipsCheck))
                {
                    #region *** Reference Integrity Check: wcvrlett --> wname
                    // Needs the child column wcl_ref. The parent's column list is then read to
                    // confirm that wn_ref exists before the join query is built.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (fields.Contains("wcl_ref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wcvrlett,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        String[] fieldsName = Database.GetAllFieldNames("wname", "wcvrlett");

                        #region *** Required Parent: wname
                        if (fieldsName.Contains("wn_ref"))
                        {
                            // Rows with no matching parent come back with null parent columns. The
                            // wcl_ref <> '' filter drops blank references, and under SQL
                            // comparison rules a null wcl_ref also fails it, so only non-blank
                            // references without a parent are reported.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wcvrlett] child LEFT OUTER JOIN [wname] parent on "
                                + " child.[wcl_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wcl_ref] <> '') " , "wcvrlett", "");

                            if (reader != null)
                            {
                                int i = 0;

                                while (reader.Read())
                                {
                                    // Reports the orphan's wcl_ref value; i restarts the
                                    // first-entry flag every 100000 rows, as in the duplicate
                                    // check.
                                    HealthCheckerFeedback.LogTableError("wcvrlett", reader, ("Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wcl_ref"].ToKeyDisplayText() + "'")
                                        , "id", "Unique ID", i == 0);

                                    i++;
                                    if (i == 100000) i = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        #endregion
                        
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,wname,Orphans");
                    }
                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcvrlett,Orphans");
                }
                #endregion
            }

            // Reached on every path, including when the table is missing, so the phase opened at
            // the start is always closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
