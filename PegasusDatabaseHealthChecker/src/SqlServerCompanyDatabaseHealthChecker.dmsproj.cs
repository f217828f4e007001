/*
 * Validates the dmsproj table of a company database held on SQL Server and reports each problem
 * through HealthCheckerFeedback as a table error or a table warning. ValidateTable_dmsproj first
 * reads the table's column names, then builds three lists filtered by which columns exist and
 * which rule types DoCheckRule enables: fields that are only read back, date fields, and fields
 * with per-column rules. A single forward-only pass over SELECT * applies those lists row by row.
 * Separate GROUP BY queries then look for repeated keys, and LEFT OUTER JOIN queries look for
 * child rows whose parent record is missing. Each stage tests
 * HealthCheckerFeedback.Result.ProcessCancelled before it starts and brackets its work with
 * LogStartTime and LogEndTime under a shared key string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region CoreHealthChecker
    /// <summary>
    /// Carries out a health check of the company database tables held on SQL Server.
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		#region Table Methods
		/// <summary>
		/// Runs every dmsproj check inside one LogPhaseStart and LogPhaseEnd pair. When the table
		/// does not exist, only the phase start and end are logged. Column presence decides which
		/// checks run, so a table that lacks a column skips that column's checks instead of failing
		/// on it.
		/// </summary>
		void ValidateTable_dmsproj()
		{
		    HealthCheckerFeedback.LogPhaseStart("Table dmsproj", "dmsproj", "Sales Projects");
		
		    // DoesTableExist is consulted once. All of the column lookups, the scan, the duplicate
		    // queries and the orphan queries sit inside this block.
		    if (Database.DoesTableExist("dmsproj"))
		    {
		        const string defaultDatabaseName = "";
		        // Get table fields
		        string[] tableFields = Database.GetAllFieldNames("dmsproj", defaultDatabaseName);
		
		        // Table fields that need validation
		        List<string> simpleFields = new List<string>();
		        // Columns in simpleFields are only read back with ToString in the main loop. A
		        // value the provider cannot convert, such as a decimal too large for the field,
		        // therefore shows up as a read error for that column. Each of the twelve entries
		        // needs the MinMaxLengths rule and the column to exist, so turning that rule off
		        // leaves the list empty.
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("id")) simpleFields.Add("id");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("sprojid")) simpleFields.Add("sprojid");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("contid")) simpleFields.Add("contid");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("groupid")) simpleFields.Add("groupid");
		        // percentage is read back here before its range checks. If the read raises
		        // InvalidOperationException, the column goes into invalidFields and the switch
		        // skips percentage's four range checks for that row.
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("percentage")) simpleFields.Add("percentage");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("ownerid")) simpleFields.Add("ownerid");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("createdid")) simpleFields.Add("createdid");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("addvalue")) simpleFields.Add("addvalue");
		        // resellerid, like groupid above, is read back but is not added to displayFields.
		        // A failed read is therefore the only problem this method reports for either
		        // column.
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("resellerid")) simpleFields.Add("resellerid");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("addvalue2")) simpleFields.Add("addvalue2");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("addvalue3")) simpleFields.Add("addvalue3");
		        if (DoCheckRule(HealthCheckerRuleTypes.MinMaxLengths) && tableFields.Contains("jid")) simpleFields.Add("jid");
		
		        // Fields that contain dates
		        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
		        // Each date entry pairs the column's position in tableFields with its name. That
		        // position is later used as the reader ordinal for IsDBNull and GetDateTime, which
		        // relies on GetAllFieldNames listing columns in the order SELECT * returns them.
		        // Seven date columns are listed, all gated by the InvalidDates rule.
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("fclosedate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fclosedate"), "fclosedate"));
		        // aclosedate, eshipdate, nextchase and lastchase get only this age check. They
		        // have no case in the switch, unlike datecreated, datemodified and fclosedate,
		        // which also get a not-empty check.
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("aclosedate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("aclosedate"), "aclosedate"));
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("eshipdate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("eshipdate"), "eshipdate"));
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("nextchase")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nextchase"), "nextchase"));
		        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFields.Contains("lastchase")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("lastchase"), "lastchase"));
		
		
		        // Fields/indexes that are given field based validation
		        List<KeyValuePair<int, string>> displayFields = new List<KeyValuePair<int, string>>();
		        // displayFields decides which switch cases run for each row and is filled without
		        // any rule test. Each case checks its own rules with DoCheckRule, so a listed
		        // column can produce no messages when those rules are off. As with dateFields, the
		        // int key is the reader ordinal.
		        if (tableFields.Contains("id")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
		        if (tableFields.Contains("datecreated")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
		        if (tableFields.Contains("datemodified")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
		        // state, projcode, projdesc and salestage are listed here but are not in
		        // simpleFields. Their values are never read back in the first loop, so they can
		        // never land in invalidFields and are always given their switch checks.
		        if (tableFields.Contains("state")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
		        if (tableFields.Contains("sprojid")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sprojid"), "sprojid"));
		        if (tableFields.Contains("projcode")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("projcode"), "projcode"));
		        if (tableFields.Contains("contid")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("contid"), "contid"));
		        if (tableFields.Contains("projdesc")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("projdesc"), "projdesc"));
		        if (tableFields.Contains("percentage")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("percentage"), "percentage"));
		        if (tableFields.Contains("ownerid")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("ownerid"), "ownerid"));
		        if (tableFields.Contains("createdid")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("createdid"), "createdid"));
		        if (tableFields.Contains("salestage")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("salestage"), "salestage"));
		        if (tableFields.Contains("fclosedate")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fclosedate"), "fclosedate"));
		        if (tableFields.Contains("addvalue")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("addvalue"), "addvalue"));
		        if (tableFields.Contains("addvalue2")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("addvalue2"), "addvalue2"));
		        if (tableFields.Contains("addvalue3")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("addvalue3"), "addvalue3"));
		        if (tableFields.Contains("jid")) displayFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jid"), "jid"));
		
		        // displayFields is filled without a rule test, so this condition holds whenever
		        // any of its seventeen columns exists. The full scan therefore runs even when
		        // every rule type is disabled; it is skipped only when none of the listed columns
		        // are present.
		        if (simpleFields.Count > 0 || dateFields.Count > 0 || displayFields.Count > 0) // Don't waste time parsing the table if there is nothing to validate
		        {
		            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
		
		            // The same key string is passed to LogEndTime after the scan, so the pair
		            // times the whole invalid-values pass, including the query itself.
		            HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,Summary,Invalid values");
		            SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmsproj]", "dmsproj", "");
		            // A null reader skips the row loop, but the LogEndTime call below still runs.
		            if (dr != null)
		            {
		                // counter counts field reads across all rows, not rows, and drives the
		                // batch progress message. batch numbers those messages for the whole scan.
		                int counter = 0;
		                // first starts true and is set to false after the first message that
		                // passes it, then stays false for the rest of the scan. The old-date
		                // messages pass a literal true instead and do not change first.
		                bool first = true;
		                int batch = 0;
		                // expression only receives the ToString result and is not used afterwards.
		                // Performing the read is the check.
		                string expression = string.Empty;
		
		                // Cancellation is tested before each row. A cancelled run stops between
		                // rows, then still closes the reader and logs the end time.
		                while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
		                {
		                    // Simple numeric/string validation
		                    List<string> invalidFields = new List<string>();
		                    // Reading each value through the indexer and calling ToString forces
		                    // the provider to convert it. A failure here is the only signal this
		                    // loop produces.
		                    foreach (var fld in simpleFields)
		                    {
		                        try
		                        {
		                            expression = dr[fld].ToString();
		                        }
		                        catch (InvalidOperationException e)
		                        {
		                            // The decimal-overflow text is matched by its prefix so that a
		                            // clearer explanation can be logged. Any other
		                            // InvalidOperationException reports the provider's own
		                            // message. Only this catch adds the column to invalidFields,
		                            // so the switch skips a column whose read raised
		                            // InvalidOperationException. Both branches pass sprojid and
		                            // its caption as the identifying field.
		                            if (e.Message.StartsWith("The provider could not determine the Decimal value"))
		                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Cannot read value from 'dmsproj." + fld + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "sprojid", "Sales Project ID", first);
		                            else
		                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Cannot read value from 'dmsproj." + fld + "'. Reason: " + e.Message + ".", "sprojid", "Sales Project ID", first);
		                            // Skip this field in the field based validation
		                            invalidFields.Add(fld);
		                            first = false;
		                        }
		                        catch (Exception e)
		                        {
		                            // The general catch logs the exception message with the same
		                            // identifying field but leaves invalidFields unchanged. A
		                            // column that fails with any other exception type still gets
		                            // its field-based checks in the switch.
		                            HealthCheckerFeedback.LogTableError("dmsproj", dr, "Cannot read value from 'dmsproj." + fld + "'. Reason: " + e.Message + ".", "sprojid", "Sales Project ID", first);
		                            first = false;
		                        }
		
		                        // Incremented once per field read, whether the read failed or not.
		                        // With all twelve simple fields present, the 100000th read happens
		                        // in row 8334 (8333 × 12 = 99996, and the fourth read of the next
		                        // row reaches 100000). When simpleFields is empty, no batch
		                        // message is ever written.
		                        counter++;
		                        if (counter == 100000)
		                        {
		                            batch++;
		                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
		                            // Resetting to zero starts the count for the next batch, while
		                            // batch keeps increasing across the whole scan.
		                            counter = 0;
		                        }
		                    }
		
		                    // Date validation
		                    foreach (var fld in dateFields)
		                    {
		                        // Null dates are skipped entirely. Only non-null values from
		                        // before the year 1899 are classified further. For example,
		                        // 15/03/1850 becomes a warning, 01/01/1700 becomes an error, and
		                        // 01/01/1899 is not reported.
		                        if (!dr.IsDBNull(fld.Key) && dr.GetDateTime(fld.Key).Year < 1899)
		                        {
		                                DateTime invalidDate = dr.GetDateTime(fld.Key);
		                                // Years before 1753 give an error and years 1753 through
		                                // 1898 give a warning; the message text is formatted as
		                                // dd/MM/yyyy. These messages pass id and its caption as
		                                // the identifying field, unlike the sprojid used elsewhere
		                                // in the scan.
		                                if (invalidDate.Year < 1753)
		                                    HealthCheckerFeedback.LogTableError("dmsproj", dr, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fld.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
		                                else
		                                    HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fld.Value + "'. Very old date encountered.", "id", "Unique ID", true);
		                        }
		                    }
		                    // Has this been closed
		                    var recordClosed = tableFields.Contains("state") && dr["state"].ToString() == "2";
		
		                    // Given a field name do the field based validation
		                    foreach (var fld in displayFields)
		                    {
		                        // recordClosed is computed just above as true when state's text is
		                        // "2". It affects only the not-empty checks in the switch, turning
		                        // their errors into warnings. The range checks on percentage,
		                        // addvalue, addvalue2, addvalue3 and jid report the same way for
		                        // open and closed records. Columns in invalidFields are skipped,
		                        // so a value that could not be read is not read a second time.
		                        if (!invalidFields.Contains(fld.Value))
		                        {
		                            // Every name added to displayFields has a matching case here.
		                            // The case label must match the stored name exactly; a column
		                            // added there without a case would run no check.
		                            switch (fld.Value)
		                            {
		                                case "id":  // Field 'dmsproj.id'
		
		                                    // Not Null check (a zero value is accepted for premig)
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // A null id is reported in every mode. A zero id is
		                                        // reported only when IsPreMigrationHealthCheck is
		                                        // false. So in a pre-migration check, id 0 passes
		                                        // and a null id still fails; in a normal check both
		                                        // are reported.
		                                        if (dr.IsDBNull(fld.Key) || (dr.GetInt32Safe(fld.Key) == 0 && !IsPreMigrationHealthCheck))
		                                        {
		                                            // Closed records get a warning and all other records
		                                            // get an error, with identical message text either
		                                            // way.
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.id' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.id' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.id' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.id' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            // Set after either outcome, so only the first
		                                            // message of the scan is logged with first set to
		                                            // true.
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "datecreated":  // Field 'dmsproj.datecreated'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // A date counts as empty when it is null or equal to
		                                        // VariantBlankDate. A stored value equal to
		                                        // VariantBlankDate is therefore reported exactly as
		                                        // a missing value would be.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetDateTime(fld.Key) == VariantBlankDate)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.datecreated' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.datecreated' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.datecreated' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.datecreated' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "datemodified":  // Field 'dmsproj.datemodified'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // Same empty-date rule as datecreated: null, or
		                                        // equal to VariantBlankDate.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetDateTime(fld.Key) == VariantBlankDate)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.datemodified' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.datemodified' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.datemodified' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.datemodified' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "state":  // Field 'dmsproj.state'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // state is read with GetInt16Safe, and zero is
		                                        // treated as empty.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetInt16Safe(fld.Key) == 0)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.state' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.state' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.state' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.state' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "sprojid":  // Field 'dmsproj.sprojid'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // A null or zero sprojid is reported as empty.
		                                        // sprojid is also the identifying field passed with
		                                        // almost every message in this method.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetInt32Safe(fld.Key) == 0)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.sprojid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.sprojid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.sprojid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.sprojid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "projcode":  // Field 'dmsproj.projcode'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // For text columns, an empty string returned by
		                                        // GetStringSafe is treated the same as a database
		                                        // null.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetStringSafe(fld.Key) == "")
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.projcode' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.projcode' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.projcode' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.projcode' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "contid":  // Field 'dmsproj.contid'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // A contid of 0 is reported here as empty. The
		                                        // orphan check below excludes 0 from its join, so a
		                                        // zero contid produces this message but no
		                                        // referential message.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetInt32Safe(fld.Key) == 0)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.contid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.contid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.contid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.contid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "projdesc":  // Field 'dmsproj.projdesc'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // Same empty-text rule as projcode: null, or an
		                                        // empty string from GetStringSafe.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetStringSafe(fld.Key) == "")
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.projdesc' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.projdesc' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.projdesc' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.projdesc' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                // Four range checks run on percentage. Values under 1 or
		                                // over 100 give warnings, values under -99 or over 999
		                                // give errors, and a zero value skips all four. For
		                                // example, 0.5 gives one warning; 1000 gives the over-100
		                                // warning and the over-999 error; -150 gives the under-1
		                                // warning and the under-(-99) error; 0 gives nothing.
		                                case "percentage":  // Field 'dmsproj.percentage'
		
		                                    // Less than minimum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMinValue))
		                                    {
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 1;
		                                            // fieldValue is used for the zero test and for the
		                                            // message text. The comparison against the limit is
		                                            // done by FieldValueIsLess on the reader column
		                                            // itself.
		                                            if (fieldValue != 0 && dr.FieldValueIsLess(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.percentage' value '{fieldValue}' is less than the expected minimum value '1' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.percentage' value '" + fieldValue.ToString() + "' is less than the expected minimum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    //Less than Minimum Value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMinValue))
		                                    {
		                                        // This error check is gated by the WarningMinValue
		                                        // rule, like the warning above. Disabling that rule
		                                        // removes both the low-value warning and the
		                                        // low-value error.
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = -99; // For premig they can store larger/smaller values than this but the import will fail because there the limit is this range only
		                                            if (fieldValue != 0 && dr.FieldValueIsLess(fld.Key, limit))
		                                            {
		                                                // ERROR: Field 'dmsproj.percentage' value '{fieldValue}' is less than the allowed minimum value '-99' that should be stored in the database field
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.percentage' value '" + fieldValue.ToString() + "' is less than the allowed minimum value '" + limit.ToString() + "' that should be stored in the database field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    // Greater than Maximum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMaxValue))
		                                    {
		                                        // Both upper-limit checks on percentage depend on
		                                        // the WarningMaxValue rule, the warning at 100 and
		                                        // the error at 999 alike.
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 100;
		                                            if (fieldValue != 0 && dr.FieldValueIsGreater(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.percentage' value '{fieldValue}' is greater than the expected maximum value '100' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.percentage' value '" + fieldValue.ToString() + "' is greater than the expected maximum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    //Exceeds MaximumValue check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMaxValue))
		                                    {
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 999; // For premig they can store larger/smaller values than this but the import will fail because there the limit is this range only
		                                            if (fieldValue != 0 && dr.FieldValueIsGreater(fld.Key, limit))
		                                            {
		                                                // ERROR: Field 'dmsproj.percentage' value '{fieldValue}' is greater than the allowed maximum value '999' that should be stored in the database field
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.percentage' value '" + fieldValue.ToString() + "' is greater than the allowed maximum value '" + limit.ToString() + "' that should be stored in the database field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    break;
		
		                                case "ownerid":  // Field 'dmsproj.ownerid'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // ownerid follows the same rule as contid: a null or
		                                        // zero value is reported as empty.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetInt32Safe(fld.Key) == 0)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.ownerid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.ownerid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.ownerid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.ownerid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "createdid":  // Field 'dmsproj.createdid'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // createdid uses the same null-or-zero rule as
		                                        // ownerid and contid.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetInt32Safe(fld.Key) == 0)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.createdid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.createdid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.createdid' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.createdid' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "salestage":  // Field 'dmsproj.salestage'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // An empty salestage is reported here. The orphan
		                                        // check excludes '' from its join, so an empty code
		                                        // gives only this message and no referential
		                                        // message.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetStringSafe(fld.Key) == "")
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.salestage' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.salestage' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.salestage' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.salestage' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "fclosedate":  // Field 'dmsproj.fclosedate'
		
		                                    // Not Null check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
		                                    {
		                                        // fclosedate is the only column in dateFields,
		                                        // besides datecreated and datemodified, that also
		                                        // has a not-empty rule.
		                                        if (dr.IsDBNull(fld.Key) || dr.GetDateTime(fld.Key) == VariantBlankDate)
		                                        {
		                                            if (recordClosed) // Closed records are only reported as a warning
		                                                // WARNING: Field 'dmsproj.fclosedate' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.fclosedate' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            else
		                                                // ERROR: Field 'dmsproj.fclosedate' value is empty but should have a value
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.fclosedate' value is empty but should have a value", "sprojid", "Sales Project ID", first);
		                                            first = false;
		                                        }
		                                    }
		
		                                    break;
		
		                                case "addvalue":  // Field 'dmsproj.addvalue'
		
		                                    // Less than minimum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMinValue))
		                                    {
		                                        // addvalue, addvalue2 and addvalue3 produce warnings
		                                        // only: below -9999999999 or above 99999999999, with
		                                        // zero skipped. For example, 100000000000 gives the
		                                        // upper warning, -10000000000 gives the lower
		                                        // warning, and 5 gives nothing.
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            // The lower limit has ten nines and the upper limit
		                                            // eleven, so the accepted range is not symmetric
		                                            // around zero.
		                                            Decimal limit = -9999999999;
		                                            if (fieldValue != 0 && dr.FieldValueIsLess(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.addvalue' value '{fieldValue}' is less than the expected minimum value '-9999999999' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.addvalue' value '" + fieldValue.ToString() + "' is less than the expected minimum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    // Greater than Maximum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMaxValue))
		                                    {
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 99999999999;
		                                            if (fieldValue != 0 && dr.FieldValueIsGreater(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.addvalue' value '{fieldValue}' is greater than the expected maximum value '99999999999' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.addvalue' value '" + fieldValue.ToString() + "' is greater than the expected maximum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    break;
		
		                                case "addvalue2":  // Field 'dmsproj.addvalue2'
		
		                                    // Less than minimum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMinValue))
		                                    {
		                                        // Same warning-only limits and zero skip as
		                                        // addvalue.
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = -9999999999;
		                                            if (fieldValue != 0 && dr.FieldValueIsLess(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.addvalue2' value '{fieldValue}' is less than the expected minimum value '-9999999999' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.addvalue2' value '" + fieldValue.ToString() + "' is less than the expected minimum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    // Greater than Maximum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMaxValue))
		                                    {
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 99999999999;
		                                            if (fieldValue != 0 && dr.FieldValueIsGreater(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.addvalue2' value '{fieldValue}' is greater than the expected maximum value '99999999999' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.addvalue2' value '" + fieldValue.ToString() + "' is greater than the expected maximum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    break;
		
		                                case "addvalue3":  // Field 'dmsproj.addvalue3'
		
		                                    // Less than minimum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMinValue))
		                                    {
		                                        // Same warning-only limits and zero skip as addvalue
		                                        // and addvalue2.
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = -9999999999;
		                                            if (fieldValue != 0 && dr.FieldValueIsLess(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.addvalue3' value '{fieldValue}' is less than the expected minimum value '-9999999999' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.addvalue3' value '" + fieldValue.ToString() + "' is less than the expected minimum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    // Greater than Maximum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMaxValue))
		                                    {
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 99999999999;
		                                            if (fieldValue != 0 && dr.FieldValueIsGreater(fld.Key, limit))
		                                            {
		                                                // WARNING: Field 'dmsproj.addvalue3' value '{fieldValue}' is greater than the expected maximum value '99999999999' for this field
		                                                HealthCheckerFeedback.LogTableWarning("dmsproj", dr, "Field 'dmsproj.addvalue3' value '" + fieldValue.ToString() + "' is greater than the expected maximum value '" + limit.ToString() + "' for this field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    break;
		
		                                case "jid":  // Field 'dmsproj.jid'
		
		                                    // Less than minimum expected value check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMinValue))
		                                    {
		                                        // jid produces errors only: below -999999999 or
		                                        // above 9999999999. Each check is gated by the
		                                        // WarningMinValue or WarningMaxValue rule, as the
		                                        // warnings are elsewhere. For example, 10000000000
		                                        // gives the upper error, 42 passes, and 0 is
		                                        // skipped.
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = -999999999; // For premig they can store larger/smaller values than this but the import will fail because there the limit is this range only
		                                            if (fieldValue != 0 && dr.FieldValueIsLess(fld.Key, limit))
		                                            {
		                                                // ERROR: Field 'dmsproj.jid' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.jid' value '" + fieldValue.ToString() + "' is less than the allowed minimum value '" + limit.ToString() + "' that should be stored in the database field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    //Exceeds MaximumValue check
		                                    if (DoCheckRule(HealthCheckerRuleTypes.WarningMaxValue))
		                                    {
		                                        if (!dr.IsDBNull(fld.Key))
		                                        {
		                                            Decimal fieldValue = dr.GetDecimalSafe(fld.Key);
		                                            Decimal limit = 9999999999; // For premig they can store larger/smaller values than this but the import will fail because there the limit is this range only
		                                            if (fieldValue != 0 && dr.FieldValueIsGreater(fld.Key, limit))
		                                            {
		                                                // ERROR: Field 'dmsproj.jid' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field
		                                                HealthCheckerFeedback.LogTableError("dmsproj", dr, "Field 'dmsproj.jid' value '" + fieldValue.ToString() + "' is greater than the allowed maximum value '" + limit.ToString() + "' that should be stored in the database field", "sprojid", "Sales Project ID", first);
		                                                first = false;
		                                            }
		                                        }
		                                    }
		
		                                    break;
		
		                            }
		                        }
		                    }
		
		                }
		
		                // Reached when the loop ends, whether it ran past the last row or stopped
		                // on cancellation.
		                dr.Close();
		                dr = null;
		            }
		            // Runs even when the reader was null, matching the LogStartTime before the
		            // query.
		            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,Summary,Invalid values");
		        }
		
		        // Check for duplicated records
		        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
		        {
		            // Both duplicate checks share one timing key and run only under the Duplicates
		            // rule. Each query returns one row per repeated value, so a value stored three
		            // times yields one message, not three.
		            HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,Summary,Duplicates");
		
		            // sprojid duplicates are checked in every mode, including pre-migration
		            // checks.
		            if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sprojid"))
		            {
		                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
		
		                // The HAVING clause keeps only values that occur more than once. The
		                // grouped reader row is passed to LogTableError, so the message identifies
		                // the repeated value rather than an individual record.
		                SqlDataReader dr = Database.GetDataReader("SELECT [sprojid], count(*) FROM [dmsproj] GROUP BY [sprojid] HAVING count(*) > 1", "dmsproj", "");
		
		                if (dr != null)
		                {
		                    int counter = 0;
		                    // Unlike the main scan, this loop does not test ProcessCancelled for
		                    // each row. Cancellation is checked only before the query starts.
		                    while (dr.Read())
		                    {
		                        // ERROR: Duplicate values '{0}' found in '{1}'. This should be unique
		                        HealthCheckerFeedback.LogTableError("dmsproj", dr, "Duplicate values '" + dr.GetExpression("sprojid") + "' found in 'sprojid'. This should be unique.", "sprojid", "Sales Project ID", counter == 0);
		
		                        counter++;
		                        // counter == 0 is true for the first duplicate and again each time
		                        // the counter wraps. The flag passed to LogTableError is therefore
		                        // true on rows 1, 100001, 200001 and so on.
		                        if (counter == 100000) counter = 0;
		                    }
		
		                    dr.Close();
		                    dr = null;
		                }
		
		            }
		
		            // Skipped when IsPreMigrationHealthCheck is set. Otherwise id is held to the
		            // same uniqueness test as sprojid and is reported with id as the identifying
		            // field.
		            if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id")) // Some destination fields need not be unique in SLE (e.g. id)
		            {
		                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
		
		                SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmsproj] GROUP BY [id] HAVING count(*) > 1", "dmsproj", "");
		
		                if (dr != null)
		                {
		                    int counter = 0;
		                    while (dr.Read())
		                    {
		                        // ERROR: Duplicate values '{0}' found in '{1}'. This should be unique
		                        HealthCheckerFeedback.LogTableError("dmsproj", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
		
		                        counter++;
		                        if (counter == 100000) counter = 0;
		                    }
		
		                    dr.Close();
		                    dr = null;
		                }
		
		            }
		            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,Summary,Duplicates");
		        }
		
		        // Check for orphaned records
		        if (DoCheckRule(HealthCheckerRuleTypes.KeyViolations))
		        {
		
		            //  Checks if contid is referencing an non-existent dmcont.contid
		            if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("contid"))
		            {
		                // Each parent lookup opens its own timing key only when the child column
		                // exists. The query runs only if the parent table's column list contains
		                // the joined column.
		                HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmcont,Orphans");
		                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		
		                // If the parent's column list lacks contid, the join is not attempted, and
		                // the timing key is still closed below.
		                string[] parentTable = Database.GetAllFieldNames("dmcont", "dmsproj");
		                if (parentTable.Contains("contid"))
		                {
		                    // The LEFT OUTER JOIN keeps every child row and gives null parent
		                    // columns when no parent matches, so the parent-is-null filter selects
		                    // the orphans. Rows with contid 0 are excluded. Rows with a null
		                    // contid are excluded too, because comparing null with 0 is unknown in
		                    // SQL rather than true.
		                    SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [dmsproj] child LEFT OUTER JOIN [dmcont] parent on child.[contid] = parent.[contid] where parent.[contid] is null and (child.[contid] <> (0)) ", "dmsproj", "");
		                    if (dr != null)
		                    {
		                        int counter = 0;
		                        while (dr.Read())
		                        {
		                            // ERROR: Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '{0}'
		                            HealthCheckerFeedback.LogTableError("dmsproj", dr, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + dr["contid"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", counter == 0);
		                            counter++;
		                            if (counter == 100000) counter = 0;
		                        }
		                        dr.Close();
		                        dr = null;
		                    }
		                }
		
		                HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmcont,Orphans");
		            }
		
		            //  Checks if reason is referencing an non-existent dmsreason.code
		            if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("reason"))
		            {
		                // reason is not in any of the validation lists above, so this join against
		                // dmsreason.code is its only check.
		                HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmsreason,Orphans");
		                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		
		                string[] parentTable = Database.GetAllFieldNames("dmsreason", "dmsproj");
		                if (parentTable.Contains("code"))
		                {
		                    // Same join pattern as contid, with '' instead of 0 as the blank
		                    // value. Null reason rows are also left out, because comparing null
		                    // with '' is unknown.
		                    SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [dmsproj] child LEFT OUTER JOIN [dmsreason] parent on child.[reason] = parent.[code] where parent.[code] is null and (child.[reason] <> '') ", "dmsproj", "");
		                    if (dr != null)
		                    {
		                        int counter = 0;
		                        while (dr.Read())
		                        {
		                            // ERROR: Referential integrity issue. No matching record can be found in 'dmsreason' for foreign key '{0}'
		                            HealthCheckerFeedback.LogTableError("dmsproj", dr, "Referential integrity issue. No matching record can be found in 'dmsreason' for foreign key '" + dr["reason"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", counter == 0);
		                            counter++;
		                            if (counter == 100000) counter = 0;
		                        }
		                        dr.Close();
		                        dr = null;
		                    }
		                }
		
		                HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmsreason,Orphans");
		            }
		
		            //  Checks if salestage is referencing an non-existent dmsstage.code
		            if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("salestage"))
		            {
		                // salestage is matched against dmsstage.code. This complements the
		                // not-empty check in the switch, which covers the blank values this join
		                // excludes.
		                HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmsstage,Orphans");
		                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		
		                string[] parentTable = Database.GetAllFieldNames("dmsstage", "dmsproj");
		                if (parentTable.Contains("code"))
		                {
		                    // Same pattern as the reason join: blank and null salestage values are
		                    // excluded, and only codes missing from dmsstage are reported.
		                    SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [dmsproj] child LEFT OUTER JOIN [dmsstage] parent on child.[salestage] = parent.[code] where parent.[code] is null and (child.[salestage] <> '') ", "dmsproj", "");
		                    if (dr != null)
		                    {
		                        int counter = 0;
		                        while (dr.Read())
		                        {
		                            // ERROR: Referential integrity issue. No matching record can be found in 'dmsstage' for foreign key '{0}'
		                            HealthCheckerFeedback.LogTableError("dmsproj", dr, "Referential integrity issue. No matching record can be found in 'dmsstage' for foreign key '" + dr["salestage"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", counter == 0);
		                            counter++;
		                            if (counter == 100000) counter = 0;
		                        }
		                        dr.Close();
		                        dr = null;
		                    }
		                }
		
		                HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmsstage,Orphans");
		            }
		
		            //  Checks if saletype is referencing an non-existent dmstype.code
		            if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("saletype"))
		            {
		                // saletype, like reason, has no other check in this method; it is matched
		                // against dmstype.code.
		                HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmstype,Orphans");
		                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
		
		                string[] parentTable = Database.GetAllFieldNames("dmstype", "dmsproj");
		                if (parentTable.Contains("code"))
		                {
		                    // Same pattern as the reason and salestage joins, with '' as the blank
		                    // value that is skipped.
		                    SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [dmsproj] child LEFT OUTER JOIN [dmstype] parent on child.[saletype] = parent.[code] where parent.[code] is null and (child.[saletype] <> '') ", "dmsproj", "");
		                    if (dr != null)
		                    {
		                        int counter = 0;
		                        while (dr.Read())
		                        {
		                            // ERROR: Referential integrity issue. No matching record can be found in 'dmstype' for foreign key '{0}'
		                            HealthCheckerFeedback.LogTableError("dmsproj", dr, "Referential integrity issue. No matching record can be found in 'dmstype' for foreign key '" + dr["saletype"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", counter == 0);
		                            counter++;
		                            if (counter == 100000) counter = 0;
		                        }
		                        dr.Close();
		                        dr = null;
		                    }
		                }
		
		                HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmstype,Orphans");
		            }
		
		            // Logged once after all four parent checks, under a key that has no parent
		            // table name.
		            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,Orphans");
		        }
		    }
		
		    // Reached on both outcomes of the DoesTableExist test, so the phase opened at the top
		    // is always ended.
		    HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
    }
    #endregion
}
